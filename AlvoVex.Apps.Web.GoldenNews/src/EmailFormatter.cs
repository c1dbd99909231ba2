/*
 * Builds a multipart e-mail for one news item. Each image key the text formatter reports becomes
 * an inline attachment named by that key, and a stylesheet loaded from embedded resources becomes
 * another. The HTML part wraps the headline, summary, author, source, date and formatted text in
 * elements styled by that sheet, and the plain-text part carries the raw news text.
 */
namespace AlvoVex.Apps.Web.GoldenNews {
	using System;
	using System.Collections;
	using AlvoVex.GoldenPortal.Web.UI;
	using System.Reflection;
	using AlvoVex.GoldenNews;
	using System.Drawing;
	using AlvoVex.Mail;
	using System.Web.UI;
	using System.IO;

	/// <summary>
	/// Description of EmailFormatter.
	/// </summary>
	public class EmailFormatter {

		private ITextFormatter formatter;
		private AlvoVex.GoldenNews.News news;

		public EmailFormatter(AlvoVex.GoldenNews.News news, INewsImageFormatter newsImageFormatter) {
			this.news = news;
			// The text formatter supplies both the list of referenced images and the formatted
			// body, so Format calls on it for each.
			this.formatter = new EmailTextFormatter(this.news, newsImageFormatter);
		}

		public EmailMessage Format() {
			EmailMessage objMessage = new EmailMessage();

			// Starts with no related attachments, so only the images and the stylesheet added
			// below are inlined.
			objMessage.ClearRelatedAttachments();

			// Inserindo as referências das imagens
			IEnumerable imageKeys = formatter.GetReferencedImagesKeys();

			foreach (string imageKey in imageKeys) {
				Size dimensions = formatter.GetReferencedImageSize(imageKey);
				// The key is looked up twice, once for data at the referenced size and once for
				// the extension that picks the content type. A ContentId equal to the key lets
				// cid:key references in the HTML resolve to this attachment.
				FileAttachment objAttachment = new FileAttachment(this.news.GetImageByKey(imageKey).GetData(dimensions.Width, dimensions.Height));
				objAttachment.ContentId = imageKey;
				objAttachment.ContentType = AlvoVex.Common.ContentTypeLoader.Instance.GetContentType(this.news.GetImageByKey(imageKey).Extension);
				objMessage.AddRelatedAttachment(objAttachment);
			}

			ResourceLoader loader = new ResourceLoader(Assembly.GetExecutingAssembly(), AlvoVex.GoldenNews.Util.GetSettings().ApplicationColor, "FFFFFF");
			string strCss = "AlvoVex.Apps.Web.GoldenNews.resources.goldennews.css";

			string stylesheet = loader.RetrieveStylesheetResource(strCss);

			FileAttachment styleSheetAttachment = new FileAttachment(stylesheet);
			// Matches the cid:goldennews.css href rendered in the link tag below.
			styleSheetAttachment.ContentId = "goldennews.css";
			styleSheetAttachment.ContentType = "text/css";
			objMessage.AddRelatedAttachment(styleSheetAttachment);

			string headline = this.news.Headline;
			string summary = this.news.Summary;
			string text = this.formatter.Format();
			string author = this.news.Author;
			string source = this.news.Source;
			string date = this.news.NewsDate.ToShortDateString();

			StringWriter sw = new StringWriter();
			HtmlTextWriter html = new HtmlTextWriter(sw);

			html.AddAttribute("rel", "stylesheet");
			html.AddAttribute(HtmlTextWriterAttribute.Type, "text/css");
			html.AddAttribute(HtmlTextWriterAttribute.Href, "cid:goldennews.css");
			html.RenderBeginTag(HtmlTextWriterTag.Link);
			html.RenderEndTag();

			html.AddAttribute(HtmlTextWriterAttribute.Class, "gn_preview_headline");
			html.RenderBeginTag(HtmlTextWriterTag.H1);
			html.Write(headline);
			html.RenderEndTag();

			html.AddAttribute(HtmlTextWriterAttribute.Class, "gn_preview_summary");
			html.RenderBeginTag(HtmlTextWriterTag.P);
			html.Write(summary);
			html.RenderEndTag();

			html.AddAttribute(HtmlTextWriterAttribute.Class, "gn_preview_source");
			html.RenderBeginTag(HtmlTextWriterTag.P);
			html.Write(author);
			html.Write(" - ");
			html.Write(source);
			html.Write(" - ");
			html.Write(date);
			html.RenderEndTag();

			html.AddAttribute(HtmlTextWriterAttribute.Class, "gn_preview_text");
			html.RenderBeginTag(HtmlTextWriterTag.Div);
			html.Write(text);
			html.RenderEndTag();

			// InnerWriter is the StringWriter created above, so this takes all the markup written
			// so far.
			objMessage.HtmlPart = new HtmlAttachment(html.InnerWriter.ToString());

			objMessage.TextPart = new TextAttachment(this.news.Text);

			return objMessage;
		}
	}
}
