/*
 * Drives the web controls through the WebPage harness. Each test adds controls to a form,
 * optionally runs postback actions such as clicks, then checks the rendered HTML or the controls'
 * state. A SiteStruct sitemap feeds menus and level panels, and TabControl and DualListBox react
 * to button clicks. A Paging page subclass wires pagers and a grid to a data set. MessageControl,
 * DirectoryBrowser and Image are checked by their markup alone.
 */
using System;
using System.Data;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using AlvoVex.GoldenControls.Web.UI;
using Xunit;
using Image = AlvoVex.GoldenControls.Web.UI.Image;

namespace AlvoVex.Tests
{
    public class GoldenControlsTests
    {
        static string Render(Control control)
        {
            // Calls WebPage.Context with an empty argument before rendering, for controls used
            // outside WebPage.Run.
            WebPage.Context("");
            return WebPage.Render(control);
        }

        static void Click(Control button)
        {
            WebPage.Click(button);
        }

        [Fact]
        public void SiteStructDrivesMenusInThreeStylesAndLevelPanels()
        {
            string html = WebPage.Run(form =>
            {
                form.Controls.Add(new SiteStruct { ID = "site", ConfigFile = "~/data/sitemap.xml" });
                form.Controls.Add(new MenuControl { SiteStructId = "site", Level = 1, MenuControlStyle = MenuControlStyle.Horizontal, Class = "item", SelectedClass = "sel" });
                form.Controls.Add(new MenuControl { SiteStructId = "site", Level = 2, MenuControlStyle = MenuControlStyle.Vertical, Class = "item", SelectedClass = "sel" });
                form.Controls.Add(new MenuControl { SiteStructId = "site", Level = 2, MenuControlStyle = MenuControlStyle.Flat, Class = "flat", SelectedClass = "sel" });
                LevelPanel second = new LevelPanel { SiteStructId = "site", Level = 2 };
                second.Controls.Add(new LiteralControl("[level 2]"));
                LevelPanel third = new LevelPanel { SiteStructId = "site", Level = 3 };
                third.Controls.Add(new LiteralControl("[level 3]"));
                form.Controls.Add(second);
                form.Controls.Add(third);
            });
            // Horizontal style lays out one row of cells. The current item is plain text in
            // SelectedClass, and the other items are links in Class.
            Assert.Contains("<td class=sel>Exemplos</td><td class=item><a class=item href=/help>Ajuda</a></td>", html);
            // Vertical style gives each item a row of its own.
            Assert.Contains("<tr><td class=sel>Página</td></tr><tr><td class=item><a class=item href=/examples/other.aspx>Outra</a></td></tr>", html);
            // Flat style uses no table: items are joined by a bar padded with non-breaking spaces,
            // inside a font tag of Class.
            Assert.Contains("<font class=sel>Página</font><font class=flat>&nbsp;&nbsp;|&nbsp;&nbsp;</font><a class=flat href=/examples/other.aspx>Outra</a>", html);
            Assert.Contains("[level 2]", html);
            Assert.DoesNotContain("[level 3]", html);
        }
    
        [Fact]
        public void TabControlSwitchesSectionsAndAHandlerCanCancel()
        {
            // Created outside the builder lambda so its state can be checked after the run.
            TabControl tabs = new TabControl { ID = "tabs", SelectedTabClass = "on", TabClass = "off" };
            string html = WebPage.Run(form =>
            {
                form.Controls.Add(tabs);
                // One tab per section, labelled in uppercase, with Control naming the section it
                // shows. Tab IDs and SelectedTabIndex count from 1, so tab "2" shows section b.
                foreach (string name in WebPage.AddSections(form, "a", "b", "c"))
                    tabs.Tabs.Add(new Tab { Text = name.ToUpper(), Control = name });
                // Setting TabIndex to -1 in the handler cancels the switch, so a click on the
                // third tab leaves the second one selected.
                tabs.TabClicked += (sender, e) => { if (e.TabIndex == 3) e.TabIndex = -1; };
            }, page =>
            {
                // The clicks run in order after the page is built. The second one is the click the
                // handler cancels.
                Click(tabs.FindControl("2"));
                Click(tabs.FindControl("3"));
            });
            Assert.Equal(2, tabs.SelectedTabIndex);
            // Of the three sections, only section b is rendered.
            Assert.Equal(new[] { "[section b]" }, WebPage.Shown(html, "[section a]", "[section b]", "[section c]"));
            // The selected tab's cell gets SelectedTabClass, and its link ID joins the control ID
            // and the tab number.
            Assert.Contains("<td class=\"on\"><a id=\"tabs_2\"", html);
        }

