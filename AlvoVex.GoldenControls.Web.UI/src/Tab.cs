using System;
using System.ComponentModel;

namespace AlvoVex.GoldenControls.Web.UI { 
	/// <summary>
	///    Tab dentro de coleπ„o de tabs do controle Tabstrip
	/// </summary>
	[Serializable()]
	public class Tab {
		private string sText;
		private string sControl;
		private bool bVisible;

		/// <summary>
		/// Construtor da classe Tab
		/// </summary>
		public Tab() {
			sText = "";
			sControl = "";
			bVisible = true;
		}//constructor

		/// <summary>
		/// Titulo da aba da tab
		/// </summary>
		[NotifyParentProperty(true), DefaultValue("")]
		public string Text {
			get { return sText; }
			set { sText = value; }
		}//Text

		/// <summary>
		/// Nome do arquivo do controle referente a esta aba.
		/// </summary>
		[NotifyParentProperty(true), DefaultValue("")]
		public string Control {
			get { return sControl; }
			set { sControl = value; }
		}//Control

		/// <summary>
		/// Determina se a tab esta ou nao visivel
		/// </summary>
		[NotifyParentProperty(true), DefaultValue(true) ]
		public bool Visible {
			get { return bVisible; }
			set { bVisible = value; }
		}//Visible
	}//Tab
}//namespace AlvoVex.GoldenControls.Web.UI
