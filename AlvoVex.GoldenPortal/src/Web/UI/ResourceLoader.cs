using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Golden;
using Resources = AlvoVex.Common.ResourceRetriever;

namespace AlvoVex.GoldenPortal.Web.UI {
	public class ResourceLoader {

		public System.Reflection.Assembly assembly;
		public string sFirstColor;
		public string sLastColor;

		
		/// <summary>
		/// Configura e inicializa a classe ResourceLoader
		/// </summary>
		/// <param name="assembly">Assembly</param>
	    public ResourceLoader(System.Reflection.Assembly assembly, string sFirstColor, string sLastColor) {
			if ((sFirstColor==null)||(sFirstColor=="")) {
				throw new ArgumentException("O parâmetro \"sFirstColor\" é obrigatório.");
			}
			if ((sLastColor==null)||(sLastColor=="")) {
				throw new ArgumentException("O parâmetro \"sLastColor\" é obrigatório.");
			}
			this.assembly = assembly;
			this.sFirstColor = sFirstColor;
			this.sLastColor = sLastColor;
		}
		
		/// <summary>
		/// Recupera o Stylesheet solicitado e configura suas variáveis de cor
		/// </summary>
		/// <param name="resourceId">Nome do Stylesheet. Ex: GoldenPortal.css</param>
		/// <returns>Stylesheet configurado</returns>
        public string RetrieveStylesheetResource(string resourceId) {
			Golden.Pallete objPallete = null;

			try {
				string resourceContent = Resources.GetTextResource(this.assembly, resourceId);
			
			   objPallete = new PalleteClass ();
		   	   int nItemPerColor = 16;
           	   string sResult = objPallete.Build(ref nItemPerColor, sFirstColor, sLastColor);
		       string[] sResultArray = sResult.Split(';');
			
			// mapeando as cores da paleta
			for (int i = sResultArray.GetLowerBound(0); i <= sResultArray.GetUpperBound(0); i++) {
				string sColor = sResultArray[i];

				resourceContent = resourceContent.Replace("<!color"+i+"!>", "#" + sColor);
			}
			
			return resourceContent;
	        } finally {
			   if (objPallete!=null) Marshal.ReleaseComObject(objPallete);
			}
		}
		
		/// <summary>
		/// Recupera um recurso (GIF) e configura suas variáveis de cor
		/// </summary>
		/// <param name="resourceId">Nome do Recurso que será buscado</param>
		/// <returns>Recurso (GIF) configurado</returns>
		public byte[] RetrieveGifResource(string resourceId) {
			Golden.Gif objGif=null;

			try {
   			   byte[] resourceContent = Resources.GetBinaryResource(this.assembly, resourceId);
			   objGif = new GifClass();
				System.Array objGifContent = resourceContent;
				objGifContent = objGif.RedefinePallete(ref objGifContent, sFirstColor, sLastColor);
				resourceContent = (byte[]) objGifContent;
				return resourceContent;
			} finally {
			   if (objGif!=null) Marshal.ReleaseComObject(objGif);
			}
		}
	}
}