        /// <summary>
        /// A page that assigns the base class's labels, pagers and grid itself in OnInit, and
        /// supplies 25 rows through GetDataSet.
        /// </summary>
        class PagingPage : Paging
        {
            /// <summary>
            /// One table whose column holds "row 1" to "row 25". With a page size of 10 that makes
            /// three pages, the last holding 5 rows.
            /// </summary>
            public override DataSet GetDataSet()
            {
                DataSet data = new DataSet();
                data.Tables.Add().Columns.Add("n");
                for (int i = 1; i <= 25; i++)
                    data.Tables[0].Rows.Add("row " + i);
                return data;
            }

            protected override void OnInit(EventArgs e)
            {
                base.OnInit(e);
                Control form = new System.Web.UI.HtmlControls.HtmlForm();
                Controls.Add(form);
                // Only the top pager sets NavCurrentCssClass, so the marker asserted below comes
                // from it.
                foreach (Control control in new Control[] {
                    lblMessageTop = new Label(), PagerTop = new Pager { ScriptName = "page.aspx", PageParameterName = "page", NavCurrentCssClass = "cur", PagesInterval = 2 },
                    dgPopularData = new DataGrid { AllowPaging = true, PageSize = 10 }, lblMessage = new Label(), Pager = new Pager { ScriptName = "page.aspx", PageParameterName = "page" } })
                    form.Controls.Add(control);
            }
        }

        [Fact]
        public void PagingShowsThePageThePagerLinksTo()
        {
            // The page parameter counts from 0, so page=1 selects the second page: rows 11 to 20
            // under the header "page 2 of 3".
            string html = WebPage.Run(new PagingPage(), "page=1");
            Assert.Contains("Página 2 de 3", html);
            Assert.Contains("row 11", html);
            // The trailing < ties the match to the end of the cell text.
            Assert.DoesNotContain("row 10<", html);
            // Links carry zero-based page numbers but show one-based labels. The current page is
            // not linked and sits in the cur class.
            Assert.Contains("<A class=\"\" HREF=\"page.aspx?page=0\">1</A>&nbsp;&nbsp;<FONT class=\"cur\">2</FONT>&nbsp;&nbsp;<A class=\"\" HREF=\"page.aspx?page=2\">3</A>", html);
        }

        [Fact]
        public void MessageControlFillsItsTemplateOnlyWhenThereIsText()
        {
            // A factory, so both controls get the same setup. On data binding, the template's
            // literal reads the image URL and text from its MessageContainer.
            Func<MessageControl> message = () => new MessageControl
            {
                ExclamationImgUrl = "~/img/warn.gif",
                Template = new CompiledTemplateBuilder(container =>
                {
                    Literal text = new Literal();
                    text.DataBinding += (sender, e) => text.Text = ((MessageContainer)text.NamingContainer).ImageUrl + "|" + ((MessageContainer)text.NamingContainer).Text;
                    container.Controls.Add(text);
                })
            };
            MessageControl shown = message(), empty = message();
            string html = WebPage.Run(form => { form.Controls.Add(shown); form.Controls.Add(empty); }, page =>
            {
                // Only one control gets text before binding, so only that one should fill its
                // template.
                shown.Text = "Gravado.";
                shown.DataBind();
                empty.DataBind();
            });
            // The leading ~ of the image URL is resolved to a root path.
            Assert.Contains("/img/warn.gif|Gravado.", html);
            // Exactly one piece mentions the image, which shows the control without text rendered
            // no template.
            Assert.Single(html.Split('|'), part => part.Contains("warn.gif"));
        }

