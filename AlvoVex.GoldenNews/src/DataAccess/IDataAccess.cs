using System.Collections;

namespace AlvoVex.GoldenNews.DataAccess
{
    /// <summary>
    /// Passed to the storage plug-in to choose sort direction.
    /// </summary>
    public enum SortType
    {
        Asc,
        Desc
    }
	/// <summary>
	/// Define as operações que representam as ações de Banco de Dados na NewsProvider.
	/// </summary>
	public interface IDataAccess
	{
		/// <summary>
		/// Method that returns the relation name of NewsImage
		/// </summary>
		string NewsImageRelationName 
		{
			get;
		}

		/// <summary>
		/// Method that returns the relation name of NewContext.
		/// </summary>
		string NewsContextRelationName 
		{
			get;
		}

		void DeleteContext(long contextId);
		
		ICollection GetContexts();

		Context GetContext(long contextId);

		void SaveContext(Context contextToSave);

		void AddContext(Context contextToAdd);

		void DeleteNews(long newsId);
		
		News GetNews(long newsId);

		Image GetImage(long newsId, string imageKey);
					
		ICollection GetSortedLastNews(int lastNewsCount, string fieldNameToSortBy, SortType sortType);

		ICollection GetSortedPublishedNews(string fieldNameToSortBy, SortType sortType);

		ICollection GetSortedNews(string fieldNameToSortBy, SortType sortType);

		ICollection GetRelatedNews(long lContextId, long newsId);

		void AddNews(News newsToAdd);

		void SaveNews(News newsToSave);
	}
}
