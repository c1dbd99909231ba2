/*
 * Image formatter that points images at a download handler URL given to the constructor, querying
 * by image key.
 */
namespace AlvoVex.Apps.Web.GoldenNews {

	/// <summary>	===
	/// 	Clase que implementa o formatador de imagem padrão que usa 
	/// 	o arquivo cs.download.ashx
	/// </summary>
	public class DefaultNewsImageFormatter : NewsImageFormatterBase {
		
		#region Propriedades Privadas

			private string imageDownloadUrl = "";
		
		#endregion
		
		#region Construtor

			public DefaultNewsImageFormatter(string imageDownloadUrl) {
				this.imageDownloadUrl = imageDownloadUrl;
			}
			
		#endregion
		#region Métodos Implementados da Classe Abstrata

			public override string GetFormatedUrl(string imageKey)
            {
                return imageDownloadUrl + "?imagekey=" + imageKey;
			}

            protected override void SetSourceAndLink(string sImageKey, long iNewsId, AlvoVex.GoldenControls.Web.UI.Image objImageControl)
            {

                // The shown image asks the handler for the control's size, while the link drops
                // width and height and opens in a new window. For example, base d.ashx, key A,
                // news 7 and a 120 by 80 control give
                // d.ashx?imagekey=A&newsid=7&width=120&height=80, with the link
                // d.ashx?imagekey=A&newsid=7.
                objImageControl.Source = imageDownloadUrl + "?imagekey=" + sImageKey + "&newsid=" + iNewsId + "&width=" + objImageControl.Width.Value + "&height=" + objImageControl.Height.Value;
                objImageControl.Link = imageDownloadUrl + "?imagekey=" + sImageKey + "&newsid=" + iNewsId;
                objImageControl.LinkTarget = "_blank";
            }

		
		#endregion

	}
}
