/*
 * Renders a row of clickable tabs as a one-row table and keeps the page control named by the
 * selected tab visible. CreateChildControls gives each visible tab a cell, built from a template
 * or a LinkButton, plus a separator cell, and adds a filler cell at the end. A click inside a cell
 * bubbles up to OnBubbleEvent, which reads the tab index from the cell ID, raises TabClicked and
 * may set SelectedTabIndex; setting that index rebuilds the children through Refresh. The selected
 * index and each tab's visibility go into ViewState between requests.
 */
using System;
using System.Web;
using System.Web.UI;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Web.UI.WebControls;
using System.Text;

namespace AlvoVex.Web.UI {
	[
	ToolboxData("<{0}:TabControl runat=server></{0}:TabControl>"),
	PersistChildren(false),
	ParseChildren(true)
	]
	public class TabControl : System.Web.UI.Control, INamingContainer {

		/// <summary>
		/// Marks the cells that OnBubbleEvent looks for; CreateChildControls writes the same text
		/// inline, so the two must stay equal.
		/// </summary>
		private const string CELL_NAME_PREFIX = "tabcell_";

		private string cssClass = "";

		private string sTabClass;
		private string sSelectedTabClass;

		private string sTabLinkClass;
		private string sSelectedTabLinkClass;

		private string sTabSeparatorClass;
		private string sSelectedTabSeparatorClass;

		private TabCollection objTabs;
		private int iSelectedTabIndex;

		private bool bCausesValidation;
		private bool bAutoChangeTabIndex = true;

		private ITemplate separatorTemplate;

		public TabControl() {
			objTabs = new TabCollection();
			sTabClass = "";
			sSelectedTabClass = "";
			sTabLinkClass = "";
			sSelectedTabLinkClass = "";
			sTabSeparatorClass = "";
			sSelectedTabSeparatorClass = "";
			iSelectedTabIndex = 0;
		}

		[
		TemplateContainer(typeof(TabControl))
		]
		public ITemplate SeparatorTemplate {
			get { return separatorTemplate; }
			set { separatorTemplate = value; }
		}

