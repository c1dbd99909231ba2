// Stand-in for the Golden COM library's creatable classes (absent here): the members the code calls.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Golden
{
	/// <summary>A web request: its values are those its LBRequest decoded.</summary>
	public class RequestClass : ComObjects.ComObject, Request
	{
		static RequestClass() { Register(); }

		private GalmeNex.requestClass objLBRequest = new GalmeNex.requestClass();

		public string this[string sName]
		{
			get { return objLBRequest.GetValue(sName); }
		}

		public GalmeNex.request LBRequest
		{
			get { return objLBRequest; }
		}
	}

	/// <summary>A response: text written into Buffer, or binary content with its headers, or a redirection.</summary>
	public class ResponseClass : ComObjects.ComObject, Response
	{
		static ResponseClass() { Register(); }

		private string sBuffer = "";
		private object objBinaryBuffer = null;
		private Scripting.DictionaryClass objHeaders = new Scripting.DictionaryClass();
		private string sContentType = "text/html";
		private string sRedirectUrl = "";

		public string Buffer
		{
			get { return sBuffer; }
			set { sBuffer = value; }
		}

		public object BinaryBuffer
		{
			get { return objBinaryBuffer; }
			set { objBinaryBuffer = value; }
		}

		public object Headers
		{
			get { return objHeaders; }
		}

		public string ContentType
		{
			get { return sContentType; }
			set { sContentType = value; }
		}

		public string RedirectUrl
		{
			get { return sRedirectUrl; }
			set { sRedirectUrl = value; }
		}

		public void WriteLine(string sLine)
		{
			sBuffer += sLine + "\r\n";
		}
	}

	/// <summary>Recolours a GIF's palette as a gradient between two colours (AlvoVex.Drawing.Gif).</summary>
	public class GifClass : ComObjects.ComObject, Gif
	{
		static GifClass() { Register(); }

		public Array RedefinePallete(ref Array arrGif, string sFirstColor, string sLastColor)
		{
			using (Image objImage = Image.FromStream(new MemoryStream((byte[]) arrGif)))
			{
				AlvoVex.Drawing.Gif objGif = new AlvoVex.Drawing.Gif(objImage, PalleteClass.Hex(sFirstColor), PalleteClass.Hex(sLastColor), objImage.Palette.Entries.Length);
				using (Image objResult = objGif.RedefinePalette())
				{
					MemoryStream objStream = new MemoryStream();
					objResult.Save(objStream, ImageFormat.Gif);
					return objStream.ToArray();
				}
			}
		}
	}

	/// <summary>A gradient of colours between two, as "rrggbb;rrggbb;..." (AlvoVex.Drawing.Palette).</summary>
	public class PalleteClass : ComObjects.ComObject, Pallete
	{
		static PalleteClass() { Register(); }

		public string Build(ref int nItemPerColor, string sFirstColor, string sLastColor)
		{
			return String.Join(";", new AlvoVex.Drawing.Palette(nItemPerColor, Hex(sFirstColor), Hex(sLastColor)).Build());
		}

		internal static string Hex(string sColor)
		{
			return sColor.TrimStart('#');
		}
	}
}
