using System.Web.UI;
using System.Web.UI.WebControls;

namespace AlvoVex.GoldenControls.Web.UI { 
	/// <summary>
	/// Classe base do controle LevelPanel
	/// </summary>
	[ToolboxData("<{0}:LevelPanel runat=server></{0}:LevelPanel>")]
	public class LevelPanel : Panel {
		private string sSiteStructId;
		private int iLevel;

		/// <summary>
		/// Id do controle do site structure que determinar· a renderizaÁ„o do painel
		/// </summary>
		public string SiteStructId {
			get { return sSiteStructId; }
			set { sSiteStructId = value; }
		}

		/// <summary>
		/// N√≠vel do menu que determinar· a renderizaÁ„o do painel
		/// </summary>
		public int Level {
			get { return iLevel; }
			set { iLevel = value; }
		}

		/// <summary>
		/// Renderiza o painel e os controles contidos nele apenas se a seÁ„o atual
		/// da navegaÁ„o se encontra no nÌvel especificado na propriedade Level
		/// </summary>
		/// <param name="output">HtmlTextWriter de output do Asp.Net</param>
		protected override void  Render(HtmlTextWriter output) {
			// REN: Encontra o SiteStruct por id
			SiteStruct objSiteStruct = (SiteStruct) this.FindControl(sSiteStructId);

			// Panel content appears only when the site structure control is found, Level is
			// positive and the current address reaches that menu depth; otherwise the panel and
			// its children emit nothing.
			if ( objSiteStruct != null  &&  iLevel > 0 ) {
				// REN: Recupera o menu deste nÌvel onde o painel se encontra
				Menu objMenu = objSiteStruct.Menu(iLevel);

				// A null menu means the current address is shallower than Level, so the children
				// are suppressed.
				if( objMenu != null )
					RenderChildren(output);
			}//if
		}//Render
	}//LevelPanel
}//namespace AlvoVex.GoldenControls.Web.UI
