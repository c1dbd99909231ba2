// Stand-in for the GalmeNex COM library's request class (absent here): decodes query strings,
// url-encoded and multipart bodies into named values.
using System;
using System.Collections.Specialized;
using System.Text;
using System.Web;

namespace GalmeNex
{
	public class requestClass : ComObjects.ComObject, request
	{
		static requestClass() { Register(); }

		private NameValueCollection objValues = new NameValueCollection(StringComparer.OrdinalIgnoreCase);
		private string sMethod = "GET";

		public string Method
		{
			get { return sMethod; }
			set { sMethod = value; }
		}

		public void Clear()
		{
			objValues.Clear();
		}

		/// <summary>Adds the values of "a=1&amp;b=2" (url-encoded).</summary>
		public void Decode(string sData)
		{
			foreach (string sPair in sData.Split('&'))
			{
				if (sPair == "")
				{
					continue;
				}
				int nPos = sPair.IndexOf('=');
				string sName = nPos < 0 ? sPair : sPair.Substring(0, nPos);
				string sValue = nPos < 0 ? "" : sPair.Substring(nPos + 1);
				objValues.Add(HttpUtility.UrlDecode(sName), HttpUtility.UrlDecode(sValue));
			}
		}

		/// <summary>
		/// Adds the parts of a multipart/form-data body; the boundary is its first line. A file part
		/// gives its file name as value.
		/// </summary>
		public void MultiPartDecode(byte[] btData)
		{
			Encoding objLatin = Encoding.GetEncoding("iso-8859-1");
			string sBody = objLatin.GetString(btData);
			int nEnd = sBody.IndexOf("\r\n");
			if (nEnd <= 0)
			{
				return;
			}
			string sBoundary = sBody.Substring(0, nEnd);
			int nPos = nEnd + 2;
			while (true)
			{
				int nHeadersEnd = sBody.IndexOf("\r\n\r\n", nPos);
				int nNext = sBody.IndexOf("\r\n" + sBoundary, nPos);
				if (nHeadersEnd < 0 || nNext < 0 || nHeadersEnd > nNext)
				{
					break;
				}
				string sHeaders = sBody.Substring(nPos, nHeadersEnd - nPos);
				string sName = HeaderParameter(sHeaders, "name");
				string sFileName = HeaderParameter(sHeaders, "filename");
				int nStart = nHeadersEnd + 4;
				if (sName != null)
				{
					objValues.Add(sName, sFileName != null ? sFileName : Encoding.UTF8.GetString(btData, nStart, nNext - nStart));
				}
				nPos = nNext + 2 + sBoundary.Length;
				if (sBody.Length < nPos + 2 || sBody.Substring(nPos, 2) != "\r\n")
				{
					break;
				}
				nPos += 2;
			}
		}

		private static string HeaderParameter(string sHeaders, string sParameter)
		{
			string sKey = " " + sParameter + "=\"";
			int nPos = sHeaders.IndexOf(sKey, StringComparison.OrdinalIgnoreCase);
			if (nPos < 0)
			{
				sKey = ";" + sParameter + "=\"";
				nPos = sHeaders.IndexOf(sKey, StringComparison.OrdinalIgnoreCase);
			}
			if (nPos < 0)
			{
				return null;
			}
			nPos += sKey.Length;
			return sHeaders.Substring(nPos, sHeaders.IndexOf('"', nPos) - nPos);
		}

		/// <summary>The values given under a name, joined with ", "; null when none.</summary>
		internal string GetValue(string sName)
		{
			string[] asValues = objValues.GetValues(sName);
			return asValues == null ? null : String.Join(", ", asValues);
		}
	}
}
