/*
 * Renders a directory picker as a label showing the current subfolder, a toggle button and a
 * scrollable panel that lists the subfolders of a base directory as postback links. The base path
 * and the subpath are kept in fields that are saved to and restored from view state.
 * CreateChildControls builds the layout and then calls Refresh, which reads the file system and
 * fills the panel with one row per folder. Clicking a row raises lbDirectory_Click, which passes
 * the row's argument to ChangeDir; ChangeDir computes the new subpath and calls Refresh again.
 */
using System;
using System.ComponentModel;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using System.IO;

namespace AlvoVex.GoldenControls.Web.UI {
/// <summary>
/// Implementing INamingContainer prefixes the child IDs with this control's ID, so several browsers
/// on one page keep distinct client IDs and postback targets.
/// </summary>
[ToolboxData("<{0}:DirectoryBrowser runat=server></{0}:DirectoryBrowser>")]
public class DirectoryBrowser : Control,INamingContainer {
	#region Controles!
		/// <summary>
		/// These three controls are only assigned in CreateChildControls; Refresh calls
		/// EnsureChildControls before it touches them.
		/// </summary>
		protected HtmlInputButton btnOpen;
		protected Label txtDirectory;
		protected System.Web.UI.WebControls.Panel pnlDiv;
	#endregion

	#region Propriedades Privadas!
		/// <summary>
		/// Path below sDirBase, always stored with a leading backslash; a lone "\" stands for the
		/// base directory itself.
		/// </summary>
		private string sSubDir;
		private string sDirBase;
		private string sDirCssClass;
		private string sSubDirCssClass;
		private string sButtonCssClass;
		private string sSubDirBoxCssClass;
		/// <summary>
		/// The width sizes the outer table, and the height sizes the dropdown panel.
		/// </summary>
		private Unit objWidth;
		private Unit objHeight;
	#endregion
	
	#region Propriedades Publicas!
		[NotifyParentProperty(true)] 
		public Unit Width {
			get {
				return this.objWidth;
			}
			set {
				objWidth = value;
			}
		}
		[NotifyParentProperty(true)] 
		public Unit Height {
			get {
				return this.objHeight;
			}
			set {
				this.objHeight = value;
			}
		}
		[NotifyParentProperty(true)] 
		[Category("Styles")]		
		public string DirCssClass {
			get {
				return this.sDirCssClass;
			}
			set {
				sDirCssClass = value;
			}
		}
		[NotifyParentProperty(true)] 
		[Category("Styles")]	
		public string SubDirCssClass {
			get {
				return this.sSubDirCssClass;
			}
			set {
				this.sSubDirCssClass = value;
			}
		}
		[NotifyParentProperty(true)] 
		[Category("Styles")]	
		public string SubDirBoxCssClass {
			get {
				return this.sSubDirBoxCssClass;
			}
			set {
				this.sSubDirBoxCssClass = value;
			}
		}
		[NotifyParentProperty(true)] 
		[Category("Styles")]	
		public string ButtonCssClass {
			get {
				return this.sButtonCssClass;
			}
			set {
				sButtonCssClass = value;
			}
		}
		
		/// <summary>
		/// Read-only: the value changes only through SetDirectory or a click on a folder row.
		/// </summary>
		[NotifyParentProperty(true)] 
		[Browsable(false)]
		public string SubDir {
			get {
				return this.sSubDir;
			}
		}
	#endregion
	
