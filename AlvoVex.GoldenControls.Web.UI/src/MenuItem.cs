using System;
using System.Xml;

namespace AlvoVex.GoldenControls.Web.UI {
	/// <summary>
	/// Itens do menu. Page + Title
	/// </summary>
	public class MenuItem {
		private Menu objMenu;
		private string sTitle;
		private string sPage;

		/// <summary>
		/// Retorna o item de menu filho deste item de menu
		/// </summary>
		public Menu Menu {
			get { return objMenu; }
		}

		/// <summary>
		/// Retorna o titulo da navegaÁ„o do item do menu atual
		/// </summary>
		public string Title {
			get { return sTitle; }
		}

		/// <summary>
		/// Retorna a pagina ligada a esta opÁ„o de navegaÁ„o
		/// </summary>
		public string Page {
			get { return sPage; }
		}

		/// <summary>
		/// Construtor da classe
		/// </summary>
		public MenuItem( XmlElement objItem, Array aLevels, int iLevelIndex ) {
			sPage = objItem.Attributes.GetNamedItem("page").Value;
			// Page values starting with "mailto:" are kept as written. Any other page gets a
			// prefix made of the address segments above this level. Example: at index 2 with
			// segments a, b the page x becomes "/a/b/x".
			if (sPage.Length < 7 || sPage.Substring(0,7) != "mailto:") {
				string tmpPage = "";

				for (int i=0; i<iLevelIndex; i++)
					tmpPage += "/" + aLevels.GetValue(i).ToString();

				sPage = tmpPage + "/" + sPage;
			}

			sTitle = objItem.Attributes.GetNamedItem("text").Value;

			// A submenu is built only for the item on the current path, and only when the address
			// has a segment at the next index. This keeps the tree limited to the selected branch.
			if ( objItem.Attributes.GetNamedItem("page").Value == aLevels.GetValue(iLevelIndex).ToString()
				&& aLevels.GetUpperBound(0) >= iLevelIndex + 1 )
				objMenu = new Menu(objItem, aLevels, iLevelIndex + 1);
		}//constructor
	}//MenuItem
}//Namespace AlvoVex.GoldenControls.Web.UI
