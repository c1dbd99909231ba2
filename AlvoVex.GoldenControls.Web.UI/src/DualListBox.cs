/*
 * A two-list picker: items are moved between a source ListBox and a target ListBox by four
 * postback buttons, which move the selected items or all items either way. The child controls are
 * created lazily through EnsureChildControls, which the SourceList and TargetList accessors and
 * LoadViewState trigger so callers and view state can reach the lists early. Refresh reconciles
 * the two lists by case-insensitive text, keeping in the target only the items that also appear in
 * the source and removing those from the source. A list that becomes empty gets a fixed minimum
 * width so it does not collapse.
 */
using System;
using System.ComponentModel;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;



namespace AlvoVex.GoldenControls.Web.UI {
[ToolboxData("<{0}:DualListBox runat=server></{0}:DualListBox>")]
[DefaultProperty("Text")]
public class DualListBox : WebControl,INamingContainer {
	/// <summary>
	/// The width in pixels written as an inline style on an empty list; a list with items clears
	/// the style and sizes itself.
	/// </summary>
	private const int iMinListboxWidth = 120;
	
	#region Declaração dos Controles!
		private Label lblSourceTitle;
		private Label lblTargetTitle;
		private ListBox lbSourceList;
		private ListBox lbTargetList;

		private Button btnAdd;
		private Button btnAddAll;
		private Button btnDel;
		private Button btnDelAll;
	#endregion
	
	#region Declação das Propriedades globais!
		private string sSourceTitle;
		private string sTargetTitle;
		private string sTitleClass;
		private string sButtonClass;
		private string sListClass;
	#endregion
	
	#region Construtor!
		public DualListBox() {
			sSourceTitle = "";
			sTargetTitle = "";
			sTitleClass = "";
			sButtonClass = "";
			sListClass = "";
		}
	#endregion
		
	#region Propriedades Escondidas!
		/// <summary>
		/// EnsureChildControls makes sure the list exists, so a page can fill Items before the
		/// control has built its children.
		/// </summary>
		[Browsable(false)]
		public ListBox SourceList {
			get {
				this.EnsureChildControls();
				
				return lbSourceList;
			}
		}
		
		[Browsable(false)]
		public ListBox TargetList {
			get {
				this.EnsureChildControls();
				
				return this.lbTargetList;
			}
		}
	#endregion
	
	#region Propriedades Públicas!
	
		[NotifyParentProperty(true)] 
		public string SourceTitle {
			get {
				return this.sSourceTitle;
			}
			set {
				this.sSourceTitle = value;
			}
		}
		[NotifyParentProperty(true)]
		public string TargetTitle {
			get {
				return this.sTargetTitle;
			}
			set {
				this.sTargetTitle = value;
			}
		}
		[NotifyParentProperty(true)]
		public string TitleClass {
			get {
				return this.sTitleClass;
			}
			set {
				this.sTitleClass = value;
			}
		}
		[NotifyParentProperty(true)]
		public string ListClass {
			get {
				return this.sListClass;
			}
			set {
				this.sListClass = value;
			}
		}
		[NotifyParentProperty(true)] 
		public string ButtonClass {
			get {
				return this.sButtonClass;
			}
			set {
				this.sButtonClass = value;
			}
		}		
	#endregion
	
	/// <summary>
	/// Método que atualiza visualmente itens de uma listbox!
	/// </summary>
	public void Refresh() {
		/*
		 * Verifica se os itens da lista target tem correspondencia com a lista Source
		 *	Caso não tenha, exclui o item da lista target!
		 */
		for(int cItensTarget = lbTargetList.Items.Count - 1; cItensTarget >= 0; cItensTarget--) {
			// Both lists are walked from the end, so RemoveAt does not shift the items still to be
			// visited. E.g. source {A,B,C} and target {b,D}: D has no match and leaves the target,
			// while b matches B, which leaves the source, giving source {A,C} and target {b}.
			ListItem objItemTarget = lbTargetList.Items[cItensTarget];

			bool blItemRemoved = false;
			for(int cItensSource = lbSourceList.Items.Count - 1; cItensSource >= 0; cItensSource--) {
				ListItem objItemSource = lbSourceList.Items[cItensSource];
				
				// The text match ignores case; values are not compared.
				if(objItemSource.Text.ToUpper() == objItemTarget.Text.ToUpper()) {
					lbSourceList.Items.RemoveAt(cItensSource);
					blItemRemoved = true;
					break;
				}
			}
			
			// Once the loop ends, an empty list gets the minimum width and a non-empty list has
			// its style cleared.
			if(!blItemRemoved)
				lbTargetList.Items.RemoveAt(cItensTarget);
		}


		//Listbox Source
		if(lbSourceList.Items.Count == 0)
			lbSourceList.Attributes["style"] = @"width:" + iMinListboxWidth + @";";
		else
			lbSourceList.Attributes["style"] = @"";

		//Listbox Target
		if(lbTargetList.Items.Count == 0)
			lbTargetList.Attributes["style"] = @"width:" + iMinListboxWidth + @";";
		else
			lbTargetList.Attributes["style"] = @"";
	}
	
