using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AlvoVex.Web.UI
{
	/// <summary>
	/// Composite control with a source list, a target list and four buttons between them that move
	/// items back and forth; INamingContainer keeps the child IDs unique when several instances sit
	/// on one page.
	/// </summary>
	[DefaultProperty("Text")]
	[ToolboxData("<{0}:DualListBox runat=server></{0}:DualListBox>")]
	public class DualListBox : System.Web.UI.WebControls.WebControl, INamingContainer
	{
		#region Variáveis
		private Label lblSourceTitle;
		private Label lblTargetTitle;
		private ListBox lbSourceList;
		private ListBox lbTargetList;

		private Button btnAdd;
		private Button btnAddAll;
		private Button btnDel;
		private Button btnDelAll;

		private string sSourceTitle;
		private string sTargetTitle;
		private string sTitleClass;
		private string sButtonClass;
		private string sListClass;
		#endregion  // Variáveis

		#region Construtor
		public DualListBox()
		{
			sSourceTitle = "";
			sTargetTitle = "";
			sTitleClass = "";
			sButtonClass = "";
			sListClass = "";
		}
		#endregion  // Construtor

		#region Propriedades
		/// <summary>
		/// Gets the SourceList property which is the List of entries to select from
		/// </summary>
		[Browsable(false)]
		public ListBox SourceList
		{
			get
			{
				this.EnsureChildControls();
				return lbSourceList;
			}
		}

		/// <summary>
		/// Gets the TargetList property which is your selections
		/// </summary>
		[Browsable(false)]
		public ListBox TargetList
		{
			get
			{
				this.EnsureChildControls();
				return lbTargetList;
			}
		}

		/// <summary>
		/// Gets/Sets the text on the label above the SourceList
		/// </summary>	
		[NotifyParentProperty(true)]
		public string SourceTitle
		{
			get{ return sSourceTitle; }
			set{ sSourceTitle = value; }
		}

        /// <summary>
        /// Gets/Sets the text on the label above the TargetList
        /// </summary>
        [NotifyParentProperty(true)]
        public string TargetTitle
        {
            get { return sTargetTitle; }
            set { sTargetTitle = value; }
        }

        /// <summary>
        /// Gets/Sets the CssClass of the labels above the SourceList and TargetList
        /// </summary>
        [NotifyParentProperty(true)]
        public string TitleClass
        {
            get { return sTitleClass; }
            set { sTitleClass = value; }
        }

	    /// <summary>
		/// Gets/Sets the CssClass of the listboxes of Source and Target
		/// </summary>	
		[NotifyParentProperty(true)]
		public string ListClass
		{
			get{ return sListClass; }
			set{ sListClass = value; }
		}

		/// <summary>
		/// Gets/Sets the CssClass of the buttons of add, delete, etc.
		/// </summary>	
		[NotifyParentProperty(true)]
		public string ButtonClass
		{
			get{ return sButtonClass; }
			set{ sButtonClass = value; }
		}
		#endregion // Propriedades

		#region Métodos Públicos
		public void Refresh()
		{
			// Walks the target list backwards so RemoveAt(i) does not shift the items still to be
			// visited.
			for (int i = lbTargetList.Items.Count - 1; i >= 0; i--)
			{
				ListItem tli = lbTargetList.Items[i];
				bool bFoundIt = false;
				// A matching source item is removed so an entry never shows in both lists;
				// matching is by text and ignores case, so "abc" and "ABC" count as the same
				// entry.
				for (int j = lbSourceList.Items.Count - 1; j >= 0; j--)
				{
					ListItem sli = lbSourceList.Items[j];					
					if (sli.Text.ToUpper() == tli.Text.ToUpper())
					{
						lbSourceList.Items.RemoveAt(j);
						bFoundIt = true;
						break;
					}
				}
				// Target items with no match in the source are dropped, so after Refresh the
				// target only keeps entries that the source still offered.
				if (!bFoundIt)
				{
					lbTargetList.Items.RemoveAt(i);
				}
			}
		}
		#endregion // Métodos Públicos

		#region Métodos Privados
		/// <summary>
		/// Builds the vertical column of four move buttons; the button fields must already exist,
		/// so this is only called from CreateChildControls.
		/// </summary>
		private Table Buttons()
		{
			Table et = new Table();
			
			TableRow tr1 = new TableRow();
			TableRow tr2 = new TableRow();
			TableRow tr3 = new TableRow();
			TableRow tr4 = new TableRow();			
			TableCell tc1 = new TableCell();
			TableCell tc2 = new TableCell();
			TableCell tc3 = new TableCell();
			TableCell tc4 = new TableCell();

			et.Rows.Add(tr1);
			et.Rows.Add(tr2);
			et.Rows.Add(tr3);
			et.Rows.Add(tr4);
			tr1.Cells.Add(tc1);
			tr2.Cells.Add(tc2);
			tr3.Cells.Add(tc3);
			tr4.Cells.Add(tc4);
			tc1.Controls.Add(btnAdd);
			tc2.Controls.Add(btnAddAll);
			tc3.Controls.Add(btnDel);
			tc4.Controls.Add(btnDelAll);

			// Apoio na criação dos botões, baseado na fonte Webdings.
			// btnAdd            : Seta para direita
			// btnAddAll         : Duas Setas para direita
			// btnDel            : Seta para esquerda
			// btnDelAll :Duas Setas para esquerda

			btnAdd.Text = "4";
			// These characters are drawn as arrows because each button's style sets the Webdings
			// font, not as digits.
			btnAddAll.Text = "8";
			btnDel.Text = "3";
			btnDelAll.Text = "7";

			// Fixed IDs keep the postback names stable, so each Click is routed to the same button
			// on every request.
			btnAdd.ID = "btnAdd";
			btnAdd.Attributes["style"] = "font-family : Webdings;";
			btnAddAll.ID = "btnAddAll";
			btnAddAll.Attributes["style"] = "font-family : Webdings;";
			btnDel.Attributes["style"] = "font-family : Webdings;";
			btnDel.ID = "btnDel";
			btnDelAll.Attributes["style"] = "font-family : Webdings;";
			btnDelAll.ID = "btnDelAll";
			
			return et;
		}
		#endregion // Métodos Privados

		#region Métodos Protegidos
		protected override void CreateChildControls()
		{
			lblSourceTitle = new Label();
			lblTargetTitle = new Label();
			lbSourceList = new ListBox();
			lbTargetList = new ListBox();
			// Multiple selection lets the add and remove buttons move several items in one click.
			lbSourceList.SelectionMode = ListSelectionMode.Multiple;
			lbTargetList.SelectionMode = ListSelectionMode.Multiple;
			// Under Mono a list box without an ID renders no name, so its selection would not post back.
			lbSourceList.ID = "lbSourceList";
			lbTargetList.ID = "lbTargetList";

			btnAdd = new Button();
			btnAddAll = new Button();
			btnDel = new Button();
			btnDelAll = new Button();

			lblSourceTitle.Text = sSourceTitle;
			lblTargetTitle.Text = sTargetTitle;

			lblSourceTitle.CssClass = sTitleClass;
			lblTargetTitle.CssClass = sTitleClass;

			btnAdd.CssClass = sButtonClass;
			btnAddAll.CssClass = sButtonClass;
			btnDel.CssClass = sButtonClass;
			btnDelAll.CssClass = sButtonClass;

			lbSourceList.CssClass = sListClass;
			lbTargetList.CssClass = sListClass; 

			Table et = new Table();

			TableRow tr1 = new TableRow();
			TableRow tr2 = new TableRow();
			TableCell tc1 = new TableCell();
			TableCell tc2 = new TableCell();
			TableCell tc3 = new TableCell();
			TableCell tc4 = new TableCell();
			TableCell tc5 = new TableCell();
			TableCell tc6 = new TableCell();
			et.Rows.Add(tr1);
			et.Rows.Add(tr2);
			tr1.Cells.Add(tc1);
			tr1.Cells.Add(tc2);
			tr1.Cells.Add(tc3);
			tr2.Cells.Add(tc4);
			tr2.Cells.Add(tc5);
			tr2.Cells.Add(tc6);
			tc1.Controls.Add(lblSourceTitle);
			tc3.Controls.Add(lblTargetTitle);
			tc4.Controls.Add(lbSourceList);
			tc5.Controls.Add(Buttons());
			tc6.Controls.Add(lbTargetList);
			Controls.Add(et);

			// Handlers are attached on every rebuild, so each click reaches its handler after the
			// control tree is recreated.
			btnAdd.Click += new EventHandler(btnAdd_Click);
			btnAddAll.Click += new EventHandler(btnAddAll_Click);
			btnDel.Click += new EventHandler(btnDel_Click);
			btnDelAll.Click += new EventHandler(btnDelAll_Click);
		}

		private void RemoveSelecteds(ListBox objListBox)
		{
			// Reverse order lets RemoveAt run inside the loop without skipping the next item.
			for (int i = objListBox.Items.Count - 1; i >= 0; i--)
			{
				ListItem li = objListBox.Items[i];
				if (li.Selected)
				{
					objListBox.Items.RemoveAt(i);
				}
			}
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{			
			// Items are only copied here and removed afterwards, because removing from the list
			// being enumerated would break the foreach.
			foreach (ListItem li in lbSourceList.Items)
			{
				if (li.Selected)
				{
					lbTargetList.Items.Add(li);
				}
			}
			RemoveSelecteds(lbSourceList);
		}

		private void btnAddAll_Click(object sender, EventArgs e)
		{
			foreach (ListItem li in lbSourceList.Items)
			{
				li.Selected = true;
			}
			// Selects everything first, so the single-item move logic serves the move-all case
			// too.
			btnAdd_Click(sender, e);
		}

		private void btnDel_Click(object sender, EventArgs e)
		{
			foreach (ListItem li in lbTargetList.Items)
			{
				if (li.Selected)
				{
					lbSourceList.Items.Add(li);
				}
			}
			RemoveSelecteds(lbTargetList);
		}

		private void btnDelAll_Click(object sender, EventArgs e)
		{
			foreach (ListItem li in lbTargetList.Items)
			{
				li.Selected = true;
			}
			btnDel_Click(sender, e);
		}

        protected override void Render(HtmlTextWriter writer)
        {
            // Muda para design time
            if (System.Web.HttpContext.Current == null)
            {
                // With no HttpContext (design time) the children are rebuilt so the designer shows
                // the current titles and CSS classes.
                ChildControlsCreated = false;
                EnsureChildControls();
            }

            base.Render(writer);
        }

        /// <summary>
        /// Programa a restauração do Viewstate para o estado [salvo].
        /// 
        /// Adição da chamada EnsureChildControls() para corrigir bug recorrente de View State. 
        /// </summary>
        protected override void LoadViewState(Object savedState)
        {
            // The children must exist before base loading, so the saved state of both lists has
            // controls to land on.
            EnsureChildControls();
            base.LoadViewState(savedState);
        }

        protected override object SaveViewState()
        {
            return base.SaveViewState();
        }
        #endregion // Métodos Protegidos
    }
	
}
