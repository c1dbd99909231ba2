/*
 * Template for image formatters. It holds the CSS classes and margin shared by every image, and
 * Format copies them onto an image control before calling the subclass's SetSourceAndLink, which
 * sets where the image loads from and links to. GetFormatedUrl gives a subclass's bare image URL
 * for a key.
 */
namespace AlvoVex.Apps.Web.GoldenNews {

	/// <summary>
	/// 	Classe base para facilitar o uso de INewsImageFormatter
	/// </summary>
	public abstract class NewsImageFormatterBase : INewsImageFormatter {
		#region Propriedades Privadas

			private string sImageCssClass = "";
			private string sImageLabelClass = "";
			/// <summary>
			/// When they are not set, both classes stay empty and the margin stays 0.
			/// </summary>
			private int iImageMargin = 0;
		#endregion
		
		#region Construtor

		protected NewsImageFormatterBase(){}
		
		#endregion

		#region Implementação da Interface INewsImageFormatter
            public string ImageCssClass
            {
                get
                {
                    return sImageCssClass;
                }
                set
                {
                    sImageCssClass = value;
                }
            }

            public string ImageLabelCssClass
            {
                get
                {
                    return sImageLabelClass;
                } 
                set
                {
                    sImageLabelClass = value;
                }
            }

            public int ImageMargin
            {
                get
                {
                    return iImageMargin;
                }
                set
                {
                    iImageMargin = value;
                }
            }

			public abstract string GetFormatedUrl( string imageKey );

            public void Format(AlvoVex.GoldenControls.Web.UI.Image objImageControl, long lNewsId, string sImageKey)
            {
                objImageControl.Margin = ImageMargin;
                objImageControl.TextClass = ImageLabelCssClass;
                objImageControl.CssClass = ImageCssClass;

                // Styling is applied first, so a subclass may still change it while it sets source
                // and link.
                SetSourceAndLink(sImageKey, lNewsId, objImageControl);
            }
		#endregion
		
		#region "Métodos abstratos"
			/// <summary>
			/// Receives the key and news id passed to Format, in a different order.
			/// </summary>
			protected abstract void SetSourceAndLink( string key , long iNewsId, AlvoVex.GoldenControls.Web.UI.Image objImageControl );
		#endregion

	}
}
