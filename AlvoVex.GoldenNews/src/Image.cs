using System;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using AlvoVex.Golden.Drawing;
using AlvoVex.GoldenNews.Exceptions;

namespace AlvoVex.GoldenNews
{
	/// <summary>
	/// Define as características da imagem de uma NewProvider.
	/// </summary>
	public class Image
	{
		/// <summary>
		/// Empty key, used for an image with no key.
		/// </summary>
		public const string NULL_IMAGE_KEY = "";

		public Image() {}

		/// <summary>
		/// The path given here is read in place of the stored file until the image is saved.
		/// </summary>
		public Image(string tempPath)
		{
			newPath = tempPath;
		}

		#region properties

		private string path;
        private string label;
        private string extension;
        private string key;
        private string newPath;

		/// <summary>
		/// Método que retorna o título da imagem.
		/// </summary>
		public string Label
		{
			get {return label;}
			set {label = value;}
		}

		/// <summary>
		/// Método que retorna a extensão de uma imagem.
		/// </summary>
		public string Extension 
		{
			get {return extension;}
			set {extension = value;}
		}

		/// <summary>
		/// Método que retorna o nome chave de uma imagem.
		/// </summary>
		public string Key 
		{
			get {return key;}
			set {key = value;}
		}

		#endregion

		#region GetData agregation
		/// <summary>
		/// Reads the whole file into memory; returns null when the file is absent.
		/// </summary>
		private byte[] GetData()
		{
			string sPath = AbsolutePath;
			// A temporary upload path, when set, wins over the stored path under ImagesPath.
			if (TempPath != null && TempPath != "")
			{
				sPath = TempPath;
			}
			if (!File.Exists(sPath)) 
            {
                return null;
            }
            else
            {
                using( FileStream objFileStream = File.OpenRead(sPath) ) 
                {
                   	byte[] imgBytes = new byte[objFileStream.Length];
                    // A single Read may return fewer bytes than asked; the array is sized to the
                    // file length.
                    objFileStream.Read(imgBytes, 0, imgBytes.Length);
                    return imgBytes;
                }
            }
		}

		/// <summary>
		/// Método que retorna os dados de imagem.
		/// </summary>
		/// <param name="iWidth">Tamanho da imagem.</param>
		/// <param name="iHeight">Altura da imagem.</param>
		/// <returns>Dados de imagem.</returns>
		public byte[] GetData(int iWidth, int iHeight)
		{
			// Missing or empty data is returned as is; each GetData call here reads the file
			// again.
			if (GetData() == null || GetData().Length <= 0) return GetData();
			// Only both sizes zero or negative means no resize; one positive size is passed on to
			// the resizer.
			if (iWidth <= 0 && iHeight <= 0) return GetData();

			System.Drawing.Bitmap objBitmap = null;  
			try  
			{
				objBitmap = ByteArrayToBitmap(GetData());              
				// The output keeps the source format through RawFormat.
				return ResizeImage(objBitmap, iWidth, iHeight);
			} 
			finally 
			{
				if (objBitmap != null)  objBitmap.Dispose();
			}
		}

		private System.Drawing.Bitmap ByteArrayToBitmap(byte[] objImageBytes)
		{
			Stream stream = new MemoryStream(objImageBytes);
			try
			{
				return new System.Drawing.Bitmap(stream);
			} 
			catch 
			{
				stream.Close();
				throw;
			}
		}
		
		private byte[] ResizeImage(System.Drawing.Bitmap objBitmap, int iWidth, int iHeight)
		{
			BitmapResizer objBitmapResizer = new BitmapResizer();
			System.Drawing.Bitmap objResizedBitmap = objBitmapResizer.Resize(objBitmap, iWidth, iHeight);
				
			Stream stream = new MemoryStream();
			try
			{
				objResizedBitmap.Save(stream, objBitmap.RawFormat);
				byte[] imgBytes = new byte[stream.Length];
				// The stream is rewound after Save, since Save leaves the position at the end.
				stream.Position = 0;
				stream.Read(imgBytes, 0, (int)stream.Length);
				return imgBytes;
			} 
			finally 
			{
				objResizedBitmap.Dispose();
				stream.Close();
			}
		}
		#endregion

		#region format types

		/// <summary>
		/// A new table is built on every call; lookups are by lower-case extension without a dot,
		/// e.g. "JPG" becomes "jpg".
		/// </summary>
		private static Hashtable GetImageTypes()
		{
			Hashtable table = new Hashtable();

			table.Add("jpg", "jpg");
			table.Add("gif", "gif");
			table.Add("jpeg", "jpeg");
			table.Add("png", "png");

			return table;
		}

		/// <summary>
		/// Method that verifies an image type.
		/// </summary>
		/// <param name="sImageType">The image type.</param>
		/// <returns>True if the image type is supported.</returns>
		public static bool IsValidImageType(string sImageType)
		{
			// Throws on a null type because ToLower is called first.
			return GetImageTypes()[sImageType.ToLower()] != null;
		}
		#endregion

		#region absolute paths
		/// <summary>
		/// Método que retorna o caminho da imagem.
		/// </summary>
		public string Path 
		{
			get {return path;}
			set {path = value;}
		}

		public string AbsolutePath
		{
			get 
			{
				// Joined with a backslash, so Path should be relative, e.g. ImagesPath "C:\img"
				// and Path "a.png" give "C:\img\a.png"; reading ImagesPath throws if it is unset
				// or missing.
				return string.Format("{0}\\{1}", Util.GetSettings().ImagesPath, Path);
			}
		}

		public string TempPath
		{
			get {return newPath;}
			set {newPath = value;}
		}
		#endregion
	}
}
