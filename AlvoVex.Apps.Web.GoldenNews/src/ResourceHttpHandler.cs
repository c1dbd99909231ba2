namespace AlvoVex.Apps.Web.GoldenNews
{
	using System;
	using System.Reflection;

	using AlvoVex.GoldenPortal.Web.UI;

	/// <summary>
	/// Possibilita a recuperação de recursos (Imagens) utilizados em tela.
	/// Quando se linka uma imagem, aponta-se para este handler com a seguinte codificação:
	///   "imagem.aspx?src=Nome da Imagem".
	/// 
	/// Observação: As imagens buscadas por este handler devem residir obrigatoriamente em um ASSEMBLY
	/// no NAMESPACE "AlvoVex.Apps.Web.Produtos.resource.images" (consistindo do "root namespace" + diretório 
	/// "resource/images").
	/// 
	/// o "Build Action" das imagens a serem mostradas por este handler deve estar marcado como "Embedded Win32 Resource". 
	/// 
	/// NOTA... impossibilidade de reaproveitamento de código por conta do bug .net-0000000008e; 
	/// </summary>
	public class ResourceHttpHandler : ResourceHttpHandlerBase
	{
		public ResourceHttpHandler()
		{
		}

		protected override Assembly GetApplicationAssembly(){return Assembly.GetExecutingAssembly();}
		
		protected override string GetApplicationImageResourcePath()
		{
			// Resource names are the root namespace plus folder path with dots, so this prefix
			// with its trailing dot must match where images are embedded.
			return "AlvoVex.Apps.Web.GoldenNews.resources.images.";
		}

		protected override string GetApplicationTextResourcePath()
		{
			return "AlvoVex.Apps.Web.GoldenNews.resources.";
		}


		/// <summary>
		/// The first colour comes from module settings and the last is always white.
		/// </summary>
		protected override string GetFirstColor() {
			AlvoVex.GoldenNews.Settings objSettings = AlvoVex.GoldenNews.Util.GetSettings();
			return objSettings.ApplicationColor;
		}

		protected override string GetLastColor() {
			return "FFFFFF";
		}
	}
}