		[
		Category("TabControl"),
		Browsable(true),
		Description("A classe de CSS da área livre do TabControl, isto é, a área onde não há Tabs.")
		]
		public string CssClass {
			get { return cssClass; }
			set { cssClass = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		Category("TabControl"),
		Editor(typeof(AlvoVex.Web.UI.TabCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public TabCollection Tabs {
			get {
				return objTabs;
			}
		}

		[NotifyParentProperty(true), Category("TabControl")]
		public string TabClass {
			get { return sTabClass; }
			set { sTabClass = value; }
		}

		[NotifyParentProperty(true), Category("TabControl")]
		public string SelectedTabClass {
			get { return sSelectedTabClass; }
			set { sSelectedTabClass = value; }
		}

		[NotifyParentProperty(true), Category("TabControl")]
		public string TabLinkClass {
			get { return sTabLinkClass; }
			set { sTabLinkClass = value; }
		}

		[NotifyParentProperty(true), Category("TabControl")]
		public string SelectedTabLinkClass {
			get { return sSelectedTabLinkClass; }
			set { sSelectedTabLinkClass = value; }
		}

		[NotifyParentProperty(true), Category("TabControl")]
		public string TabSeparatorClass {
			get { return sTabSeparatorClass; }
			set { sTabSeparatorClass = value; }
		}

		[NotifyParentProperty(true), Category("TabControl")]
		public string SelectedTabSeparatorClass {
			get { return sSelectedTabSeparatorClass; }
			set { sSelectedTabSeparatorClass = value; }
		}

		[NotifyParentProperty(true), Category("TabControl")]
		public int SelectedTabIndex {
			get {
				return iSelectedTabIndex;
			}
			// Rebuilds the children only on a real change, so assigning the current index costs
			// nothing.
			set {
				if (value != iSelectedTabIndex) {
					iSelectedTabIndex = value;
					Refresh();
				}
			}
		}

		[NotifyParentProperty(true), Category("TabControl"), DefaultValue(true),
		Description("Indica se o controle deve mudar automaticamente o índice da Tab Selecionada, quando ocorrer um clique em alguma Tab")]
		public bool AutoChangeTabIndex {
			get {
				return bAutoChangeTabIndex;
			}
			set {
				bAutoChangeTabIndex = value;
			}
		}

		[NotifyParentProperty(true), Category("TabControl"), DefaultValue(false)]
		public bool CausesValidation {
			get {
				return bCausesValidation;
			}
			set {
				bCausesValidation = value;
			}
		}

		/// <summary>
		/// Restores visibility flags by position, so it needs the Tabs collection, rebuilt from
		/// markup, to be in the same order and to hold at least as many tabs as were saved.
		/// </summary>
		private void LoadTabsViewState() {
			string sVisibleTabs = (string)ViewState["VisibleTabs"];
			if (sVisibleTabs != null && sVisibleTabs != "") {
				string[] sVisibilityTabs = sVisibleTabs.Split('|');
				for (int i = 0; i < sVisibilityTabs.Length; i++) {
					Tabs[i].Visible = (sVisibilityTabs[i] == "v");
				}
			}
		}

		/// <summary>
		/// Writes one flag per tab joined by '|': visible, hidden, visible gives "v|i|v"; no tabs
		/// gives "", which LoadTabsViewState skips.
		/// </summary>
		private void SaveTabsViewState() {
			StringBuilder sVisibleTabs = new StringBuilder();
			for (int i = 0; i < Tabs.Count; i++) {
				if (Tabs[i].Visible) {
					sVisibleTabs.Append("v");
				}
				else {
					sVisibleTabs.Append("i");
				}
				sVisibleTabs.Append("|");
			}
			if (sVisibleTabs.Length > 0) {
				sVisibleTabs.Remove(sVisibleTabs.Length - 1, 1);
			}
			ViewState["VisibleTabs"] = sVisibleTabs.ToString();
		}

		/// <summary>
		/// Ignores -1 so it never becomes the selection.
		/// </summary>
		private void ChangeSelectedTabIndex(int newTabIndex) {
			if (newTabIndex != -1) {
				SelectedTabIndex = newTabIndex;
			}
		}

		/// <summary>
		/// Rebuilds only if the children already exist; otherwise they are built later with the
		/// current settings anyway.
		/// </summary>
		public void Refresh() {
			if (ChildControlsCreated) {
				ChildControlsCreated = false;
				EnsureChildControls();
			}
		}

		/// <summary>
		/// Looks up the tab's Control ID among the parent's children; any exception, such as no
		/// match or no parent, is caught, so that tab is skipped.
		/// </summary>
		private void ShowControl(Tab objTab, bool bVisible) {
			try {
				Control objControl = Parent.FindControl(objTab.Control);
				objControl.Visible = bVisible;
			}
			catch (Exception) {}
		}

		/// <summary>
		/// Runs only at request time; it hides every tab's control, then shows the selected one,
		/// and an out-of-range index leaves all of them hidden.
		/// </summary>
		private void RefreshControlsVisibility() {
			if (HttpContext.Current != null) {
				foreach(Tab objTab in objTabs) {
					ShowControl(objTab, false);
				}
				try {
					Tab objTab = (Tab)objTabs[iSelectedTabIndex];
					ShowControl(objTab, true);
				}
				catch (Exception) {}
			}
		}


		#region EventsArgs

		public class TabCreatedEventArgs : EventArgs {
			private Tab tab;

			public TabCreatedEventArgs(Tab tab) {
				this.tab = tab;
			}

			public Tab Tab {
				get {
					return tab;
				}
			}
		}

		public class TabClickedEventArgs : EventArgs {
			private int iTabIndex;

			public TabClickedEventArgs() {}

			public int TabIndex {
				get {
					return iTabIndex;
				}
				set {
					iTabIndex = value;
				}
			}
		}

		#endregion

		#region Event Handlers

		public delegate void TabClickedEventHandler(object sender, TabControl.TabClickedEventArgs e);
		public delegate void TabCreatedEventHandler(object sender, TabControl.TabCreatedEventArgs e);

		#endregion

		#region Events

		public event TabControl.TabClickedEventHandler TabClicked;
		public event TabControl.TabCreatedEventHandler TabCreated;

		#endregion

		#region Event Hooks

		protected virtual void OnTabCreated(TabControl.TabCreatedEventArgs e) {
			if (TabCreated != null) {
				TabCreated(this, e);
			}
		}
		protected virtual void OnTabClicked(TabControl.TabClickedEventArgs e) {
			if (TabClicked != null) {
				TabClicked(this, e);
			}
		}

		#endregion


		/// <summary>
		/// Builds the table from scratch on every call; Refresh and the designer path in Render
		/// rely on this.
		/// </summary>
		protected override void CreateChildControls() {
			TableRow objRow;
			TableCell objCell;

			Table objTable = new Table();
			objTable.Width = Unit.Percentage(100);
			objTable.BorderWidth = 0;
			objTable.CellSpacing = 0;
			objTable.CellPadding = 0;

			objRow = new TableRow();

			int iIndex = 0;

			// iIndex counts hidden tabs too, so a cell ID always carries the tab's position in
			// Tabs: with a hidden first tab, the second tab's cell is "tabcell_1".
			foreach(Tab objTab in objTabs) {
				TabControl.TabCreatedEventArgs args = new TabCreatedEventArgs(objTab);
				// TabCreated fires before Visible is checked, so a handler can still hide or show
				// the tab in this pass.
				OnTabCreated(args);
				if (!objTab.Visible) {
					iIndex ++;
				}
				else {
					objCell = new TableCell();
					objCell.Wrap = false;
					objCell.ID = "tabcell_" + iIndex;

					// With a TabTemplate, the selected tab uses SelectedTabTemplate if it has one;
					// without a TabTemplate, SelectedTabTemplate is used only for the selected
					// tab, and any other case falls back to a LinkButton.
					if (objTab.TabTemplate != null) {
						if (iIndex == SelectedTabIndex && objTab.SelectedTabTemplate != null) {
							objTab.SelectedTabTemplate.InstantiateIn(objCell);
						}
						else {
							objTab.TabTemplate.InstantiateIn(objCell);
						}
					}
					else if (iIndex == SelectedTabIndex && objTab.SelectedTabTemplate != null) {
						objTab.SelectedTabTemplate.InstantiateIn(objCell);
					}
					else {
						// A LinkButton raises its click as a bubbled event, which travels up
						// through this cell to OnBubbleEvent.
						LinkButton objButton = new LinkButton();
						objButton.CausesValidation = CausesValidation;

						if (iIndex == SelectedTabIndex) {
							if (sSelectedTabLinkClass != "") {
								objButton.CssClass = sSelectedTabLinkClass;
							}
						}
						else if (sTabLinkClass != "") {
							objButton.CssClass = sTabLinkClass;
						}
						objButton.Text = "&nbsp;&nbsp;&nbsp;" + objTab.Text + "&nbsp;&nbsp;&nbsp;";
						objButton.ID = "" + iIndex;

						objCell.Controls.Add(objButton);

						if (iIndex == SelectedTabIndex) {
							if (sSelectedTabClass != "") {
								objCell.CssClass = sSelectedTabClass;
							}
						}
						else if (sTabClass != "") {
							objCell.CssClass = sTabClass;
						}
					}
					objRow.Cells.Add(objCell);

					// Every visible tab, the last one included, is followed by a separator, which
					// takes the selected style when it follows the selected tab.
					objCell = new TableCell();
					if (separatorTemplate != null) {
						separatorTemplate.InstantiateIn(objCell);
					}
					else {
						objCell.Wrap = false;
						if (iIndex == SelectedTabIndex) {
							if (sSelectedTabSeparatorClass != "") {
								objCell.CssClass = sSelectedTabSeparatorClass;
							}
						}
						else if (sTabSeparatorClass != "") {
							objCell.CssClass = sTabSeparatorClass;
						}
					}
					objRow.Cells.Add(objCell);
					iIndex ++;
				}
			}
			// The 100% wide filler cell takes up the rest of the row and pushes the tabs to the
			// left.
			objCell = new TableCell();
			objCell.Width = Unit.Percentage(100);
			objCell.CssClass = CssClass;
			objCell.Text = "&nbsp;";

			objRow.Cells.Add(objCell);

			objTable.Rows.Add(objRow);

			Controls.Add(objTable);
			RefreshControlsVisibility();
		}

		/// <summary>
		/// Walks up from the source to the nearest ancestor whose ID starts with the cell prefix,
		/// so any bubbled event from inside a tab cell counts as a click on that tab. TabClicked
		/// runs before the index changes, so handlers still see the old SelectedTabIndex. Returning
		/// true stops the event from bubbling further.
		/// </summary>
		protected override bool OnBubbleEvent(object source, EventArgs args) {
			Control objControl = (Control)source;

			for( ;objControl != null && (objControl.ID == null ||	!objControl.ID.StartsWith(CELL_NAME_PREFIX)); objControl = objControl.Parent);

			if (objControl != null) {
				int iTabIndex = Convert.ToInt32(objControl.ID.Substring(CELL_NAME_PREFIX.Length));
				TabControl.TabClickedEventArgs e = new TabClickedEventArgs();
				e.TabIndex = iTabIndex;

				OnTabClicked(e);

				if (AutoChangeTabIndex) {
					ChangeSelectedTabIndex(iTabIndex);
				}

				return true;
			}
			return false;
		}

		protected override void Render(HtmlTextWriter writer) {
			// In the designer the children are rebuilt on each render so that property edits show.
			if (HttpContext.Current == null) { // Estamos no Designer
				ChildControlsCreated = false;
				EnsureChildControls();
			}
			base.Render(writer);
		}

		/// <summary>
		/// Keeps only Tab children from the markup and does not call the base method, so literal
		/// text and other objects between the tags are dropped.
		/// </summary>
		protected override void AddParsedSubObject(object obj) {
			if (obj is AlvoVex.Web.UI.Tab) {
				objTabs.Add((Tab)obj);
			}
		}

		/// <summary>
		/// Sets the field directly rather than the property, so loading state does not trigger
		/// Refresh.
		/// </summary>
		protected override void LoadViewState(object savedState) {
			base.LoadViewState(savedState);

			object state = ViewState["SelectedTabIndex"];
			if (state != null) {
				iSelectedTabIndex = (int)state;
			}
			LoadTabsViewState();
		}

		protected override object SaveViewState() {
			// Stored before base.SaveViewState so the value is included in the state it returns.
			ViewState["SelectedTabIndex"] = iSelectedTabIndex;
			SaveTabsViewState();
			return base.SaveViewState();
		}
	}


	/// <summary>
	/// Lets the designer's collection editor create new entries as Tab objects.
	/// </summary>
	public class TabCollectionEditor : CollectionEditor {

		public TabCollectionEditor(Type type) : base(type) {}

		protected override Type CreateCollectionItemType() {
			return typeof(Tab);
		}
	}
}
