/*
 * Renders an image with a caption below it as a two-row HTML table. The table is built as a string
 * from the source, text, link, border, margin and alignment properties. The public Render()
 * returns the markup and the overridden Render writes it to the page. The image source and the
 * link are attribute-encoded and the caption is HTML-encoded; the class names, the link target and
 * the alignment are inserted as given.
 */
using System;
using System.ComponentModel;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;



namespace AlvoVex.GoldenControls.Web.UI {
 [DefaultProperty("Text")]
 [ToolboxData("<{0}:Image runat=server></{0}:Image>")]
 public class Image: WebControl {
		#region Declaração das variáveis globais!
			private string sSource;
			private string sText;
			private string sLink;
			private string sTextClass;
			private int iBorder;
			private string sAlign;
			private string sLinkTarget;
			private int iMargin;
		#endregion
		
		#region Construtor!
			public Image() {
				this.sSource	= "";
				this.sText		= "";
				this.sLink		= "";
				
				this.sTextClass = "";
				
				iBorder = 0;
				iMargin = 0;				
				
				// The default alignment is "right", which sends the table to the right with the
				// margin on its left side.
				this.sAlign		= "right";   //Right, left, top, bottom, middle
			}
		#endregion
		
		#region Propriedades Públicas!
			[Category("Appearance")]
			[DefaultValue("")]
			[Bindable(true)]
			public string Source {
				get {
					return sSource;
				}
				set {
					this.sSource = value;
				}
			}
			
			[Category("Appearance")]
			[DefaultValue("")]
			[Bindable(true)]
			public string Text {
				get {
					return this.sText;
				}
				set {
					this.sText = value;
				}
			}
			
			[Category("Appearance")]
			[DefaultValue("")]
			[Bindable(true)]
			public string Link {
				get {
					return this.sLink;
				}
				set {
					this.sLink = value;
				}
			}
			
			[Category("Appearance")]
			[DefaultValue("")]
			[Bindable(true)]
			public string TextClass {
				get {
					return this.sTextClass;
				}
				set {
					this.sTextClass = value;
				}
			}
			
			[Category("Appearance")]
			[DefaultValue("")]
			[Bindable(true)]
			public int Border {
				get {
					return this.iBorder;
				}
				set {
					this.iBorder = value;
				}
			}
			
			[Category("Appearance")]
			[DefaultValue("")]
			[Bindable(true)]
			public int Margin {
				get {
					return iMargin;
				}
				set {
					iMargin = value;
				}
			}
			
			[Category("Appearance")]
			[DefaultValue("")]
			[Bindable(true)]
			public string Align {
				get {
					return this.sAlign;
				}
				set {
					this.sAlign = value;
				}
			}
		#endregion
		
		#region Método principal Render()
		public string Render() {
			// The top and bottom margins are always set, and the side facing the text is added by
			// alignment; e.g. margin 5 with "right" gives "margin-top:
			// 5px;margin-bottom:5px;margin-left:5px;". Any other alignment gets no side margin.
			string sMarginStyle = @"margin-top: " + this.iMargin + @"px;margin-bottom:" + iMargin + @"px;";
			switch(sAlign.ToLower()) {
				case "right":
					sMarginStyle = sMarginStyle + @"margin-left:" + iMargin + @"px;";
				break;
				case "left":
					sMarginStyle = sMarginStyle + @"margin-right:" + iMargin + @"px;";
				break;
			}

			// The control's CssClass styles the image cell, and the alignment is written
			// lowercased into the table's align attribute.
			string sTemplate = @"<table border=""0"" style=""" + sMarginStyle + @""" cellpadding=""0"" cellspacing=""0"" align=""" + this.sAlign.ToLower() + @"""><tr><td class=""" + this.CssClass + @""">";
			// The image and the caption are each wrapped in the same link markup from HtmlLink.
			sTemplate = sTemplate + this.HtmlLink() + @"<img " + this.SetWidthAndHeight() + @" src=""" + FormatXml(this.sSource) + @""" border=""" + iBorder + @""" /></a></td></tr>";
			// The caption is HTML-encoded, so markup in Text shows as literal text.
			sTemplate = sTemplate + @"<tr><td class=""" + sTextClass + @""">" + this.HtmlLink() + HttpUtility.HtmlEncode(sText) + @"</a></td></tr></table>";
			return sTemplate;
		}
		/// <summary>
		/// Define a altura e largura no objeto dependendo do mais longo!
		/// </summary>
		/// <returns>Template de saida para a imagem, com a Largura e altura setada!</returns>
		private string SetWidthAndHeight() {
			// Only the larger dimension is written, so the browser scales the other one: Width 200
			// and Height 100 give width="200", while equal values give both. An empty Unit has
			// Value 0, so setting only Width writes only width.
			string sTemplateOutput = @"";
			
			if(Width != Unit.Empty)
				if(Width.Value >= Height.Value)
					sTemplateOutput = sTemplateOutput + @"width=""" + Width.Value + @""" ";
			
			if(Height != Unit.Empty)
				if(Height.Value >= Width.Value)
					sTemplateOutput = sTemplateOutput + @"height=""" + Height.Value + @""" ";
			
			return sTemplateOutput;
		}
		/*
		 * Cria o link
		 */
		private string HtmlLink() {
			string sHtmlLink = @"";
			// With no link this returns an empty string.
			if(this.sLink != "") {
				sHtmlLink = sHtmlLink + @"<a href=""" + FormatXml(this.sLink) + @"""";
				if(this.sLinkTarget != "")
					sHtmlLink = sHtmlLink + @" target=""" + this.sLinkTarget + @"""";
				
				if(sTextClass != "")
					sHtmlLink = sHtmlLink + @" class=""" + sTextClass + @"""";
				
				sHtmlLink = sHtmlLink + @">";
			}
			return sHtmlLink;
		}
		/// <summary>
		/// Formata o texto para o formato Xml, e evitar erros!
		/// </summary>
		/// <param name="sTextToFormat">Texto a ser formatado!</param>
		/// <returns>String com as Entities formatadas no padrão Xml!</returns>
		private string FormatXml(string sTextToFormat) {
			// "&", "<" and quotes are escaped, so URLs with query strings stay valid inside the attribute.
			return HttpUtility.HtmlAttributeEncode(sTextToFormat);
		}
		#endregion
		
		/// <summary>
		/// The page output is the string built by the public Render().
		/// </summary>
		protected override void Render(HtmlTextWriter output) {
			output.Write(this.Render());
		}

		/// <summary>
		/// Write-only, and read only by HtmlLink for the anchor's target attribute.
		/// </summary>
		public string LinkTarget {
			set {
				this.sLinkTarget = value;
			}
		}
 }
}