	/// <summary>
	/// Defini o diretório Inicial!
	/// </summary>
	/// <param name="sDirBase">Diretório Principal, onde as sub pastas serão criadas!</param>
	/// <param name="sSubDir">Sub diretório do Diretório Principal!</param>
	public void SetDirectory(string sDirBase,string sSubDir) {
		// sSubDir must not be null, because StartsWith is called on it.
		this.sDirBase = sDirBase;
		
		// A leading backslash is added when it is missing, e.g. "docs" becomes "\docs", so the
		// later concatenations with sDirBase and the ".." handling in ChangeDir find one.
		if(sSubDir.StartsWith(@"\"))
			this.sSubDir = sSubDir;
		else
			this.sSubDir = @"\" + sSubDir;
		
		// The listing is rebuilt at once, and the child controls are created first if they do not
		// exist yet.
		this.Refresh();
	}
	
	#region Construtores!
		public DirectoryBrowser() {
			sDirBase		= @"c:\";
			sSubDir			= @"\";
			sDirCssClass	= "";
			sSubDirCssClass = "";
			sButtonCssClass = "";
			sSubDirBoxCssClass = "";
			
			// These integers convert implicitly to pixel Units, so the defaults are 120px wide and
			// 300px high.
			objWidth = 120;
			objHeight = 300;
		}
	#endregion

	#region Manipula ViewState!
		/// <summary>
		/// Recupera o ViewState!
		/// </summary>
		/// <param name="savedState">ViewStates de formulários anteriores onde foram congelados</param> 
		protected override void LoadViewState(object savedState) {
			base.LoadViewState(savedState);
			
			// The keys are read after base.LoadViewState has restored the ViewState bag; a missing
			// key leaves the constructor or SetDirectory value in place.
			object objDirBase = ViewState["DirBase"];
			if(objDirBase != null)
				sDirBase = (string)objDirBase;				
			
			object objSubDir = ViewState["SubDir"];
			if(objSubDir != null)
				sSubDir = (string)objSubDir;			
		}
		/// <summary>
		/// Congela os viewStates!
		/// </summary>
		protected override object SaveViewState() {
			// The fields are written into ViewState before base.SaveViewState runs, so they are
			// included in the state it returns.
			ViewState["DirBase"] = sDirBase;
			ViewState["SubDir"] = sSubDir;			
			
			return base.SaveViewState();
		}		
	#endregion
	
	#region Page Events!
		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
		}
		/// <summary>
		/// O método renderiza o componente!
		/// </summary>
		/// <param name="writer">Objeto de saída que representa o html que o controle está criando!</param>
		protected override void Render(HtmlTextWriter writer) {
			// With no HttpContext there is no request, so the children are rebuilt from the
			// current property values before rendering.
			if(HttpContext.Current == null) {
				this.ChildControlsCreated = false;
				this.EnsureChildControls();
			}
			
			base.Render(writer);
		}
	#endregion
	
	#region Manipula controles filhos!
		protected override void CreateChildControls() {
			
				Table tblMain		= new Table();
				TableRow tblrTR1	= new TableRow();
				TableRow tblrTR2	= new TableRow();
				TableCell tblcTD1	= new TableCell();
				TableCell tblcTD2	= new TableCell();
				TableCell tblcTD3	= new TableCell();
				
				// The width is copied only while the children are being created, so a later change
				// to Width does not resize an existing table.
				tblMain.Width		= this.objWidth;
				tblMain.CellSpacing = 0;
				tblMain.CellPadding	= 0;
				tblMain.BorderWidth = 0;
				
				tblMain.Rows.Add(tblrTR1);
				tblMain.Rows.Add(tblrTR2);
				
				tblrTR1.Cells.Add(tblcTD1);
				tblrTR1.Cells.Add(tblcTD2);
				
				tblrTR2.Cells.Add(tblcTD3);
				tblcTD3.ColumnSpan = 2;
				
				// The 99%/1% split lets the label cell take all the width the narrow button cell
				// does not need.
				tblcTD1.Width = new Unit("99%");
				tblcTD2.Width = new Unit("1%");
				
				tblcTD2.VerticalAlign = VerticalAlign.Top;
				tblcTD1.Wrap = true;
				// An empty class name selects an inline black 1px border instead.
				if(sDirCssClass != "")
					tblcTD1.CssClass = sDirCssClass;
				else
					tblcTD1.Attributes["style"] = @"border-color : black; border-width : 1px; border-style : solid;";
				
			//Cria os controles!
				this.txtDirectory		= new Label();
				this.btnOpen			= new HtmlInputButton();
				this.pnlDiv				= new System.Web.UI.WebControls.Panel();
				
			//Seta o ID!
				this.txtDirectory.ID	= @"txtDirectory";
				this.btnOpen.ID			= @"btnOpen";
				this.pnlDiv.ID			= @"pnlDiv";
				
				
				tblcTD1.Controls.Add(this.txtDirectory);
				tblcTD2.Controls.Add(this.btnOpen);
				tblcTD3.Controls.Add(this.pnlDiv);
				
				// The table enters the control tree here, before pnlDiv.ClientID is read below, so
				// that ID carries the naming-container prefix.
				this.Controls.Add(tblMain);
			
			//Form da Página!			
				btnOpen.Value = "6";
				btnOpen.Attributes["style"] = "font-family : Webdings;";
				if(this.sButtonCssClass != "")
					btnOpen.Attributes["class"] = sButtonCssClass;
			//... resto do codigo pertence aos eventos!	
				btnOpen.Attributes["onClick"] = pnlDiv.ClientID + @".style.visibility = ( " + pnlDiv.ClientID + @".style.visibility == 'visible' ) ? 'hidden' : 'visible'";
				
				// Unit.ToString gives the height with its unit, e.g. "300px", and the absolute
				// position makes the panel overlay the content below the control.
				string sStyle = @"position:absolute; width: 100%; height: " + this.objHeight.ToString() + @" ; overflow:auto; overflow-x:auto; overflow-y:auto;";
				// During a request the panel starts hidden until the button is clicked; outside a
				// request it renders visible.
				sStyle += HttpContext.Current != null ? "; visibility:hidden;" : "; visibility:visible;";
				
				// When a box class is given, the inline positioning style is still applied next to
				// it; otherwise a default white, black-bordered box is prepended.
				if(sSubDirBoxCssClass != "") {
					pnlDiv.CssClass = sSubDirBoxCssClass;	
					pnlDiv.Attributes["style"] = sStyle;					
				} else {
					pnlDiv.Attributes["style"] = @"background-color : white; border-color : black; border-width : 1px; border-style : solid;" + sStyle;
				}
					
				
			// Fills the panel for the current sDirBase and sSubDir once the layout exists.
			this.Refresh();
		}
		
		/*
		 * Redesenha os componentes existentes na árvore de diretórios
		 */
		private void Refresh() {
			this.EnsureChildControls();
			
			// The label shows only the subpath and never the base directory.
			this.txtDirectory.Text = sSubDir;
			
			// With a null or empty base the panel's existing content is left unchanged.
			if(sDirBase != null && sDirBase != @"") {
				Table tblDirectorys = new Table();
				Literal litErro = null;
				
				try {
					// The listed path is the plain concatenation, e.g. "c:\" + "\docs" gives
					// "c:\\docs".
					DirectoryInfo objDI = new DirectoryInfo( sDirBase + sSubDir );
					DirectoryInfo[] objDIFilhos = objDI.GetDirectories();		

					// A ".." row always comes first, so it gets row number 1 in AddDirRow's IDs.
					this.AddDirRow(tblDirectorys,@"..");
					
					foreach(DirectoryInfo objSDI in objDIFilhos)
						this.AddDirRow(tblDirectorys,objSDI.Name);
					
				} catch(Exception) {
					litErro = new Literal();
					litErro.Text = @"<font color=red>Diretório Inválido.</font>";
					this.AddDirRow(tblDirectorys,@"\");
				}
				
				// The old rows are removed before the new table is added, so the listings do not
				// pile up across refreshes.
				pnlDiv.Controls.Clear();
				
				if(litErro != null)
					pnlDiv.Controls.Add(litErro);
				
				pnlDiv.Controls.Add(tblDirectorys);
			}
		}
		
		
		/*
		 * Método auxiliar para Refresh de diretorios
		 */
		private void AddDirRow(Table tblDirectorys,string sSubDir) {
			// Each row holds a symbol-font link and a text link that both carry the same folder
			// name as CommandArgument and both call lbDirectory_Click.
			TableRow tblrRow			= new TableRow();
			TableCell tblcLeftCell		= new TableCell();
			TableCell tblcRightCell		= new TableCell();
			LinkButton lbImgFolder		= new LinkButton();
			LinkButton lbDiretory		= new LinkButton();
			
			
			tblrRow.VerticalAlign = VerticalAlign.Top;				
			tblDirectorys.Rows.Add(tblrRow);
			tblrRow.Cells.Add(tblcLeftCell);
			tblrRow.Cells.Add(tblcRightCell);
			
			lbImgFolder.Text = "0";
			lbImgFolder.Attributes["style"] = "font-family : Wingdings; text-decoration : none;";
			lbImgFolder.CommandArgument = sSubDir;
			
			lbDiretory.Text = sSubDir;
			lbDiretory.CommandArgument = sSubDir;
			if(this.sSubDirCssClass != "") {
				lbImgFolder.CssClass = sSubDirCssClass;
				lbDiretory.CssClass = sSubDirCssClass;
			}
			
			// The IDs come from the row count after this row was added (1, 2, 3…), so a listing
			// rebuilt in the same order on postback gives each button the same ID, and its click
			// event finds it.
			lbImgFolder.ID = "ibImage" + ( tblDirectorys.Rows.Count );
			lbDiretory.ID = "lbDirectory" + ( tblDirectorys.Rows.Count );

			lbDiretory.Click += new EventHandler(this.lbDirectory_Click);
			lbImgFolder.Click += new EventHandler(this.lbDirectory_Click);
			
			tblcLeftCell.Controls.Add(lbImgFolder);
			tblcRightCell.Controls.Add(lbDiretory);
		}
		//Muda o diretório!
		private void ChangeDir(string sDir) {
						
			string sCurrSubDir = this.sSubDir;
			
			switch(sDir) {
				case @"..":
					// Cuts at the last backslash: "\a\b" gives "\a", while "\a" cuts at index 0 to
					// "", which becomes "\".
					string sNewSubDir = sCurrSubDir.Substring(0,sCurrSubDir.LastIndexOf(@"\"));
					
					if(sNewSubDir.Equals(@""))
						sNewSubDir = @"\";
					
					sSubDir = sNewSubDir;
				break;
				// Only the error row in Refresh carries "\", which resets to the base directory.
				case @"\":
					sSubDir = @"\";
				break;
				default:
					// A folder name is appended with one separator: at the root "x" gives "\x",
					// and under "\a" it gives "\a\x".
					if(sCurrSubDir.Equals(@"\"))
						sSubDir = @"\" + sDir;
					else
						sSubDir = sCurrSubDir + @"\" + sDir;
				break;
			}
			
			this.Refresh();
		}
		
		/// <summary>
		/// Both link types of a row share this handler, so the sender is cast to LinkButton to read
		/// the folder it carries.
		/// </summary>
		private void lbDirectory_Click(object sender, System.EventArgs e) {
			this.ChangeDir(((LinkButton)sender).CommandArgument);
		}
		#endregion
}
}
