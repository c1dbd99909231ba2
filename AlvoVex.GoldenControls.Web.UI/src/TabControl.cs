using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing.Design;

namespace AlvoVex.GoldenControls.Web.UI
{
	/// <summary>
	/// TabControl.
	/// The web designer shows the controls when it is showing tab 1. It won't show anything if you switch tab.
	/// </summary>
	[ToolboxData("<{0}:TabControl runat=server></{0}:TabControl>")]
	[ParseChildren(true), PersistChildren(false)]
	public class TabControl : Control, INamingContainer
	{
		/// <summary>
		/// An empty string means "no class": CreateTab only assigns a CssClass when the matching
		/// field is non-empty, so the default of an empty string leaves the rendered element
		/// without a class attribute.
		/// </summary>
		private string sTabClass = "";
        private string sSelectedTabClass = "";
        private string sTabLinkClass = "";
        private string sSelectedTabLinkClass = "";
        private string sTabSeparatorClass = "";
        private string sSelectedTabSeparatorClass = "";
		private TabCollection objTabs = new TabCollection ();
        /// <summary>
        /// One-based position in Tabs, counting hidden tabs too. The value 0 matches no tab, so
        /// nothing is marked selected and every tab's section is hidden.
        /// </summary>
        private int iSelectedTabIndex = 0;

		/// <summary>
		/// Delegate of the TabClicked event
		/// </summary>
		public delegate void TabClickedEventHandler(Object sender, TabClickedEventArgs e);	

		/// <summary>
		/// Classe selecionada no clique da tab
		/// </summary>
		public class TabClickedEventArgs : EventArgs
		{
			int iTabIndex;

			public TabClickedEventArgs()
			{}
			public int TabIndex
			{
				get{return iTabIndex;} set{iTabIndex=value;}
			}
        }

		/// <summary>
		/// Occurs when a tab is clicked
		/// </summary>
		public event TabClickedEventHandler TabClicked ;	

