/*
 * Label that shows one of three configurable names for a string value: empty, true-like or
 * false-like.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace AlvoVex.Web.UI {
	[ToolboxData("<{0}:ThreeStateLabel runat=server></{0}:ThreeStateLabel>")]
	[DefaultProperty("Date"), ValidationProperty("FromText")]
	[Designer(typeof(AlvoVex.Web.UI.Design.CompositeControlDesigner))]
	public class ThreeStateLabel : Label {

		string trueName = "Sim", falseName = "Não", nullName = ""; 			// Nomes

		private string value;													// Valor Atual

		public string TrueName {
			get { return trueName; }
			set { trueName = value; }
		}

		public string FalseName {
			get { return falseName; }
			set { falseName = value; }
		}

		public string NullName {
			get { return nullName; }
			set { nullName = value; }
		}

		/// <summary>
		/// Maps "" to NullName, "1" or "true" (any case) to TrueName, and "0" or "false" to
		/// FalseName; any other text throws before anything is stored, so Value and Text stay as
		/// they were. Text is set only here, so a name changed later does not update a label that
		/// already has a value.
		/// </summary>
		public string Value {
			get { return value; }
			set {
				if (value == "") {
					Text = NullName;
				}
				else if (value == "1" || value.ToLower() == "true") {
					Text = TrueName;
				}
				else if (value == "0" || value.ToLower() == "false") {
					Text = FalseName;
				}
				else {
					throw new ArgumentException("Argumento desconhecido: " + value);
				}
				this.value = value;
			}
		}

	}

}
