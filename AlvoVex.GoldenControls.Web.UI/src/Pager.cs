using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AlvoVex.GoldenControls.Web.UI { 
	/// <summary>
	/// Classe base do controle Pager
	/// </summary>
	[ToolboxData("<{0}:Pager runat=server></{0}:Pager>")]
	public class Pager : Control {
		private long lPages;
		private long lPageNumber;
		private long lPagesInterval;
		private string sNavCssClass;
		private string sNavCurrentCssClass;
		private string sScriptName;
		private string sPageParameterName;

		/// <summary>
		/// Total de paginas para exibir no paginador
		/// </summary>
		[Category("Behavior"),Browsable(true),Description("O número de páginas a ser exibidas")]
		public long Pages {
			get { return lPages;}
			set {lPages = value;}
		}//Pages

		/// <summary>
		/// Número da página atual
		/// </summary>
		[Category("Behavior"),Browsable(true),Description("O número da página atual")]
		public long PageNumber {
			get { return lPageNumber;}
			set {lPageNumber = value;}
		}//PageNumber

		/// <summary>
		/// Intervalo de paginas para exibir no paginador
		/// </summary>
		[Category("Behavior"),Browsable(true),Description("O intervalo de páginas para exibir no paginador")]
		public long PagesInterval {
			get { return lPagesInterval;}
			set {lPagesInterval = value;}
		}//PagesInterval

		/// <summary>
		/// Classe Css (folha de estilos) do texto do paginador
		/// </summary>
		[Category("Appearance"),Browsable(true),Description("A classe Css (folha de estilos) do texto do paginador")]
		public string NavCssClass  {
			get { return sNavCssClass;}
			set {sNavCssClass = value;}
		}//NavCssClass

		/// <summary>
		/// Classe Css (folha de estilos) da pagina atual do paginador
		/// </summary>
		[Category("Appearance"),Browsable(true),Description("A classe Css (folha de estilos) da página atual do paginador")]
		public string NavCurrentCssClass {
			get { return sNavCurrentCssClass;}
			set {sNavCurrentCssClass = value;}
		}//NavCurrentCssClass

		/// <summary>
		/// Url da página a ser chamada, quando se clica num número de página do Pager
		/// </summary>
		[Category("Behavior"),Browsable(true),Description("URL da página a ser chamada, quando se clica num número de página do Pager")]
		public string ScriptName {
			get { return sScriptName;}
			set {sScriptName = value;}
		}//ScriptName

		/// <summary>
		/// Nome do parâmetro que indica o número da página
		/// </summary>
		[Category("Behavior"),Browsable(true),Description("O nome do parâmetro que indica o número da página")]
		public string PageParameterName {
			get { return sPageParameterName;}
			set {sPageParameterName = value;}
		}//PageParameterName

		/// <summary>
		/// Renderiza o controle
		/// </summary>
		/// <param name="output">HtmlTextWriter de output do Asp.Net</param>	
		protected override void Render(HtmlTextWriter output) {
			output.Write(this.Render());
		}

		/// <summary>
		/// Gera uma String com o HTML do Pager
		/// </summary>		
		/// <returns>O item de paginação</returns>
		public string Render() {
			// PageNumber is zero-based and the displayed pages are one-based. Example: PageNumber
			// 0 is shown as page 1.
			long lCurrentPage = lPageNumber + 1;
			long lStart=0,lEnd=0;
			string sHTML = "";
			
            
			// With fewer than two pages nothing is drawn.
			if(lPages < 2) {
				return "";
			}


			// The window holds 2*PagesInterval+1 pages, centred on the current page when there is
			// room and pinned to the first or last page otherwise. Example: with 20 pages,
			// interval 2 and current page 10, pages 8 to 12 are shown.
			if(lCurrentPage > 1 + lPagesInterval && lCurrentPage < lPages - lPagesInterval) {
				lStart = lCurrentPage - lPagesInterval;
				lEnd   = lCurrentPage + lPagesInterval;
			} else {
				if(lCurrentPage <= 1 + lPagesInterval) {
					lStart = 1;
					lEnd   = 1 + 2 * lPagesInterval;
				} else {
					lStart = lPages - 2 * lPagesInterval;
					lEnd   = lPages;
				}
			}

			// REN: Ajusta o início e o limite do Pager caso ele esteja menor ou maior do que o número mínimo ou 
			//maximo de paginas do pager respectivamente
			if(lStart < 1) lStart = 1;
			// Clamping keeps the window in range when there are fewer pages than the window width.
			// Example: 3 pages with interval 2 gives pages 1 to 3.
			if(lEnd > lPages) lEnd = lPages;


			// When the window does not start at page 1, a link to the first page and an ellipsis
			// are added before it.
			if(lStart > 1) {
				// REN: Se o início for maior que o número mínimo de páginas então exibe pagina inicial + reticências
				sHTML = sHTML + BuildLink( 1 );
				sHTML = sHTML + "&nbsp;...&nbsp;";
			}

			// REN: Constroi o pager com o início ate o fim do pager
			for(long i = lStart;i <= lEnd;i++) {
				if(i != lCurrentPage) {
					sHTML = sHTML + "&nbsp;" + BuildLink(i) + "&nbsp;";
				} else {
					sHTML = sHTML + "&nbsp;<FONT class=\"" + sNavCurrentCssClass + "\">" +  i + "</FONT>&nbsp;";
				}
			}
			
			// Likewise, an ellipsis and the last page are appended when the window stops short of
			// the end.
			if(lEnd < lPages) {
				// REN: Se o final do pager for maior que o número máximo de páginas do pager
				// então exibe reticências + última pagina do pager
				sHTML = sHTML + "&nbsp;...&nbsp;" + BuildLink( lPages );
			}			

			return sHTML;
		}//Render
	
		private string BuildLink(long iPage) {
			// The parameter is added with "?" or "&" depending on whether ScriptName already has a
			// query string. The value is the zero-based index, so the link labelled 3 carries 2.
			// ScriptName must not be null.
			return "<A class=\"" + sNavCssClass + "\" HREF=\"" + 
					sScriptName + (sScriptName.IndexOf('?') < 0 ? "?" : "&") +
					PageParameterName + "=" + ((iPage - 1) + "\">" + iPage + "</A>");
		}

	}//Pager
}//Namespace AlvoVex.GoldenControls.Web.UI
