// Stand-in for the FreeTextBox rich-text editor control (no registry serves it): an editable text
// area that keeps its Text across postbacks, with the members the news screens use.
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace FreeTextBoxControls
{
	public class FreeTextBox : WebControl, IPostBackDataHandler
	{
		public FreeTextBox() : base(HtmlTextWriterTag.Textarea)
		{
		}

		public string Text
		{
			get { return ViewState["Text"] as string ?? ""; }
			set { ViewState["Text"] = value; }
		}

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
			writer.AddAttribute(HtmlTextWriterAttribute.Rows, "15");
			writer.AddAttribute(HtmlTextWriterAttribute.Cols, "80");
			base.AddAttributesToRender(writer);
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			writer.WriteEncodedText(Text);
		}

		public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			string value = postCollection[postDataKey];
			if (value == null || value == Text)
				return false;
			Text = value;
			return true;
		}

		public void RaisePostDataChangedEvent()
		{
		}
	}
}
