/*
 * Tests for the AlvoVex web controls and HTTP handlers, which run outside IIS on contexts built by
 * the WebPage helper. Some tests hand WebPage.Run a delegate that fills a form, and sometimes a
 * second delegate that acts on the page, then check the returned HTML. Others call WebPage.Context
 * first and then render, click or read properties of a control directly. An in-memory SQLite table
 * of states feeds the look-up controls. Each handler writes into a StringWriter, and the response
 * is flushed before its output is read.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using AlvoVex.Common;
using AlvoVex.Web;
using AlvoVex.Web.UI;
using Mono.Data.Sqlite;
using Xunit;

namespace AlvoVex.Tests
{
    public class WebUITests
    {
        /// <summary>
        /// Builds a context with an empty query string and then renders one control, so the label
        /// tests can compare the control's exact markup.
        /// </summary>
        static string Render(Control control)
        {
            WebPage.Context("");
            return WebPage.Render(control);
        }

        [Fact]
        public void PopupCalendarWritesItsDateAndLinksItsScripts()
        {
            // The date 2024-05-12 comes out as "12/05/2024", day first, which matches the
            // 'dd/mm/yyyy' format passed to popUpCalendar. The script call names the inner box by
            // its client id "when_MaskTextBox".
            string html = WebPage.Run(form => form.Controls.Add(new PopupCalendar { ID = "when", Date = new DateTime(2024, 5, 12) }));
            Assert.Contains("value=\"12/05/2024\"", html);
            Assert.Contains("popUpCalendar(this,when_MaskTextBox, &#39;dd/mm/yyyy&#39;)", html);
            Assert.Contains("src=\"/aspnet_client/alvovex/popupcalendar/popcalendar.js\"", html);
            Assert.Contains("href=\"/aspnet_client/alvovex/popupcalendar/popcalendar.css\"", html);
            Assert.Contains("id='calendar'", html);
        }

        [Fact]
        public void MaskedTextBoxWiresTheMaskScriptForEitherMode()
        {
            string html = WebPage.Run(form =>
            {
                // Three boxes cover the cases: a visible mask, a mask with ShowMask off, and a
                // read-only box.
                form.Controls.Add(new MaskedTextBox { ID = "cep", Mask = "#####-###" });
                form.Controls.Add(new MaskedTextBox { ID = "plate", Mask = "___-####", ShowMask = false });
                form.Controls.Add(new MaskedTextBox { ID = "fixed", ReadOnly = true });
            });
            // A visible mask wires a keypress handler and a focus handler, and the mask is
            // HTML-encoded inside the attributes.
            Assert.Contains("onkeypress=\"li_dovisiblemasktextbox(this,event,&#39;#####-###&#39;);\" onfocus=\"li_masktextboxfocus(this,&#39;#####-###&#39;);\"", html);
            // With ShowMask off, a blur check and the plain keypress handler are wired instead.
            Assert.Contains("onblur=\"li_checkValue(this,&#39;___-####&#39;);\" onkeypress=\"li_domasktextbox(this,event,&#39;___-####&#39;);\"", html);
            // Splits the HTML at each mention of masktextbox.js and requires exactly one piece to
            // contain "<script". A second include would leave two such pieces, so the script must
            // be linked only once for all three boxes.
            Assert.Single(html.Split(new[] { "masktextbox.js" }, StringSplitOptions.None), part => part.Contains("<script"));
            // Goes back from id="fixed" to the start of its <input tag, then checks up to "/>"
            // that the read-only box carries no li_ script handlers.
            string readOnlyBox = html.Substring(html.LastIndexOf("<input", html.IndexOf("id=\"fixed\"")));
            Assert.DoesNotContain("li_", readOnlyBox.Substring(0, readOnlyBox.IndexOf("/>")));
        }

        [Fact]
        public void MaskedTextBoxRawTextKeepsOnlyWhatWasTyped()
        {
            // With mask "##/##/####", the literal slashes are dropped, so "12/05/2024" gives
            // "12052024".
            MaskedTextBox box = new MaskedTextBox { Mask = "##/##/####", Text = "12/05/2024" };
            Assert.Equal("12052024", box.RawText);
            // While the mask is shown, underscore placeholders count as untyped and are dropped,
            // leaving "12".
            box.Text = "12/__/____";
            Assert.Equal("12", box.RawText);
            // With ShowMask off, the underscores are kept: "12______".
            box.ShowMask = false;
            Assert.Equal("12______", box.RawText);
            // Text one character longer than the mask, 11 against 10, makes RawText throw.
            box.Text = "12/05/20245";
            Assert.Throws<IndexOutOfRangeException>(() => box.RawText);
        }

        [Fact]
        public void DateSearchBoxBuildsWhereAndTextSearchExpressions()
        {
            WebPage.Context("");
            // With only FromDate set, both expressions use equality on the day-first date:
            // "data=\"01/02/2024\"" and "01/02/2024[data]".
            DateSearchBox box = new DateSearchBox { FromDate = new DateTime(2024, 2, 1) };
            Assert.Equal("data=\"01/02/2024\"", box.GetWhereExpression("data"));
            Assert.Equal("01/02/2024[data]", box.GetTextSearchExpression("data"));
            // Expanding the box renders a close button and adds a second condition, joined with
            // "and" and using ">" for ToDate.
            box.Expanded = true;
            box.ToDate = new DateTime(2024, 2, 10);
            Assert.Contains("rangesearchbtnclose.gif", WebPage.Render(box));
            Assert.Equal("( data=\"01/02/2024\" and data>\"10/02/2024\" )", box.GetWhereExpression("data"));
            ((DropDownList)box.Controls[2]).SelectedIndex = 1;
            // Setting index 1 in the third child list changes the connective of the text search to
            // "ou".
            Assert.Equal("( 01/02/2024[data] ou >10/02/2024[data] )", box.GetTextSearchExpression("data"));
            // An empty FromText leaves no date to compare, and GetWhereExpression throws.
            box.FromText = "";
            Assert.Throws<InvalidOperationException>(() => box.GetWhereExpression("data"));
        }

        [Fact]
        public void RangeSearchBoxBuildsExpressionsForNumbersAndStrings()
        {
            WebPage.Context("");
            // Index 2 in the first operator list gives ">=". The bool argument chooses quoting:
            // false gives n>=10, true gives >="10"[n].
            RangeSearchBox box = new RangeSearchBox { FromText = "10" };
            ((DropDownList)box.Controls[0]).SelectedIndex = 2;
            Assert.Equal("n>=10", box.GetWhereExpression("n", false));
            Assert.Equal(">=\"10\"[n]", box.GetTextSearchExpression("n", true));
            box.Expanded = true;
            // Index 2 in the fourth child list gives "<" for ToText. The where form joins the two
            // parts with "and", the text-search form with "e".
            box.ToText = "20";
            ((DropDownList)box.Controls[3]).SelectedIndex = 2;
            Assert.Equal("( n>=\"10\" and n<\"20\" )", box.GetWhereExpression("n", true));
            Assert.Equal("( >=10[n] e <20[n] )", box.GetTextSearchExpression("n", false));
            // An empty FromText makes the text-search expression throw, as the date box does.
            box.FromText = "";
            Assert.Throws<InvalidOperationException>(() => box.GetTextSearchExpression("n", false));
        }

        [Fact]
        public void DirectoryBrowserWalksIntoADirectory()
        {
            WebPage.Context("");
            DirectoryBrowser browser = new DirectoryBrowser { ID = "dirs" };
            // Starts in the "alpha" subfolder of data/dirs under the test output directory.
            browser.SetDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "dirs"), "alpha");
            WebPage.Click(WebPage.Find<LinkButton>(browser, link => link.Text == "inner"));
            // SubDir is relative to the root folder and uses backslashes. Following "inner"
            // appends "\inner", and ".." removes the last segment again.
            Assert.Equal(@"\alpha\inner", browser.SubDir);
            WebPage.Click(WebPage.Find<LinkButton>(browser, link => link.Text == ".."));
            Assert.Equal(@"\alpha", browser.SubDir);
            // After going back up, "inner" is listed again as a link.
            Assert.Contains(">inner</a>", WebPage.Render(browser));
        }

        [Fact]
        public void DualListBoxMovesItemsBothWays()
        {
            WebPage.Context("");
            DualListBox lists = new DualListBox { ID = "lists" };
            lists.SourceList.Items.Add("Ana");
            lists.SourceList.Items.Add("Bia");
            // Only the selected item moves on btnAdd, so the target list holds just "Ana".
            lists.SourceList.Items[0].Selected = true;
            WebPage.Click(lists.FindControl("btnAdd"));
            Assert.Equal(new[] { "Ana" }, GoldenControlsTests.Texts(lists.TargetList));
            WebPage.Click(lists.FindControl("btnAddAll"));
            // Add-all followed by remove-all returns every item to the source, and "Ana", "Bia"
            // keep their order.
            WebPage.Click(lists.FindControl("btnDelAll"));
            Assert.Equal(new[] { "Ana", "Bia" }, GoldenControlsTests.Texts(lists.SourceList));
            // The inner list's name is prefixed with the container id and "$", which shows
            // DualListBox acts as a naming container.
            Assert.Contains("name=\"lists$lbTargetList\"", WebPage.Render(lists));
        }

        [Fact]
        public void FileBoxOffersUploadOrDownloadAndRemove()
        {
            WebPage.Context("");
            FileBox box = new FileBox { ID = "file" };
            // With no FileLink, the box offers a file input for upload.
            Assert.Contains("type=\"file\"", WebPage.Render(box));
            box.FileLink = "/data/docs/report.pdf";
            string html = WebPage.Render(box);
            Assert.Contains(">Baixar o arquivo</a>", html);
            // FileName is the last segment of FileLink: "/data/docs/report.pdf" gives
            // "report.pdf".
            Assert.Equal("report.pdf", box.FileName);
            // The "Remover" link clears FileLink to an empty string, and the upload input comes
            // back.
            WebPage.Click(WebPage.Find<LinkButton>(box, link => link.Text == "Remover"));
            Assert.Equal("", box.FileLink);
            Assert.Contains("type=\"file\"", WebPage.Render(box));
        }

        [Fact]
        public void FileBoxValidatorAcceptsOnlyListedExtensions()
        {
            // Each flag starts opposite to its expected value, so the asserts fail if the page
            // delegate never runs.
            bool pdfValid = false, docOnlyValid = true;
            FileBoxValidator validator = new FileBoxValidator { ControlToValidate = "file", Accept = "pdf,doc", ErrorMessage = "tipo" };
            string html = WebPage.Run(form =>
            {
                // ".PDF" is accepted under "pdf,doc", so the extension is compared without regard
                // to case.
                form.Controls.Add(new FileBox { ID = "file", FileLink = "/docs/report.PDF" });
                form.Controls.Add(validator);
            }, page =>
            {
                validator.Validate();
                pdfValid = validator.IsValid;
                validator.Accept = "doc";
                validator.Validate();
                docOnlyValid = validator.IsValid;
            });
            Assert.True(pdfValid);
            Assert.False(docOnlyValid);
            Assert.Contains("src=\"/aspnet_client/alvovex/scripts/fileboxvalidator.js\"", html);
            // The client-side check function is named after the validator's ClientID.
            Assert.Contains("function IsValid_" + validator.ClientID + "(sender, args)", html);
        }

        [Fact]
        public void ImageBoxEditsWithAPreviewedUpload()
        {
            ImageBox box = new ImageBox { ID = "photo" };
            string html = WebPage.Run(form => form.Controls.Add(box),
                page => WebPage.Click(WebPage.Find<LinkButton>(box, link => link.ToolTip == box.EditButtonToolTip)));
            Assert.Contains("type=\"file\"", html);
            // Choosing a file calls the preview script with the box's client id, while the
            // no_image.gif placeholder stands in for a missing image.
            Assert.Contains("onchange=\"preview(&quot;photo_", html);
            Assert.Contains("src=\"/aspnet_client/alvovex/scripts/imagebox.js\"", html);
            Assert.Contains("/aspnet_client/alvovex/images/no_image.gif", html);
            box.ImageUrl = "/examples/image.ashx?image=photo";
            // FileName ignores the query string and keeps the last path segment, "image.ashx".
            Assert.Equal("image.ashx", box.FileName);
        }

        [Fact]
        public void ImageHttpHandlerServesAThumbnailFromTheSessionOnce()
        {
            StringWriter output = new StringWriter();
            HttpContext context = WebPage.Context("thumbnail=pic&width=2&height=2", output);
            // The built context has no session, so an in-process session container is attached by
            // hand before the handler reads it.
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("s", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            // The bitmap is stored under "pic", which is the key the thumbnail parameter of the
            // query names.
            context.Session["pic"] = new Bitmap(new MemoryStream(ResourceRetriever.GetBinaryResource(typeof(WebUITests).Assembly, "AlvoVex.Tests.sample.gif")));
            new ImageHttpHandler().ProcessRequest(context);
            context.Response.Flush();
            // The response starts with the GIF signature. Afterwards the session entry is gone, so
            // the image is served only once.
            Assert.StartsWith("GIF8", output.ToString());
            Assert.Null(context.Session["pic"]);
        }

        static SqliteConnection States()
        {
            // An in-memory SQLite database lasts only while its connection is open, so the open
            // connection is returned and not closed here.
            SqliteConnection connection = new SqliteConnection("Data Source=:memory:");
            connection.Open();
            // Table uf has two rows, RJ and SP, and gives sigla as the value and nome as the text.
            Execute(connection, "create table uf (sigla text, nome text); insert into uf values ('RJ', 'Rio de Janeiro'), ('SP', 'São Paulo');");
            return connection;
        }

        static void Execute(SqliteConnection connection, string sql)
        {
            // Runs the SQL as a non-query. States passes its create and insert statements in one
            // text.
            System.Data.IDbCommand command = connection.CreateCommand();
            command.CommandText = sql;
            command.ExecuteNonQuery();
        }

        [Fact]
        public void LookUpDropDownListFillsItselfFromAConnectionAndKeepsItsBoxInStep()
        {
            LookUpDropDownList list = new LookUpDropDownList { ID = "lookup", LookUpExtent = "uf", DataValueField = "sigla", DataTextField = "nome" };
            string html = WebPage.Run(form => form.Controls.Add(list), page =>
            {
                // The connection is given inside the page delegate, and MakeLookUp then fills the
                // list from it.
                list.Connection = States();
                list.MakeLookUp();
            });
            // A blank item comes before the two states.
            Assert.Equal(new[] { "", "Rio de Janeiro", "São Paulo" }, GoldenControlsTests.Texts(list.DropDownList));
            list.SelectedValue = "SP";
            // Setting SelectedValue copies the code into the box text, so "SP" appears in both.
            Assert.Equal("SP", list.TextBoxText);
            // Each control's onChange copies its value into the other one, which keeps the box and
            // the list in step on the client.
            Assert.Contains("id=\"lookup_TextBoxID\" onChange=\"changeValue(&quot;lookup_DropDownListID&quot;,&quot;lookup_TextBoxID&quot;);\"", html);
            Assert.Contains("id=\"lookup_DropDownListID\" onChange=\"changeValue(&quot;lookup_TextBoxID&quot;,&quot;lookup_DropDownListID&quot;);\"", html);
        }

        [Fact]
        public void LookUpLabelShowsTheLookedUpFieldOrItsErrorMessage()
        {
            LookUpLabel label = new LookUpLabel { Connection = States(), LookUpExtent = "uf", FieldName = "sigla", LookUpFieldName = "nome", Value = "RJ" };
            // Finds the row whose sigla equals Value and shows its nome.
            label.MakeLookUp();
            Assert.Equal("Rio de Janeiro", label.Text);
            label.Value = "XX";
            // With no matching row, the label shows a fixed error text instead of throwing.
            label.MakeLookUp();
            Assert.Equal("Look-up Error!", label.Text);
        }

        [Fact]
        public void ExtendedLabelEncodesTextAndBreaksLines()
        {
            // The text is HTML-encoded, and with Multiline both "\r\n" and "\n" become <br/>.
            Assert.Equal("<span>a &lt;b&gt;<br/>c<br/>d</span>", Render(new ExtendedLabel { Text = "a <b>\r\nc\nd", Multiline = true }));
            // With EncodedHtml off, the text is written as raw markup.
            Assert.Equal("<span><i>x</i></span>", Render(new ExtendedLabel { Text = "<i>x</i>", EncodedHtml = false }));
        }

        [Fact]
        public void ThreeStateLabelNamesTrueFalseAndEmpty()
        {
            // Both "1" and "True"-style words are recognised. "1" gives "Sim", "False" gives
            // "Não", and "" gives an empty text.
            ThreeStateLabel label = new ThreeStateLabel { Value = "1" };
            Assert.Equal("Sim", label.Text);
            label.Value = "False";
            Assert.Equal("Não", label.Text);
            label.Value = "";
            Assert.Equal("", label.Text);
            // Any other value is rejected with ArgumentException.
            Assert.Throws<ArgumentException>(() => label.Value = "talvez");
        }

        [Fact]
        public void TabControlSwitchesOnClick()
        {
            TabControl tabs = new TabControl { ID = "tabs", SelectedTabClass = "on" };
            string html = WebPage.Run(form =>
            {
                form.Controls.Add(tabs);
                // Each section name becomes both the id a tab shows and its upper-cased caption.
                foreach (string name in WebPage.AddSections(form, "a", "b", "c"))
                    tabs.Tabs.Add(new Tab { Text = name.ToUpper(), Control = name });
            }, page =>
            {
                // Clicks control "1" inside the second tab cell, which selects tab index 1.
                WebPage.Click(tabs.FindControl("tabcell_1").FindControl("1"));
            });
            Assert.Equal(1, tabs.SelectedTabIndex);
            // Only the selected tab's section is shown, and its cell gets SelectedTabClass.
            Assert.Equal(new[] { "[section b]" }, WebPage.Shown(html, "[section a]", "[section b]", "[section c]"));
            Assert.Contains("<td id=\"tabs_tabcell_1\" class=\"on\"", html);
        }

        class FailingPart : MessageRaisingUserControl
        {
            public void Fail()
            {
                // Raises a critical message that carries an exception. The expected output appends
                // " Causa: " and the exception's message.
                RaiseCriticalMessage("Não gravou.", new Exception("disco cheio"));
            }
        }

        class MessagePanel : Panel
        {
            /// <summary>
            /// The template writes "ImageUrl|Text" taken from its container, which makes both the
            /// chosen image and the message text visible in the HTML.
            /// </summary>
            public MessageControl Message = new MessageControl
            {
                CriticalImgUrl = "~/img/critical.gif",
                Template = new CompiledTemplateBuilder(container =>
                {
                    Literal text = new Literal();
                    // Reads from the MessageContainer that is the literal's naming container when
                    // data binding runs.
                    text.DataBinding += (sender, e) => text.Text = ((MessageContainer)text.NamingContainer).ImageUrl + "|" + ((MessageContainer)text.NamingContainer).Text;
                    container.Controls.Add(text);
                })
            };

            /// <summary>
            /// Catches messages that bubble up from its children, copies their type and text into
            /// Message, and binds it. Returning true stops the bubbling; any other event returns
            /// false and keeps going up.
            /// </summary>
            protected override bool OnBubbleEvent(object source, EventArgs args)
            {
                MessageEventArgs message = args as MessageEventArgs;
                if (message == null)
                    return false;
                Message.Type = message.Type;
                Message.Text = message.Text;
                Message.DataBind();
                return true;
            }
        }

        [Fact]
        public void MessageRaisedByAUserControlShowsInTheMessageControl()
        {
            MessagePanel panel = new MessagePanel();
            FailingPart part = new FailingPart();
            string html = WebPage.Run(form =>
            {
                form.Controls.Add(panel);
                // Message and the failing part are both children of the panel, so the part's
                // bubbled event reaches OnBubbleEvent.
                panel.Controls.Add(panel.Message);
                panel.Controls.Add(part);
            }, page => part.Fail());
            // The critical type picks CriticalImgUrl, and "~/" is resolved to "/".
            Assert.Contains("/img/critical.gif|Não gravou. Causa: disco cheio", html);
        }

        [Fact]
        public void UserControlLoaderReadsTheParametersOfItsUrl()
        {
            // The query after the control path is parsed into ControlParams. A key with no "="
            // maps to an empty string.
            UserControlLoader loader = new UserControlLoader { ControlURL = "~/parts/news.ascx?id=7&mode=edit&flag" };
            Assert.Equal("7", loader.ControlParams["id"]);
            Assert.Equal("edit", loader.ControlParams["mode"]);
            Assert.Equal("", loader.ControlParams["flag"]);
            Assert.False(loader.IsPostBack);
            loader.ControlURL = "~/parts/list.ascx";
            // A URL with no query string leaves ControlParams empty.
            Assert.Empty(loader.ControlParams);
        }

        class StateOfLoader : UserControlLoader
        {
            public object[] State()
            {
                // Exposes the protected view state so the test can inspect it.
                return (object[])SaveViewState();
            }
        }

        [Fact]
        public void UserControlLoaderRemembersItsControlByFileName()
        {
            WebPage.Context("");
            StateOfLoader loader = new StateOfLoader { ID = "loader" };
            loader.Controls.Add(new UserControl { ID = "part", AppRelativeVirtualPath = "~/examples/messagepart.ascx" });
            // Takes state[0], its Second list, and that list's first entry, which describes the
            // child control.
            Pair child = (Pair)((System.Collections.ArrayList)((Pair)loader.State()[0]).Second)[0];
            // The child is saved by file name and folder: "~/examples/messagepart.ascx" becomes
            // "ASP.messagepart_ascx:/examples", followed by the id "part".
            Assert.Equal("C;UC:ASP.messagepart_ascx:/examples;part", child.First);
        }

        class TestPaletteHandler : PaletteChangingHttpHandlerBase
        {
            /// <summary>
            /// Points the handler at this test assembly and at the resource prefix it uses.
            /// </summary>
            protected override Assembly GetApplicationAssembly()
            {
                return typeof(WebUITests).Assembly;
            }

            protected override string GetApplicationTextResourcePath()
            {
                return "AlvoVex.Tests.";
            }
        }

        [Fact]
        public void PaletteHandlerRecolorsACssResource()
        {
            StringWriter output = new StringWriter();
            // color1 and color2 are hex values without "#". They replace the two colours of
            // palette.css, and the response is served as text/css.
            HttpContext context = WebPage.Context("src=palette.css&color1=000000&color2=ff0000", output);
            new TestPaletteHandler().ProcessRequest(context);
            context.Response.Flush();
            Assert.Equal(".box { color: #000000; background: #ff0000; }\n", output.ToString());
            Assert.Equal("text/css", context.Response.ContentType);
            // A new writer and context keep the second response separate from the first.
            output = new StringWriter();
            context = WebPage.Context("src=palette.css", output);
            new TestPaletteHandler().ProcessRequest(context);
            context.Response.Flush();
            // With no colour parameters, the defaults #0000ff and #ffffff are written.
            Assert.Equal(".box { color: #0000ff; background: #ffffff; }\n", output.ToString());
        }
    }
}
