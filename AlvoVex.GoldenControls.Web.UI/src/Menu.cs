using System;
using System.Collections;
using System.Xml;

namespace AlvoVex.GoldenControls.Web.UI {
	/// <summary>
	/// Item de menu
	/// </summary>
	public class Menu : ArrayList {
		private MenuItem objSelectedMenuItem;

		/// <summary>
		/// Retorna a opÁ„o da navegaÁ„o selecionada no titulo deste menu
		/// </summary>
		public MenuItem SelectedItem {
			get { return objSelectedMenuItem; }
		}

		/// <summary>
		/// Construtor da classe
		/// </summary>
		/// <param name="objLevelRoot">NÛ rais deste nÌvel do xml</param>
		/// <param name="aLevels">Vetor com os menus</param>
		/// <param name="iLevelIndex">Indice deste menu no vetor de menus</param>
		public Menu(XmlElement objLevelRoot, Array aLevels, int iLevelIndex) {
			MenuItem objMenuItem;

			// The loop casts every child node to XmlElement, so comments or text nodes under a
			// level element would make it throw.
			foreach ( XmlElement childItem in objLevelRoot.ChildNodes ) {
				objMenuItem = new MenuItem(childItem, aLevels, iLevelIndex);

				// An item is selected when its page attribute equals the address segment at this
				// level's index. If several items match, the last one wins. A missing page
				// attribute throws.
				if ( childItem.Attributes.GetNamedItem("page").Value == aLevels.GetValue(iLevelIndex).ToString() )
					objSelectedMenuItem = objMenuItem;

				Add(objMenuItem);
			}//foreach
		}//constructor
	}//Menu
}//NameSpace AlvoVex.GoldenControls.Web.UI