        [Fact]
        public void DualListBoxMovesSelectedAndAllItems()
        {
            DualListBox lists = new DualListBox { ID = "lists" };
            // Used without a page run, so a context is set up first.
            WebPage.Context("");
            foreach (string name in new[] { "Ana", "Bia", "Caio" })
                lists.SourceList.Items.Add(name);
            lists.SourceList.Items[1].Selected = true;
            Click(lists.FindControl("btnAdd"));
            // btnAdd moves only the selected item to the target.
            Assert.Equal(new[] { "Bia" }, Texts(lists.TargetList));
            Click(lists.FindControl("btnAddAll"));
            // btnAddAll appends the remaining items in source order after the one already moved,
            // leaving the source empty.
            Assert.Equal(new[] { "Bia", "Ana", "Caio" }, Texts(lists.TargetList));
            Assert.Empty(Texts(lists.SourceList));
            lists.TargetList.ClearSelection();
            lists.TargetList.Items[0].Selected = true;
            // With the first target item selected, btnDel moves it back to the source.
            Click(lists.FindControl("btnDel"));
            Assert.Equal(new[] { "Bia" }, Texts(lists.SourceList));
            Click(lists.FindControl("btnDelAll"));
            Assert.Empty(Texts(lists.TargetList));
            // The inner list's name is prefixed with the control's ID and $, so it posts back
            // under its naming container.
            Assert.Contains("name=\"lists$lbSourceList\"", WebPage.Render(lists));
        }

        /// <summary>
        /// Collects item texts in list order, so a list's contents can be compared with an array.
        /// </summary>
        internal static string[] Texts(ListControl list)
        {
            string[] texts = new string[list.Items.Count];
            for (int i = 0; i < texts.Length; i++)
                texts[i] = list.Items[i].Text;
            return texts;
        }

        [Fact]
        public void DirectoryBrowserWalksIntoAndOutOfDirectories()
        {
            DirectoryBrowser browser = new DirectoryBrowser { ID = "dirs" };
            WebPage.Context("");
            // The second argument is a subdirectory under the given root; empty means the root
            // itself.
            browser.SetDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "dirs"), "");
            Assert.Contains(">alpha</a>", Render(browser));
            Click(WebPage.Find<LinkButton>(browser, link => link.Text == "alpha"));
            // SubDir is kept relative to the root with a leading backslash. ".." climbs back to a
            // lone backslash.
            Assert.Equal(@"\alpha", browser.SubDir);
            Assert.Contains(">inner</a>", Render(browser));
            Click(WebPage.Find<LinkButton>(browser, link => link.Text == ".."));
            Assert.Equal(@"\", browser.SubDir);
            browser.SetDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "dirs"), "missing");
            // A subdirectory that does not exist renders the invalid-directory message instead of
            // a listing.
            Assert.Contains("Diretório Inválido.", Render(browser));
        }

        [Fact]
        public void ImageRendersPictureWithLinkAndCaption()
        {
            string html = Render(new Image { Source = "/img/a.gif?x=1&y=2", Link = "/news?id=1&p=2", Text = "Foto", TextClass = "cap", Width = 80, Height = 40 });
            // Ampersands in both the link and the image URL are encoded as &amp; in the markup.
            Assert.Contains("<a href=\"/news?id=1&amp;p=2\"", html);
            Assert.Contains("<img width=\"80\"  src=\"/img/a.gif?x=1&amp;y=2\" border=\"0\" />", html);
            // The caption is rendered as a link text in TextClass.
            Assert.Contains("class=\"cap\">Foto</a>", html);
        }
    }
}
