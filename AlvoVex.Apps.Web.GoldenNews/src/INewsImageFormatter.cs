/*
 * Contract for rendering a news image into an Image control and producing its URL.
 */
using AlvoVex.GoldenNews;
using AlvoVex.GoldenControls.Web.UI;


namespace AlvoVex.Apps.Web.GoldenNews
{
	public interface INewsImageFormatter
	{
		void Format(AlvoVex.GoldenControls.Web.UI.Image imageControl, long lNewsId, string sImageKey);
		string GetFormatedUrl(string imageKey);
	}
}
