/*
 * Before the base class parses meta tags, this rewrites each img element's src to the URL the
 * image formatter builds from the key derived from the original src.
 */
using System.Security.Cryptography;
using System.Xml;

using AlvoVex.GoldenNews;
using AlvoVex.Common;

namespace AlvoVex.Apps.Web.GoldenNews
{
	public class EmailTextFormatter : NewsTextFormatter
	{
		public EmailTextFormatter(News objNews, INewsImageFormatter imageFormatter)
			: base(objNews, imageFormatter)
		{
		}

		protected override void OnBeforeParseMetaTags(XmlDocument xmlDocument)
		{
			base.OnBeforeParseMetaTags(xmlDocument);

			XmlNodeList nodes = xmlDocument.GetElementsByTagName("img");
			string sSrc; string sImageKey;
			foreach (XmlNode node in nodes)
			{
				// An img without a src attribute makes this lookup null and stops the loop with an
				// exception.
				sSrc = node.Attributes["src"].Value;
				sImageKey = this.GetImageKey(sSrc);
				node.Attributes["src"].Value = NewsImageFormatter.GetFormatedUrl(sImageKey);
			}
		}
	}
}
