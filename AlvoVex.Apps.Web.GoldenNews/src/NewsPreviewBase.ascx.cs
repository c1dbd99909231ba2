/*
 * Base for news preview controls: it holds the News to show and raises Back for the host.
 */
namespace AlvoVex.Apps.Web.GoldenNews
{
	using System.Web;
	using System.Web.UI.WebControls;

	using AlvoVex.GoldenNews;

	/// <summary>
	///		Summary description for NewsPreviewBase.
	/// </summary>
	public class NewsPreviewBase : NewsUserControl
	{

		#region Métodos e propriedades protegidos..
		public event BackEventHandler Back;
		protected virtual void OnBack(BackEventArgs e){
			if(Back != null) {
				// When a page value is present in the request, it is parsed as an int and sent as
				// ListingPageIndex; non-numeric input makes int.Parse throw.
				if (Request["page"] != null){
					int iPageIndex;
					iPageIndex = int.Parse(Request["page"]);
					e.ArgumentName = "ListingPageIndex";
					e.Argument = iPageIndex;

				}
				Back(this, e);
			}
		}
		protected News objNews;

		public News News{
			get{ return this.objNews; }
			set{ this.objNews = value; }
		}
		#endregion
	}
}
