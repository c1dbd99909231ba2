/*
 * Runs the news module's publisher and reader against the news bases copied beside the test
 * assembly. NewsData holds the two logged-in sessions plus helpers that create items, contexts and
 * PNG files. Tests that touch the bases or settings run through InDomain in a shared second
 * application domain, each creating the items it asserts on. The formatter, page-count and
 * resource-handler tests need no settings and run in the test's own domain.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Web;
using AlvoVex.Apps.Web.GoldenNews;
using AlvoVex.GoldenAccess;
using AlvoVex.GoldenNews;
using AlvoVex.GoldenNews.Exceptions;
using Xunit;
using NewsImage = AlvoVex.GoldenNews.Image;
using NewsItem = AlvoVex.GoldenNews.News;

namespace AlvoVex.Tests
{
	/// <summary>
	/// The administrator (a publisher) and a reader over a copy of the shipped news bases.
	/// </summary>
	internal static class NewsData
	{
		/// <summary>
		/// The access directory file both sessions log in against.
		/// </summary>
		private static readonly string DIRECTORY = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data/news/GoldenAccess.xml");
		/// <summary>
		/// Static fields are initialized separately in each application domain, so each domain that
		/// uses NewsData logs in with its own sessions.
		/// </summary>
		internal static readonly User Admin = new Authentication(DIRECTORY).Login("admin", "admin");
		internal static readonly AlvoVex.GoldenNews.GoldenNews Publisher = new AlvoVex.GoldenNews.GoldenNews(Admin);
		internal static readonly AlvoVex.GoldenNews.GoldenNews Reader = new AlvoVex.GoldenNews.GoldenNews(new Authentication(DIRECTORY).Login("leitor", "leitor"));

		/// <summary>
		/// Creates and saves an item whose text is derived from the headline. By default the item
		/// is published and not a headline. The contexts are ids returned by AddContext, and saving
		/// sets the item's Id.
		/// </summary>
		internal static NewsItem Add(string sHeadline, bool bPublished = true, bool bHeadline = false, params long[] contexts)
		{
			NewsItem objNews = Publisher.CreateNews();
			objNews.Headline = sHeadline;
			objNews.Text = "Texto de " + sHeadline;
			objNews.IsPublished = bPublished;
			objNews.IsHeadline = bHeadline;
			foreach (long lContext in contexts)
				objNews.Contexts.Add(lContext);
			Publisher.SaveNews(objNews);
			return objNews;
		}

		/// <summary>
		/// Returns the id the context receives when it is saved.
		/// </summary>
		internal static long AddContext(string sDescription)
		{
			Context objContext = Publisher.CreateContext();
			objContext.Description = sDescription;
			Publisher.SaveContext(objContext);
			return objContext.Id;
		}

		/// <summary>
		/// Reads ids from a non-generic collection in its order, so tests can compare both
		/// membership and position.
		/// </summary>
		internal static long[] Ids(ICollection news)
		{
			return news.Cast<NewsItem>().Select(n => n.Id).ToArray();
		}

		internal static string Png(int iWidth, int iHeight)
		{
			// Writes a blank PNG of the given size under a unique name in news/temp and returns
			// its path. That folder is created by NewDomain.
			string sPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "news/temp", Guid.NewGuid() + ".png");
			using (Bitmap objBitmap = new Bitmap(iWidth, iHeight))
				objBitmap.Save(sPath, System.Drawing.Imaging.ImageFormat.Png);
			return sPath;
		}
	}

	/// <summary>
	/// News: 016's GoldenNews over 017 and the LightBase stand-in, 008's formatters and resource
	/// handler. 016 reads its settings section on every use, and once this process builds an
	/// HttpRequest or sends mail, Mono answers configuration as the (absent) ASP.NET host; so the
	/// tests that read settings run in another application domain, configured by the test
	/// assembly's .config as the site's domain is by web.config.
	/// </summary>
	public class NewsTests
	{
		/// <summary>
		/// Created once, when the class is first used, along with the image and temp folders the
		/// news code writes to.
		/// </summary>
		private static readonly AppDomain objDomain = NewDomain();

		private static AppDomain NewDomain()
		{
			Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "news/images"));
			Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "news/temp"));
			// The new domain copies this domain's setup, so it has the same base directory and
			// configuration file.
			return AppDomain.CreateDomain("news", null, AppDomain.CurrentDomain.SetupInformation);
		}

		private static void InDomain(CrossAppDomainDelegate test)
		{
			// Runs the test body in the shared second domain, where NewsData's statics belong to
			// that domain.
			objDomain.DoCallBack(test);
		}

		[Fact]
		public void ListingShowsPublishedNewsToReadersAndEveryItemHeadlinesFirstToPublishers()
		{
			InDomain(() =>
			{
				// A published headline and a published ordinary item, plus an unpublished draft.
				NewsItem objHeadline = NewsData.Add("Destaque", true, true);
				NewsItem objPublished = NewsData.Add("Publicada");
				NewsItem objDraft = NewsData.Add("Rascunho", false);

				long[] publisher = NewsData.Ids(NewsData.Publisher.GetNews());
				long[] reader = NewsData.Ids(NewsData.Reader.GetNews());

				Assert.Contains(objDraft.Id, publisher);
				Assert.DoesNotContain(objDraft.Id, reader);
				Assert.Contains(objPublished.Id, reader);
				// In the publisher's listing, headlines come before other items.
				Assert.True(Array.IndexOf(publisher, objHeadline.Id) < Array.IndexOf(publisher, objPublished.Id));
			});
		}

		/// <summary>
		/// Subclasses only to reach the protected page-count method.
		/// </summary>
		private class Listing : NewsUserControl
		{
			public int Pages(int iCount, int iPageSize)
			{
				// Builds a collection of iCount empty entries to count pages over.
				return GetCurrentPageCount(new int[iCount], iPageSize);
			}
		}

		[Fact]
		public void PageCountTakesAPartPageAsOnePage()
		{
			// 25 items at 10 per page make two full pages and a partial page of 5, so 3. 20 items
			// divide exactly into 2.
			Assert.Equal(3, new Listing().Pages(25, 10));
			Assert.Equal(2, new Listing().Pages(20, 10));
		}

		[Fact]
		public void ReadingAnItemGivesTheOtherNewsOfItsContext()
		{
			InDomain(() =>
			{
				long lContext = NewsData.AddContext("Economia"), lOther = NewsData.AddContext("Esportes");
				// The read item belongs to both contexts. Related news for a context leaves out
				// the item itself and any item only in the other context.
				NewsItem objRead = NewsData.Add("Lida", true, false, lContext, lOther);
				NewsItem objRelated = NewsData.Add("Relacionada", true, false, lContext);
				NewsItem objElsewhere = NewsData.Add("Outra", true, false, lOther);

				Assert.Equal("Lida", NewsData.Reader.GetNews(objRead.Id).Headline);
				Assert.Equal(new[] { objRelated.Id }, NewsData.Ids(NewsData.Reader.GetRelatedNews(lContext, objRead.Id)));
				Assert.Equal(new[] { objElsewhere.Id }, NewsData.Ids(NewsData.Reader.GetRelatedNews(lOther, objRead.Id)));
			});
		}

		[Fact]
		public void CreatingStoresTheItemWithItsCreator()
		{
			InDomain(() =>
			{
				NewsItem objNews = NewsData.Add("Nova");

				NewsItem objStored = NewsData.Publisher.GetNews(objNews.Id);
				// The object passed to SaveNews itself receives its id.
				Assert.NotEqual(-1, objNews.Id);
				Assert.Equal("Texto de Nova", objStored.Text);
				// The creator is the logged-in user's login, and the date defaults to today.
				Assert.Equal(NewsData.Admin.Login, objStored.Creator);
				Assert.Equal(DateTime.Today, objStored.NewsDate);
			});
		}

		[Fact]
		public void AnItemWithoutTitleAndTextIsRefused()
		{
			InDomain(() =>
			{
				NewsItem objNews = NewsData.Publisher.CreateNews();
				// Both fields are blank, and the refusal message names the text.
				objNews.Headline = objNews.Text = "";
				int iCount = NewsData.Publisher.GetNews().Count;

				Assert.Equal("O texto da notícia deve ser informado.", Assert.Throws<PropertyValueException>(() => NewsData.Publisher.SaveNews(objNews)).Message);
				// The refused save adds nothing to the listing.
				Assert.Equal(iCount, NewsData.Publisher.GetNews().Count);
			});
		}

		[Fact]
		public void EditingChangesTextDatesAndFlags()
		{
			InDomain(() =>
			{
				// Reloaded after Add, so the edit works on the stored item rather than the object
				// Add returned.
				NewsItem objNews = NewsData.Publisher.GetNews(NewsData.Add("Antes", false).Id);
				objNews.Text = "Depois";
				objNews.NewsDate = new DateTime(2026, 3, 15);
				objNews.IsPublished = true;
				objNews.IsHeadline = true;
				NewsData.Publisher.SaveNews(objNews);

				NewsItem objStored = NewsData.Publisher.GetNews(objNews.Id);
				Assert.Equal("Depois", objStored.Text);
				Assert.Equal(new DateTime(2026, 3, 15), objStored.NewsDate);
				Assert.True(objStored.IsPublished && objStored.IsHeadline);
			});
		}

		[Fact]
		public void ImagesAreStoredServedResizedReplacedRelabelledAndDeleted()
		{
			InDomain(() =>
			{
				NewsItem objNews = NewsData.Publisher.CreateNews();
				objNews.Text = "Com imagens";
				// Each image starts from a temporary PNG path. Key identifies it within the item
				// and in later GetImage calls.
				objNews.Add(new NewsImage(NewsData.Png(200, 100)) { Key = "a", Label = "A", Extension = "png" });
				objNews.Add(new NewsImage(NewsData.Png(50, 50)) { Key = "b", Label = "B", Extension = "png" });
				NewsData.Publisher.SaveNews(objNews);

				// GetData(100, 100) fits the 200x100 picture into a 100x100 box and keeps its 2:1
				// ratio, which gives 100x50.
				using (Bitmap objResized = new Bitmap(new MemoryStream(NewsData.Publisher.GetImage(objNews.Id, "a").GetData(100, 100))))
					Assert.Equal(new Size(100, 50), objResized.Size);

				NewsItem objEdited = NewsData.Publisher.GetNews(objNews.Id);
				NewsImage objB = objEdited.GetImageByKey("b");
				// The stored file's path is taken before removal so its deletion can be checked
				// afterwards.
				string sRemovedFile = objB.AbsolutePath;
				objEdited.GetImageByKey("a").Label = "A2";
				// Setting TempPath makes the save replace the stored picture with this 30x60 file.
				objEdited.GetImageByKey("a").TempPath = NewsData.Png(30, 60);
				objEdited.RemoveImageByKey("b");
				NewsData.Publisher.SaveNews(objEdited);

				NewsImage objA = NewsData.Publisher.GetImage(objNews.Id, "a");
				Assert.Equal("A2", objA.Label);
				// GetData(0, 0) returns the picture at its stored size.
				using (Bitmap objReplaced = new Bitmap(new MemoryStream(objA.GetData(0, 0))))
					Assert.Equal(new Size(30, 60), objReplaced.Size);
				// A removed image can no longer be found, and its file is deleted from disk.
				Assert.Null(NewsData.Publisher.GetImage(objNews.Id, "b"));
				Assert.False(File.Exists(sRemovedFile));
			});
		}

		[Fact]
		public void ContextsAreAssignedToAnItem()
		{
			InDomain(() =>
			{
				long lContext = NewsData.AddContext("Cultura");
				NewsItem objNews = NewsData.Publisher.GetNews(NewsData.Add("Sem contexto").Id);
				objNews.Contexts.Add(lContext);
				NewsData.Publisher.SaveNews(objNews);

				// Contexts holds the ids as boxed longs, hence the Cast.
				Assert.Equal(new[] { lContext }, NewsData.Publisher.GetNews(objNews.Id).Contexts.Cast<long>().ToArray());
			});
		}

		[Fact]
		public void PreviewTurnsImageTagsIntoLinksToTheImageHandler()
		{
			// Image tags are recognized in either case. Key x has no matching image in the item.
			NewsItem objNews = new NewsItem { Id = 7, Text = "a <newsimage key=\"k\" width=\"80\"/> b <NewsImage key=\"x\"/>" };
			objNews.Add(new NewsImage { Key = "k", Label = "Legenda", Extension = "png" });

			string sHtml = new NewsTextFormatter(objNews, new DefaultNewsImageFormatter("/goldennews/Image.ashx")).Format();

			// The link carries the key, the news id and the given width, with a missing height
			// sent as 0. The ampersands are encoded.
			Assert.Contains("src=\"/goldennews/Image.ashx?imagekey=k&amp;newsid=7&amp;width=80&amp;height=0\"", sHtml);
			Assert.Contains("Legenda", sHtml);
			// An unknown key becomes an inline message in the HTML instead of an exception.
			Assert.Contains("Imagem cujo atributo key = x não existe.", sHtml);
		}

		[Fact]
		public void ReferencedImagesAreFoundInImageTagsAndImageLinks()
		{
			NewsItem objNews = new NewsItem { Text = "<NewsImage key=\"k\" width=\"40\" height=\"30\"/><img src=\"Image.ashx?newsid=1&amp;imagekey=m\" width=\"20\" height=\"10\"/>" };
			NewsTextFormatter objFormatter = new NewsTextFormatter(objNews, new EmailNewsImageFormatter());

			// Keys are gathered, in order of appearance, from both NewsImage tags and img links
			// with an imagekey parameter.
			Assert.Equal(new[] { "k", "m" }, objFormatter.GetReferencedImagesKeys().Cast<string>().ToArray());
			// The size comes from the img's width and height attributes. A key that is never
			// referenced gives 0x0.
			Assert.Equal(new Size(20, 10), objFormatter.GetReferencedImageSize("m"));
			Assert.Equal(new Size(0, 0), objFormatter.GetReferencedImageSize("z"));
		}

		[Fact]
		public void ContextsAreAddedRenamedAndDeleted()
		{
			InDomain(() =>
			{
				long lId = NewsData.AddContext("Política");
				Context objContext = NewsData.Publisher.GetContext(lId);
				objContext.Description = "Política nacional";
				NewsData.Publisher.SaveContext(objContext);
				Assert.Equal("Política nacional", NewsData.Reader.GetContext(lId).Description);

				// After deletion, the context is missing from the reader's list as well.
				NewsData.Publisher.DeleteContext(lId);
				Assert.DoesNotContain(lId, NewsData.Reader.GetContexts().Cast<Context>().Select(c => c.Id));
			});
		}

		[Fact]
		public void EmailArrivesWithTheImagesItShows()
		{
			// A domain of its own, since sending makes Mono answer configuration as an ASP.NET host.
			NewDomain().DoCallBack(() =>
			{
				NewsItem objNews = NewsData.Publisher.CreateNews();
				objNews.Text = "Veja <NewsImage key=\"f\" width=\"20\"/>";
				objNews.Add(new NewsImage(NewsData.Png(40, 40)) { Key = "f", Label = "Foto", Extension = "png" });
				TcpListener objListener = new TcpListener(IPAddress.Loopback, 0);
				objListener.Start();
				// Reuses the one-message SMTP listener from the mail tests.
				Task<List<string>> received = MailTests.ListenOnce(objListener);

				// The formatter sends the referenced image and the stylesheet as related parts.
				// Each part's Content-ID is its key or file name.
				AlvoVex.Mail.EmailMessage objMessage = new EmailFormatter(objNews, new EmailNewsImageFormatter()).Format();
				objMessage.FromAddress = new AlvoVex.Mail.EmailAddress("de@example.com");
				objMessage.AddToAddress("para@example.com");
				objMessage.Send(new AlvoVex.Mail.SmtpServer("127.0.0.1", ((IPEndPoint)objListener.LocalEndpoint).Port));

				// The callback cannot be async, so it blocks on Result until the listener's
				// session ends.
				string sMail = string.Join("\n", received.Result).ToLower();
				objListener.Stop();
				Assert.Contains("content-id: <f>", sMail);
				Assert.Contains("content-type: image/png", sMail);
				Assert.Contains("content-id: <goldennews.css>", sMail);
			});
		}

		[Fact]
		public void ResourceHandlerRecoloursTheStylesheet()
		{
			StringWriter objOutput = new StringWriter();
			// A request built by hand. src picks the stylesheet, and color1 and color2 are hex
			// colors given without #.
			HttpContext objContext = new HttpContext(new HttpRequest("Resource.ashx", "http://localhost/goldennews/Resource.ashx", "src=goldennews.css&color1=336699&color2=FFFFFF"), new HttpResponse(objOutput));

			new ResourceHttpHandler().ProcessRequest(objContext);

			Assert.Equal("text/css", objContext.Response.ContentType);
			// color1 appears with a # in the headline rule, and the response is typed as CSS.
			Assert.Contains(".gn_preview_headline { font-size: 18px; color: #336699; }", objOutput.ToString());
		}

		[Fact]
		public void ReaderCannotCreateEditOrManageContexts()
		{
			InDomain(() =>
			{
				NewsItem objNews = NewsData.Reader.GetNews(NewsData.Add("Somente leitura").Id);
				Context objContext = new Context { Description = "Proibido" };

				// Every permission flag is false for the reader, and each write operation throws.
				Assert.False(NewsData.Reader.CanCreateNews || NewsData.Reader.CanUpdate(objNews) || NewsData.Reader.CanCreateContext);
				Assert.Throws<NonAuthorizedOperationException>(() => NewsData.Reader.CreateNews());
				Assert.Throws<NonAuthorizedOperationException>(() => NewsData.Reader.SaveNews(objNews));
				Assert.Throws<NonAuthorizedOperationException>(() => NewsData.Reader.DeleteNews(objNews));
				Assert.Throws<NonAuthorizedOperationException>(() => NewsData.Reader.SaveContext(objContext));
			});
		}

		[Fact]
		public void SettingsFallBackToTheDefaultExtentWhenLeftEmpty()
		{
			InDomain(() =>
			{
				// The settings section is read inside the second domain.
				AlvoVex.GoldenNews.Settings objSettings = AlvoVex.GoldenNews.Util.GetSettings();

				// Empty entries fall back to the news extent, and ImagesPath resolves under the
				// base directory.
				Assert.Equal("news", objSettings.NewsExtentName);
				Assert.Equal("AlvoVex.GoldenNews.DataAccess.LightBaseDataAccess", objSettings.IDataAccessClassName);
				Assert.Equal(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "news/images"), objSettings.ImagesPath);
			});
		}
	}
}