	/// <summary>
	/// Cria a tabela de botões com o devido estilo!
	/// </summary>
	/// <returns></returns>
	private Table Buttons() {
		// The buttons are read from the fields, so this must run after CreateChildControls has
		// assigned them.
		Table tblButtons = new Table();
		
		TableRow tblrRow1	= new TableRow();
		TableRow tblrRow2	= new TableRow();
		TableRow tblrRow3	= new TableRow();
		TableRow tblrRow4	= new TableRow();
		
		TableCell tblcColButton1 = new TableCell();
		TableCell tblcColButton2 = new TableCell();
		TableCell tblcColButton3 = new TableCell();
		TableCell tblcColButton4 = new TableCell();
		
		tblButtons.Rows.Add(tblrRow1);
		tblButtons.Rows.Add(tblrRow2);
		tblButtons.Rows.Add(tblrRow3);
		tblButtons.Rows.Add(tblrRow4);
		
		tblrRow1.Cells.Add(tblcColButton1);
		tblrRow2.Cells.Add(tblcColButton2);
		tblrRow3.Cells.Add(tblcColButton3);
		tblrRow4.Cells.Add(tblcColButton4);
		
		tblcColButton1.Controls.Add(this.btnAdd);
		tblcColButton2.Controls.Add(this.btnAddAll);
		tblcColButton3.Controls.Add(this.btnDel);
		tblcColButton4.Controls.Add(this.btnDelAll);
		
		// These captions are single characters drawn in the Webdings font set just below.
		this.btnAdd.Text = "4";
		this.btnAddAll.Text = "8";
		this.btnDel.Text = "3";
		this.btnDelAll.Text = "7";
		
		this.btnAdd.ID = "btnAdd";
		this.btnAdd.Attributes["style"] = "font-family : Webdings;";
		
		this.btnAddAll.ID = "btnAddAll";
		this.btnAddAll.Attributes["style"] = "font-family : Webdings;";
		
		this.btnDel.Attributes["style"] = "font-family : Webdings;";
		this.btnDel.ID = "btnDel";
		
		this.btnDelAll.Attributes["style"] = "font-family : Webdings;";
		this.btnDelAll.ID = "btnDelAll";

		return tblButtons;
	}
	
	#region CreateChildControls
	/// <summary>
	/// The layout is two rows of three cells: the titles over the source list, the button column
	/// and the target list.
	/// </summary>
	protected override void CreateChildControls() {
		this.lblSourceTitle = new Label();
		this.lblTargetTitle = new Label();
		
		this.lbSourceList = new ListBox();
		this.lbTargetList = new ListBox();
		// Multiple selection lets one Add or Remove click move several items.
		this.lbSourceList.SelectionMode = ListSelectionMode.Multiple;
		this.lbTargetList.SelectionMode = ListSelectionMode.Multiple;
		// Under Mono a list box without an ID renders no name, so its selection would not post back.
		this.lbSourceList.ID = "lbSourceList";
		this.lbTargetList.ID = "lbTargetList";
		
		this.btnAdd = new Button();
		this.btnAddAll = new Button();
		this.btnDel = new Button();
		this.btnDelAll = new Button();
		
		// The titles and classes are copied only once, when the children are created, so later
		// property changes do not reach existing labels and buttons.
		this.lblSourceTitle.Text = sSourceTitle;
		this.lblTargetTitle.Text = sTargetTitle;
		
		this.lblSourceTitle.CssClass = this.sTitleClass;
		this.lblTargetTitle.CssClass = this.sTitleClass;
		this.btnAdd.CssClass = this.sButtonClass;
		this.btnAddAll.CssClass = this.sButtonClass;
		this.btnDel.CssClass = this.sButtonClass;
		this.btnDelAll.CssClass = this.sButtonClass;
		
		this.lbSourceList.CssClass = this.sListClass;
		this.lbTargetList.CssClass = this.sListClass;
		
		Table tblMain = new Table();
		
		TableRow tblrRow1	= new TableRow();
		TableRow tblrRow2	= new TableRow();
		
		TableCell tblcColSourceTitle = new TableCell();
		TableCell tblcColButtons = new TableCell();
		TableCell tblcColTargetTitle = new TableCell();
		
		TableCell tblcColSourceList = new TableCell();
		TableCell tblcColButton = new TableCell();
		TableCell tblcColTargetList = new TableCell();
			
		tblMain.Rows.Add(tblrRow1);
		tblMain.Rows.Add(tblrRow2);

		tblrRow1.Cells.Add(tblcColSourceTitle);
		tblrRow1.Cells.Add(tblcColButtons);
		tblrRow1.Cells.Add(tblcColTargetTitle);
		
		tblrRow2.Cells.Add(tblcColSourceList);
		tblrRow2.Cells.Add(tblcColButton);
		tblrRow2.Cells.Add(tblcColTargetList);

		//Add data in cells!
		tblcColSourceTitle.Controls.Add(lblSourceTitle);
		tblcColTargetTitle.Controls.Add(lblTargetTitle);
		
		tblcColSourceList.Controls.Add(this.lbSourceList);
		tblcColButton.Controls.Add(this.Buttons());
		tblcColTargetList.Controls.Add(this.lbTargetList);
		
		//Add table in Container!
		this.Controls.Add(tblMain);
		
		// The handlers are attached on every creation, which keeps the button clicks wired after
		// the children are rebuilt on a postback.
		this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
		this.btnAddAll.Click += new EventHandler(this.btnAddAll_Click);
		this.btnDel.Click += new EventHandler(this.btnDel_Click);
		this.btnDelAll.Click += new EventHandler(this.btnDelAll_Click);
	}
	#endregion
			