		/// <summary>
		/// Tabulações (itens)
		/// </summary>
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true),
		Editor(typeof(TabCollectionEditor), typeof(UITypeEditor))
		]
		public TabCollection Tabs
		{ get { return objTabs; } }

		/// <summary>
		/// Adiciona as tabulações
		/// </summary>
		/// <param name="obj"></param>
		protected override void AddParsedSubObject(Object obj)
		{
			// Markup children that are not Tab are dropped, so only Tab elements end up in the
			// collection.
			if (obj is Tab)
			{
				this.objTabs.Add((Tab)obj);
			}
        }
        protected override void LoadViewState(object savedState)
        {
            base.LoadViewState(savedState);

            // The index is read back after base.LoadViewState, because that call is what fills
            // ViewState from the posted state.
            object objState = this.ViewState["SelectedTabIndex"];
            if (objState != null)
            {
                iSelectedTabIndex = (int)(objState);
            }
        }
        protected override object SaveViewState()
        {
            // The index is written before base.SaveViewState, since any later write would be
            // missing from the state that call returns.
            this.ViewState["SelectedTabIndex"] = iSelectedTabIndex;

            return base.SaveViewState();
        }

        /// <summary>
		/// Build a new Instance of TabControl
		/// </summary>
		public TabControl()
		{
		}
		#region ==== Properties ====
		/// <summary>
		/// A classe/estilo CSS para tabulações
		/// </summary>
		[
        Category("Styles"),
        NotifyParentProperty(true)
        ]
		public string TabClass
		{
			get
			{
				return sTabClass;
			}
			set
			{
				sTabClass = value;
			}
		}
		/// <summary>
		/// A classe/estilo CSS para tabulações selecionadas
		/// </summary>
		[
        Category("Styles"),
        NotifyParentProperty(true)
        ]
		public string SelectedTabClass
		{
			get
			{
				return sSelectedTabClass;
			}
			set
			{
				sSelectedTabClass = value;
			}
		}
		/// <summary>
		/// A classe/estilo CSS para os links das tabulações
		/// </summary>
		[
        Category("Styles"),
        NotifyParentProperty(true)
        ]
		public string TabLinkClass
		{
			get
			{
				return sTabLinkClass;
			}
			set
			{
				sTabLinkClass = value;
			}
		}
		/// <summary>
		/// A classe/estilo CSS para os links das tabulações selecionadas
		/// </summary>
		[
        Category("Styles"),
        NotifyParentProperty(true)
        ]
		public string SelectedTabLinkClass
		{
			get
			{
				return sSelectedTabLinkClass;
			}
			set
			{
				sSelectedTabLinkClass = value;
			}
		}
		/// <summary>
		/// A classe/estilo CSS para os separadores das tabulações
		/// </summary>
		[
        Category("Styles"),
        NotifyParentProperty(true)
        ]
		public string TabSeparatorClass
		{
			get
			{
				return sTabSeparatorClass;
			}
			set
			{
				sTabSeparatorClass = value;
			}
		}
		/// <summary>
		/// A classe/estilo CSS para os separadores da tabulaçãos selecionada
		/// </summary>
		[
        Category("Styles"),
        NotifyParentProperty(true)
        ]
		public string SelectedTabSeparatorClass
		{
			get
			{
				return sSelectedTabSeparatorClass;
			}
			set
			{
				sSelectedTabSeparatorClass = value;
			}
		}
		/// <summary>
		/// Seleciona uma tab
		/// </summary>
		[ 
        NotifyParentProperty(true)
        ]
		public int SelectedTabIndex
		{
			get
			{
                return iSelectedTabIndex;
			}
			set
			{
                // Setting the current value again skips Refresh, so the child controls are not
                // rebuilt for no change.
                if (value != this.iSelectedTabIndex ) 
                {
                    iSelectedTabIndex = value;
                    Refresh ();
                }
			}
		}
		#endregion
		/// <summary>
		/// Event raised when the tab is clicked
		/// </summary>
		private void objLink_Click(Object sender, EventArgs e)
		{
			TabClickedEventArgs objArgs = new TabClickedEventArgs ();		
			// The sender's ID holds the one-based tab number that CreateTab assigned, so parsing
			// it gives the index without a lookup.
			objArgs.TabIndex = Int32.Parse (((Control)sender).ID);
			OnTabClicked (objArgs);
			// A handler can set TabIndex to -1 to cancel the switch. Any other value is ignored,
			// and the clicked tab is selected anyway.
			if (objArgs.TabIndex!=-1)
			{
				this.SelectedTabIndex = Int32.Parse (((Control)sender).ID);
			}
		}
		/// <summary>
		/// Atualiza a aparência
		/// </summary>
		public void Refresh()
		{
			if (this.ChildControlsCreated) 
			{
				// Clearing the flag makes EnsureChildControls run CreateChildControls again, so
				// classes and visibility follow the new index. If nothing has been built yet, the
				// first build picks up the index by itself.
				this.ChildControlsCreated=false;
				EnsureChildControls();
			}				
		}
		private void ShowControl (Tab objTab, Boolean bVisible)
		{
			try
			{				
				// Each Tab names a control that is a sibling within the parent's naming container.
				// A missing name or missing parent raises an exception here, which is swallowed,
				// so a bad name only leaves that section untouched.
				Control objTemp = Parent.FindControl(objTab.Control) ;
				objTemp.Visible = bVisible;
			}
			catch (Exception){}
		}

		private void RefreshControlsVisibility()
		{
			// Sections are toggled only at run time. With no HttpContext the designer keeps every
			// section visible.
			if (HttpContext.Current != null)
			{
				foreach (Tab objTab in objTabs) 
				{
					ShowControl (objTab, false);
				}

				try
				{
					// Converts the one-based index to the collection's zero-based position. For
					// example, SelectedTabIndex 2 gives objTabs[1]. Index 0 or an index past the
					// end throws, which is swallowed, so all sections stay hidden.
					Tab objTab = objTabs[this.iSelectedTabIndex-1];
					ShowControl (objTab, true);
				}
				catch (Exception) {}
			}
		}

        protected override void Render(HtmlTextWriter writer)
        {
            // This prevent it from being erased on roundtrips while designing
            if (HttpContext.Current == null)
            {
                this.ChildControlsCreated = false;
                EnsureChildControls();
            }

            base.Render(writer);
        }

		protected override void CreateChildControls()
		{
			Table objTable = new Table();
			objTable.BorderWidth = 0;
			objTable.CellSpacing=0;
			objTable.CellPadding=0;
			TableRow objTableRow;
			objTableRow = new TableRow();
			TableCell objTableCell;
			// The counter advances for hidden tabs as well, so tab numbers and link IDs stay tied
			// to the position in Tabs rather than to what is shown.
			int iCount = 1;
			foreach (Tab objTab in this.objTabs)
			{
				if (objTab.Visible)
				{
					// CreateTab has already added the link cell to the row and returns the
					// separator cell, which is added here. Each visible tab therefore yields two
					// cells: link, then separator.
					objTableCell = CreateTab (iCount, objTab, objTableRow);
					objTableRow.Cells.Add(objTableCell);
				}
				iCount++;
			}
			objTable.Rows.Add(objTableRow);

			Controls.Add (objTable);
			RefreshControlsVisibility ();
		}

		private TableCell CreateTab (int iCount, Tab objTab, TableRow objTableRow)
		{
			TableCell objTableCell = new TableCell();
			LinkButton objLink = new LinkButton ();
			if (iCount==this.SelectedTabIndex)
			{
				if (this.sSelectedTabLinkClass!="")
					objLink.CssClass =this.sSelectedTabLinkClass;
			}
			else
			{
				if (this.sTabLinkClass!="")
					objLink.CssClass=sTabLinkClass;
			}
			// The padding is added as HTML entities; LinkButton renders its Text as markup.
			objLink.Text="&nbsp;&nbsp;&nbsp;" + objTab.Text + "&nbsp;&nbsp;&nbsp;";
			objLink.Click += new EventHandler (this.objLink_Click);
			// The ID must stay exactly the decimal number, because objLink_Click parses it back
			// with Int32.Parse. It is also unique among the tabs because iCount never repeats.
			objLink.ID = "" + iCount;
			objTableCell.Controls.Add(objLink);

			if (iCount==this.SelectedTabIndex)
			{
				if (this.sSelectedTabClass!="")
					objTableCell.CssClass=this.sSelectedTabClass;
			}
			else
			{
				if (this.sTabClass!="")
					objTableCell.CssClass=this.sTabClass;
			}
			objTableRow.Cells.Add(objTableCell);
			objTableCell = new TableCell();			
			// The separator cell does not wrap, and it takes the selected or unselected separator
			// class of the tab it follows.
			objTableCell.Wrap=false;
			if (iCount==this.SelectedTabIndex)
			{
				if (this.sSelectedTabSeparatorClass!="")
					objTableCell.CssClass=this.sSelectedTabSeparatorClass;
			}
			else
			{
				if (this.sTabSeparatorClass!="")
					objTableCell.CssClass=this.sTabSeparatorClass;
			}
			return objTableCell;
		}

		protected virtual void OnTabClicked (TabClickedEventArgs e)
		{
            // Raised before the selection changes, so handlers still see the previous
            // SelectedTabIndex and can cancel through e.TabIndex.
            if (TabClicked != null)
                TabClicked(this,e);
		}
    }
}
