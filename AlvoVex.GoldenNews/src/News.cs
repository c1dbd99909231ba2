using System;
using System.Collections;
using System.Xml.Schema;
using AlvoVex.GoldenNews.Exceptions;

namespace AlvoVex.GoldenNews
{
	/// <summary>
	/// Class that defines a NewsProvider.
	/// </summary>
	public class News
	{
		/// <summary>
		/// Id of an item not yet stored; SaveNews inserts when it sees it.
		/// </summary>
		public const int NEW_NEWS_ID = -1;

		#region collections

		private IList contextList;

		private IList imageList;

		#endregion

		#region properties

		private long lId;
		private DateTime creationDate;
		private string creator;
        private DateTime newsDate;
		private DateTime beginDate;
        private DateTime endDate;	
		private string headline;	
		private string text;	
		private string summary;	
		private string source;
		private string author;
		private DateTime modifyingDate;	
		private string lastModifier;	
		private bool isPublished;	
		private bool isHeadline;


		/// <summary>
		/// Images taken off the item are kept here until ClearRemovedImageCollection, so storage
		/// can delete their files and rows on save.
		/// </summary>
		private IList removedImages;

		private void InitializeNews()
		{
			Id = NEW_NEWS_ID;
			IsPublished = false;

			contextList = CreateList();

			imageList = CreateList();

			removedImages = CreateList();
		}

		private IList CreateList()
		{
			return new ArrayList();
		}

		/// <summary>
		/// Método que retorna o ID da News.
		/// </summary>
		public long Id
		{
			get {return lId;}
			set {lId = value;}
		}

		/// <summary>
		/// Método que retorna a data de criação da News.
		/// </summary>
		public DateTime CreationDate
		{
			get {return creationDate;}
			set {creationDate = value;}
		}

		/// <summary>
		/// Método que retorna a usuário responsável pela criação da News.
		/// </summary>
		public string Creator
		{
			get {return creator;}
			set {creator = value;}
		}

        /// <summary>
        /// Método que retorna a data de cadastro da News.
        /// </summary>
        public DateTime NewsDate
        {
            get { return newsDate; }
            set { newsDate = value; }
        }
		/// <summary>
		/// Método que retorna a data de ínicio da publicação da News.
		/// </summary>
		public DateTime BeginDate 
		{
			get {return beginDate;}
			set {beginDate = value;}
		}

		/// <summary>
		/// Método que retorna a data de fim da publicação da News.
		/// </summary>
		public DateTime EndDate 
		{
			get {return endDate;}
			set {endDate = value;}
		}

		/// <summary>
		/// Método que retorna a notícia principal.
		/// </summary>
		public string Headline
		{
			get {return headline;}
			set {headline = value;}
		}

		/// <summary>
		/// Método que retorna o texto principal da notícia.
		/// </summary>
		public string Text
		{
			get {return text;}
			set {text = value;}
		}

		/// <summary>
		/// Método que retorna o resumo da notícia.
		/// </summary>
		public string Summary
		{
			get {return summary;}
			set {summary = value;}
		}
		
		/// <summary>
		/// Método que retorna a fonte da notícia.
		/// </summary>
		public string Source
		{
			get {return source;}
			set {source = value;}
		}

		/// <summary>
		/// Método que retorna o autor da notícia.
		/// </summary>
		public string Author
		{
			get {return author;}
			set {author = value;}
		}

		/// <summary>
		/// Método que retorna a data de modificação da notícia.
		/// </summary>
		public DateTime ModifyingDate 
		{
			get {return modifyingDate;}
			set {modifyingDate = value;}
		}

		/// <summary>
		/// Método que retorna o usuário responsável pela modificação da notícia.
		/// </summary>
		public string LastModifier 
		{
			get {return lastModifier;}
			set {lastModifier = value;}
		}

		/// <summary>
		/// Método que verifica se a notícia está publicada.
		/// </summary>
		public bool IsPublished 
		{
			get {return isPublished;}
			set {isPublished = value;}
		}
		/// <summary>
		/// Método que verifica se a notícia está no main.
		/// </summary>
		public bool IsHeadline	
		{
			get {return isHeadline;}
			set {isHeadline = value;}
		}
		
		/// <summary>
		///	Gets the news image collection
		/// </summary>
		public ICollection Images
		{
			get {return imageList;}
		}

		/// <summary>
		/// Returns the first match by key, or null when none matches.
		/// </summary>
		public Image GetImageByKey(string key)
		{
			foreach (Image image in Images)
			{
				if (image.Key == key)
					return image;
			}
			return null;
		}

		public Image GetImageByIndex(int index)
		{
			// Throws when the index is out of range.
			return (Image)imageList[index];
		}

		/// <summary>
		/// Method that add an image to image collection.
		/// </summary>
		/// <param name="image">The image object.</param>
		public void Add(Image image)
		{
			imageList.Add(image);
		}

		/// <summary>
		/// Method that remove image from image collection.
		/// </summary>
		/// <param name="imageKey">The image key.</param>
		public void RemoveImageByKey(string imageKey)
		{
			// Only the last image with the key is removed, then the loop stops; a missing key does
			// nothing.
			for (int i = imageList.Count - 1; i >= 0; i--)
			{
				Image del = (Image)imageList[i];
				if (del.Key == imageKey)
				{
					removedImages.Add(del);
					imageList.Remove(del);
					return;
				}
			}
		}

		public void RemoveAllImages()
		{
			// Every image is moved to the removed list before the list is emptied.
			foreach (Image del in Images)
			{
				removedImages.Add(del);
			}
			imageList.Clear();
		}
		
		public IEnumerable RemovedImages
		{
			get {return removedImages;}
		}

		public void ClearRemovedImageCollection()
		{
			removedImages.Clear();
		}

		/// <summary>
		/// Method that gets the news context collection.
		/// </summary>
		public IList Contexts
		{
			get {return contextList;}
		}
		#endregion

		/// <summary>
		/// Funcão que valida as informações no objeto News;
		/// Em caso informações inválidas, é lancada a exceção PropertyValueException;
		/// </summary>
		public void ValidateInfo()
		{
			Settings settings = Util.GetSettings();

			//1. valida data de início e fim de publicação
			if (settings.PublishingInterval)
			{
				// Dates are compared only when PublishingInterval is on; equal begin and end dates
				// pass.
				if (this.BeginDate > this.EndDate)
				{
					throw new PropertyValueException("A data final de publicação deve ser maior ou igual a data inicial.");
				}
			}
			//2. valida data de cadastro
			if (this.NewsDate == Util.UNDEFINED_DATE)
			{
				throw new PropertyValueException("A data de cadastro da notícia deve ser informada.");
			}
			//3. valida notícia
			if (this.Text == null || this.Text == "")
			{
				throw new PropertyValueException("O texto da notícia deve ser informado.");
			}
		}

		public News()
		{
			InitializeNews();

			// obteve datas..
			NewsDate = DateTime.Today;
			CreationDate = DateTime.Today;
		}
	}
}