	/// <summary>
	/// Remove os itens selecionados de uma listbox!
	/// </summary>
	/// <param name="objListBox">Lista que vai ter os itens removidos!</param>
	private void RemoveSelecteds(ListBox objListBox) {
		// Counting down keeps the lower indexes valid after each RemoveAt.
		for(int c = objListBox.Items.Count - 1; c >= 0; c--) {
			ListItem objItem = objListBox.Items[c];
			
			if(objItem.Selected)
				objListBox.Items.RemoveAt(c);
		}
	}
	
	#region Eventos de Form
		/// <summary>
		/// Adiciona os itens selecionados para a TargetList!
		/// </summary>
		private void btnAdd_Click(Object sender, System.EventArgs e) {
			// The same ListItem objects are added to the target, still marked selected, and only
			// afterwards removed from the source, so the source collection is not changed while it
			// is enumerated.
			foreach(ListItem objItem in this.lbSourceList.Items)
				if(objItem.Selected)
					this.lbTargetList.Items.Add(objItem);			

			this.RemoveSelecteds(this.lbSourceList);
			
			// Only the styles that can change after this move are updated: the source can empty
			// out and the target can gain items.
			if(this.lbSourceList.Items.Count == 0)
				this.lbSourceList.Attributes["style"] = @"width:" + iMinListboxWidth + @";";
			
			if(this.lbTargetList.Items.Count > 0)
				this.lbTargetList.Attributes["style"] = @"";
		}
		/// <summary>
		/// Adiciona todos os itens da Source para a Target!
		/// </summary>
		private void btnAddAll_Click(Object sender, System.EventArgs e) {
			// Selecting every item lets the single-item add path do the move.
			foreach(ListItem objItem in this.lbSourceList.Items)
				objItem.Selected = true;
			
			btnAdd_Click(sender,e);
		}
		/// <summary>
		/// Excluí da lista de Destino!
		/// </summary>
		private void btnDel_Click(Object sender, System.EventArgs e) {
				// This mirrors btnAdd_Click in the opposite direction, with the same
				// add-then-remove order.
				foreach(ListItem objItem in this.lbTargetList.Items)
					if(objItem.Selected)
						this.lbSourceList.Items.Add(objItem);			
			
			this.RemoveSelecteds(this.lbTargetList);
			
			if(this.lbSourceList.Items.Count > 0)
				this.lbSourceList.Attributes["style"] = @"";
			
			if(this.lbTargetList.Items.Count == 0)
				this.lbTargetList.Attributes["style"] = @"width:" + iMinListboxWidth + @";";
		}
		/// <summary>
		/// Excluí todos itens da lista de destino!
		/// </summary>
		private void btnDelAll_Click(Object sender, System.EventArgs e) {
			foreach(ListItem objItem in this.lbTargetList.Items)
				objItem.Selected = true;
			
			this.btnDel_Click(sender,e);
		}
		#endregion
	
	protected override void Render(HtmlTextWriter writer) {
		// Outside a request there is no HttpContext, so the children are rebuilt from the current
		// property values before rendering.
		if(HttpContext.Current == null) {
			this.ChildControlsCreated = false;
			this.EnsureChildControls();
		}
		
		base.Render(writer);
	}
	
	protected override void LoadViewState(object savedState) {
		// The child controls must exist before the state is loaded, so the lists are in the tree
		// to receive their saved items.
		this.EnsureChildControls();
		
		base.LoadViewState (savedState);
	}

	/// <summary>
	/// No state of its own is added; the titles and classes are not saved in view state.
	/// </summary>
	protected override Object SaveViewState() {
		return base.SaveViewState();
	}
}
}
