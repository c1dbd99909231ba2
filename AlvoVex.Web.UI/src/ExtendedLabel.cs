/*
 * Renders label text with optional HTML encoding and optional conversion of line breaks into <br/>
 * tags. The Text getter decodes whatever the base label holds, and FormattedText re-encodes it
 * only when EncodedHtml is on, so content is written encoded exactly once. Both flags live in
 * ViewState and so survive postbacks.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AlvoVex.Web.UI
{
	[DescriptionAttribute("Desenha um texto html codificado (HTML Encoded), com quebras de linha convertidas em <br/>")]
	public class ExtendedLabel : Label
	{
		private const string LINEFEED = "\n";
		private const string CARRIAGERETURN_LINEFEED = "\r\n";
		private const string BR_TAG = "<br/>";

		/// <summary>
		/// Writes the formatted string directly instead of the base label's content.
		/// </summary>
		protected override void RenderContents(HtmlTextWriter writer)
		{
			writer.Write(FormattedText());
		}

		private string FormattedText()
		{
			string strText = "";

			// With encoding on, the decoded Text is encoded again, so "a&lt;b" stored in the base
			// label is written as "a&lt;b". Without it, the stored text goes out raw.
			if (this.EncodedHtml)
			{
				strText = System.Web.HttpUtility.HtmlEncode(this.Text);
			}
			else
			{
				strText = base.Text;
			}
			
			// Line breaks are replaced after encoding, so the inserted <br/> tags stay markup.
			// CRLF is replaced before a lone LF so "a\r\nb" becomes "a<br/>b" rather than leaving
			// a stray CR.
			if (this.Multiline)
			{
				return strText.Replace(CARRIAGERETURN_LINEFEED, BR_TAG).Replace(LINEFEED, BR_TAG); 
			}
			else
			{
				return strText;
			}
		}

		#region Sobreescrita de Propriedades
		[CategoryAttribute("ExtendedLabel")]
		[DescriptionAttribute("Retorna/Define o texto a ser exibido."), 
        System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.EncodedInnerDefaultProperty),
        EditorAttribute(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public override string Text
		{
			get
			{
				return (System.Web.HttpUtility.HtmlDecode(base.Text));
			}

			set
			{ 
				base.Text = value;
			}
		}
		#endregion

		[CategoryAttribute("ExtendedLabel")]
		[DescriptionAttribute("Retorna/Define se as quebras de linha do texto devem ser convertidas em <br/>")]
		public bool Multiline
		{
			get
			{
				if (ViewState["MULTILINE"] == null)
				{
					return false;
				}
				else
				{
					return ((bool)ViewState["MULTILINE"]);
				}
			}
			set
			{ 
				ViewState["MULTILINE"] = value;
			}
		}

		[DefaultValue(true)]
		[CategoryAttribute("ExtendedLabel")]
		[DescriptionAttribute("Retorna/Define se o texto setado deve receber Encoding Html")]
		public bool EncodedHtml
		{
			get
			{
				// The first read with no stored value writes the default true into ViewState.
				if (ViewState["ENCODEDHTML"] == null)
					ViewState["ENCODEDHTML"] = true;

				return ((bool)ViewState["ENCODEDHTML"]);
			}
			set
			{ 
				ViewState["ENCODEDHTML"] = value;
			}
		}


	}
}
