/*
 * Image formatter for e-mail: images point at cid:key inline parts, the link goes nowhere, and
 * neither the news id nor the size enters the URL.
 */
namespace AlvoVex.Apps.Web.GoldenNews {
	public class EmailNewsImageFormatter : NewsImageFormatterBase {

		#region "Construtor"			
			public EmailNewsImageFormatter() {
			
			}				
		#endregion
	
		#region "Métodos da classe base abstrata"
			public override string GetFormatedUrl(string imageKey) { 
				return "cid:" + imageKey;
			}

			protected override void SetSourceAndLink(string key, long newsId, AlvoVex.GoldenControls.Web.UI.Image imageControl) {
				imageControl.Source = this.GetFormatedUrl(key);
				imageControl.Link = "#";
			}
		#endregion
		
	}
}
