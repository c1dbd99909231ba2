/*
 * Shows a folder on the server and lets the user move through its subfolders with postbacks. The
 * folder shown is the base directory plus a subdirectory path starting with a backslash, and both
 * are kept in view state between requests. CreateChildControls builds a label with the current
 * path, a button that shows or hides a floating panel on the client, and the panel itself. Refresh
 * fills the panel with a ".." link followed by one link per subfolder. Clicking a link calls
 * ChangeDir, which edits the path and calls Refresh again.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace AlvoVex.Web.UI
{
    /// <summary>
    /// Controle que exibe diretório do servidor.
    /// </summary>
    [
        ToolboxData("<{0}:DirectoryBrowser runat=server></{0}:DirectoryBrowser>")
    ]
    public class DirectoryBrowser : System.Web.UI.Control,INamingContainer
    {
        protected HtmlInputButton btnOpen;
        protected Label txtDirectory;
        protected Panel pnlDiv;

        /// <summary>
        /// Current path relative to sDirBase. It always starts with a backslash, and "\\" means the
        /// base directory itself.
        /// </summary>
        private string sSubDir;
        private string sDirBase;
        private string sDirCssClass;
        private string sSubDirCssClass;
        private string sButtonCssClass;
        private string sSubDirBoxCssClass;
        /// <summary>
        /// Width and height are plain fields, not view state, so they return to their constructor
        /// values on each request unless markup sets them again.
        /// </summary>
        private Unit objWidth;
        private Unit objHeight;

        /// <summary>
        /// Tamanho do controle.
        /// </summary>
        [NotifyParentProperty(true)]
        public Unit Width
        {
            get  { return objWidth; }
            set  { objWidth = value; }
        }

		[NotifyParentProperty(true)]
		public Unit Height
		{
			get  { return objHeight; }
			set  { objHeight = value; }
		}

		[Category("Styles")]
		[NotifyParentProperty(true)]
		public string DirCssClass
		{
			get { return this.sDirCssClass; }
			set { this.sDirCssClass = value; }
		}

		[Category("Styles")]
		[NotifyParentProperty(true)]
		public string SubDirCssClass
		{
			get { return this.sSubDirCssClass; }
			set { this.sSubDirCssClass = value; }
		}

		[Category("Styles")]
		[NotifyParentProperty(true)]
		public string SubDirBoxCssClass
		{
			get { return this.sSubDirBoxCssClass; }
			set { this.sSubDirBoxCssClass = value; }
		}

		[Category("Styles")]
		[NotifyParentProperty(true)]
		public string ButtonCssClass
		{
			get { return this.sButtonCssClass; }
			set { this.sButtonCssClass = value; }
		}

		/// <summary>
		/// Read-only; SetDirectory and the folder links are the only ways to change it.
		/// </summary>
		[Browsable(false)]
		[NotifyParentProperty(true)]
		public string SubDir
		{
			get { return this.sSubDir; }
        }

        /// <summary>
        /// Sets both parts of the path and rebuilds the listing. A missing leading backslash is
        /// added, so "a" becomes "\\a". sSubDir must not be null, since StartsWith is called on it.
        /// </summary>
        public void SetDirectory(string sDirBase, string sSubDir)
        {
            this.sDirBase = sDirBase;
            if (sSubDir.StartsWith("\\"))
                this.sSubDir = sSubDir;
            else
                this.sSubDir = "\\" + sSubDir;

            this.Refresh();
        }

        /// <summary>
        /// Construtor da classe.
        /// </summary>
        public DirectoryBrowser()
        {
            sDirBase	     = "c:\\";
            sSubDir			 = "\\";
            sDirCssClass     = "";
            sSubDirCssClass  = "";
            sButtonCssClass  = "";
            sSubDirBoxCssClass = "";
            // The integer assignments convert to pixel units: 120px wide and 300px high.
            objWidth		 = 120;
            objHeight		 = 300;
        }

        /// <summary>
        /// Carrega informações do controle.
        /// </summary>
		protected override void LoadViewState(object savedState)
		{
			base.LoadViewState (savedState);
			Object o = ViewState["DirBase"];
			if (o != null)
			{
				this.sDirBase = (string)o;
			}
			o = ViewState["SubDir"];
			if (o != null)
			{
				this.sSubDir= (string)o;
			}
		}
        
        /// <summary>
        /// Salva informações do ViewState.
        /// </summary>
        protected override object SaveViewState()
        {
            // The fields are copied into ViewState before the base call serializes it; otherwise
            // the path changes made during this request would not reach the next one.
            this.ViewState["DirBase"]  = this.sDirBase;
            this.ViewState["SubDir"]  = this.sSubDir;

            return base.SaveViewState();
        }

        /// <summary>
        /// Carrega o controle.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad (e);
        }

        /// <summary>
        /// Renderiza o controle.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            // With no HTTP request there are no postbacks to keep children in step, so they are
            // discarded and rebuilt to reflect the current property values before rendering.
            if (HttpContext.Current == null)
            {
                ChildControlsCreated = false;
                EnsureChildControls();
            }

            base.Render(writer);
        }
        
        /// <summary>
        /// Insere os controles.
        /// </summary>
        protected override void CreateChildControls()
        {
            Table tblMain         = new Table();
            TableRow rowTop       = new TableRow();
            TableRow rowDirectory = new TableRow();
			TableCell cellDir     = new TableCell();
			TableCell cellBtn     = new TableCell();
			TableCell cellSubDir  = new TableCell();

			tblMain.Width        = objWidth;
			tblMain.CellSpacing  = 0;
			tblMain.CellPadding  = 0;
			tblMain.BorderWidth  = 0;

            tblMain.Rows.Add(rowTop);
            tblMain.Rows.Add(rowDirectory);

            rowTop.Cells.Add(cellDir);
            rowTop.Cells.Add(cellBtn);

            rowDirectory.Cells.Add(cellSubDir);
            cellSubDir.ColumnSpan = 2;

            cellDir.Width  = new Unit("99%");
            cellBtn.Width  = new Unit("1%");

            cellBtn.VerticalAlign      = VerticalAlign.Top;
			cellDir.Wrap = true;
            
            // With no CSS class set, a black one-pixel border is written inline instead.
            if (this.sDirCssClass != "")
                cellDir.CssClass = this.sDirCssClass;
            else
                cellDir.Attributes["style"] = "border-color : black; border-width : 1px; border-style : solid;"; 

            this.txtDirectory = new Label();
            this.btnOpen      = new HtmlInputButton();
            this.pnlDiv       = new Panel();

            // Fixed IDs give the three children stable client IDs inside this naming container.
            txtDirectory.ID   = "txtDirectory";
            btnOpen.ID        = "btnOpen";
            pnlDiv.ID         = "pnlDiv";
            
            cellDir.Controls.Add(txtDirectory);
            cellBtn.Controls.Add(btnOpen);
            cellSubDir.Controls.Add(pnlDiv);
            
            // The table joins the control tree here, before pnlDiv.ClientID is read below, so the
            // ID includes the container prefix.
            Controls.Add(tblMain);

            btnOpen.Value                       = "6";
            btnOpen.Attributes["style"]         = "font-family : Webdings;";

            if (this.sButtonCssClass != "")
                btnOpen.Attributes["class"] = this.sButtonCssClass;

            // Client-side toggle: it looks up the panel by its client ID and swaps its visibility
            // between visible and hidden, without a postback.
            btnOpen.Attributes["onClick"]       = pnlDiv.ClientID + ".style.visibility = ( " + pnlDiv.ClientID + ".style.visibility == 'visible' ) ? 'hidden' : 'visible'"; 

            // Unit.ToString gives the height with its unit, for example "300px".
            string sDivStyle = "position:absolute; width: 100%; height: " + this.objHeight.ToString() + " ; overflow:auto; overflow-x:auto; overflow-y:auto;";
            // During a request the panel starts hidden until the button is clicked. Without a
            // request it is rendered visible so the list can be seen.
            if ( HttpContext.Current != null )
                sDivStyle += "; visibility:hidden;";
            else
                sDivStyle += "; visibility:visible;";

            if (this.sSubDirBoxCssClass != "")
            {
                pnlDiv.CssClass = this.sSubDirBoxCssClass;
                // A CSS class replaces only the default white background and border; the
                // positioning, size and visibility style is still written inline.
                pnlDiv.Attributes["style"] = sDivStyle;
            }
            else
                pnlDiv.Attributes["style"] = "background-color : white; border-color : black; border-width : 1px; border-style : solid;" + sDivStyle;

            this.Refresh();
        }

        /// <summary>
        /// Atualiza o objeto.
        /// </summary>
        private void Refresh()
        {
            this.EnsureChildControls();

            txtDirectory.Text = this.sSubDir;

            if ( sDirBase != null && sDirBase != "" )
            {
                Table tblDirectorys                = new Table();
                Literal litError                   = null;

                try
                {
                    DirectoryInfo diPath              = new DirectoryInfo( this.sDirBase + this.sSubDir );

                    DirectoryInfo[] RootFolders       = diPath.GetDirectories();

                    // ".." is listed first in every successful listing, even at the base
                    // directory, where ChangeDir leaves the path unchanged.
                    this.AddDirRow( tblDirectorys, "..");
                    foreach (DirectoryInfo RootFolder in RootFolders)
                        this.AddDirRow(tblDirectorys, RootFolder.Name);
                }
                catch ( Exception )
                {
                    // Any failure to read the folder shows a red error message and a single "\\"
                    // link that returns to the base directory.
                    litError  				           = new Literal();
                    litError.Text                      = "<font color=red>Diretório Inválido." + "</font>";
                    this.AddDirRow( tblDirectorys, "\\");
                }
                
                // The panel is emptied before the new table is added, so old and new listings are
                // never shown together.
                this.pnlDiv.Controls.Clear();
                if (litError != null)
                    this.pnlDiv.Controls.Add(litError);
                this.pnlDiv.Controls.Add(tblDirectorys);
            }
		}

        /// <summary>
        /// Adiciona os subdiretórios ao controle.
        /// </summary>
        private void AddDirRow(Table tblDirectorys, string sSubDir)
        {
            TableCell cellIb         = new TableCell();
            TableCell cellLink       = new TableCell();
            TableRow newRow          = new TableRow();

            LinkButton ibImage       = new LinkButton();
			LinkButton lbDirectory   = new LinkButton();

            newRow.VerticalAlign     = VerticalAlign.Top;
            tblDirectorys.Rows.Add( newRow );
            newRow.Cells.Add( cellIb );
            newRow.Cells.Add( cellLink );

            ibImage.Text                            = "0";
            ibImage.Attributes["style"]             = "font-family : Wingdings; text-decoration : none;";

            ibImage.CommandArgument  = sSubDir;
            lbDirectory.Text         = sSubDir;
            lbDirectory.CommandArgument  = sSubDir;

            if (this.sSubDirCssClass != "")
            {
                ibImage.CssClass = this.sSubDirCssClass;
                lbDirectory.CssClass = this.sSubDirCssClass;
            }


            // IDs are based on the row count after this row is added, so the first row gets
            // ibImage1 and lbDirectory1. Rows rebuilt in the same order therefore get the same
            // IDs.
            ibImage.ID               = "ibImage" + tblDirectorys.Rows.Count;
            lbDirectory.ID           = "lbDirectory" + tblDirectorys.Rows.Count;            


            lbDirectory.Click         += new System.EventHandler(this.lbDirectory_Click);
            ibImage.Click         += new System.EventHandler(this.lbDirectory_Click);
            

            cellIb.Controls.Add( ibImage );
            cellLink.Controls.Add( lbDirectory );
        }

        /// <summary>
        /// Altera o subdiretório a ser exibido.
        /// </summary>
        private void ChangeDir(string sDir)
        {
            string sSubDir                  = this.sSubDir;
            switch(sDir)
            {
                case "..":
                    string sNewDir          = sSubDir.Substring( 0, sSubDir.LastIndexOf("\\"));
                    // At the base directory LastIndexOf returns 0 and Substring yields "", which
                    // is turned back into "\\" so the path never becomes empty.
                    if (sNewDir.Equals(""))
                        sNewDir             = "\\";
                    this.sSubDir  = sNewDir;
                    break;
                case "\\":
                    this.sSubDir  = "\\";
                    break;
                default:
                    if (sSubDir.Equals("\\"))
                        this.sSubDir = "\\" + sDir;
                    else
                        this.sSubDir = sSubDir + "\\" + sDir;
                    break;
            }

            this.Refresh();
        }

 		/// <summary>
 		/// Both link buttons in a row share this handler; the folder name comes from the sender's
 		/// CommandArgument, not from its visible text.
 		/// </summary>
 		private void lbDirectory_Click(object sender, System.EventArgs e)
		{
			LinkButton sendObj       = (LinkButton)sender;

			ChangeDir( sendObj.CommandArgument );
        }
	}
}
