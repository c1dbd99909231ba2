using System;
using System.Web.UI;
using System.Xml;

namespace AlvoVex.GoldenControls.Web.UI { 
	/// <summary>
	/// Classe base do controle SiteStruct
	/// </summary>
	[ToolboxData("<{0}:SiteStruct runat=server></{0}:SiteStruct>")]
	public class SiteStruct : System.Web.UI.WebControls.WebControl {
		private int iFirstLevel;
		private Menu objMenu;
		private string sConfigFile;

		public SiteStruct() {
			iFirstLevel = 0;
			objMenu = null;
			sConfigFile = "";
		}

		/// <summary>
		/// Arquivo de configuraÁ„o XML com a estrutura do site;
		/// </summary>
		public string ConfigFile {
			get { return sConfigFile; }
			set { sConfigFile = value; }
		}

		/// <summary>
		/// Nivel inicial do menu no arquivo XML em questao.
		/// </summary>
		public int FirstLevel {
			get { return iFirstLevel; }
			set { iFirstLevel = value; }
		}

		protected override void  OnLoad( EventArgs e) {
			base.OnLoad(e);

			XmlDocument objXmlDoc;
			Array aLevels;
			char[] delimiter = new char[] {'/'};
			string sApp;

			objXmlDoc = new XmlDocument();

			sApp = Context.Request.ServerVariables["SCRIPT_NAME"].ToString();

			// The site map is reloaded on every request, and the path is resolved against the
			// application through MapPath.
			objXmlDoc.Load(Context.Server.MapPath(sConfigFile));
			sApp = sApp.ToLower();
			// The script path is lowercased and its leading slash dropped before splitting.
			// Example: "/Prod/Item.aspx" gives the segments prod and item.aspx. Page attributes
			// are compared as-is with these lowercased segments.
			sApp = sApp.Substring(1, sApp.Length-1);
			aLevels = sApp.Split(delimiter);
			// FirstLevel picks which address segment matches the root menu's items.
			objMenu = new Menu(objXmlDoc.DocumentElement, aLevels, iFirstLevel);
        }//OnLoad
		
		/// <summary>
		/// Level 1 is the root menu. Each further level follows the selected item's submenu. Null
		/// is returned when the path ends sooner or the level is not positive.
		/// </summary>
		public Menu Menu(int iLevel) {
			if (iLevel > 0) {
				Menu level = objMenu;
				for (;iLevel > 1; iLevel--) { 
					if (level != null) {
						if ( level.SelectedItem != null )
							level = level.SelectedItem.Menu;
						else
							level = null;
					}//if
				}//for
				return level;
			}//if
			else {
				return null;
			}//else
		}//Menu

		/// <summary>
		/// Counts the menus along the selected path, including a final menu that has no selected
		/// item.
		/// </summary>
		public int Depth {
			get {
				int depth = 0;
				Menu level = objMenu;
				while (level != null) {
					depth ++;
					if ( level.SelectedItem != null)
						level = level.SelectedItem.Menu;
					else
						level = null;
				}
				return depth;
			}//get
		}//Depth

		/// <summary>
		/// Retorna a concatenaÁ„o dos titulos de navegaÁ„o dos menus selecionados
		/// </summary>
		public string Title {
			get {
				string sTitle = "";
				Menu level = objMenu;

				while (level != null) {
					if ( level.SelectedItem != null) {
						if (sTitle == "")
							sTitle = level.SelectedItem.Title;
						else
							sTitle += "  ::  " + level.SelectedItem.Title;

						level = level.SelectedItem.Menu;
					}
					else
						level = null;
				}

				return sTitle;
			}//get
		}//Title
	}//SiteStruct
}//namespace AlvoVex.GoldenControls.Web.UI
