/*
 * Design-time collection editor that creates Tab objects for new entries, by overriding the item
 * type the base CollectionEditor makes.
 */
using System;
using System.ComponentModel.Design;
using System.Web.UI.WebControls;

namespace AlvoVex.GoldenControls.Web.UI { 
	public class TabCollectionEditor : CollectionEditor {
		/// <summary>
		/// The collection's type is passed to the base editor unchanged.
		/// </summary>
		public TabCollectionEditor(Type type) : base(type) {
		}//constructor

		protected override Type CreateCollectionItemType() {
			return typeof(Tab);
		}//CreateCollectionItemType
	}//TabCollectionEditor
}//namespace AlvoVex.GoldenControls.Web.UI
