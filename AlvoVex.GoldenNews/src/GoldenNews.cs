using System;
using System.Collections;
using AlvoVex.GoldenNews.DataAccess;
using AlvoVex.GoldenNews.Exceptions;
using AlvoVex.GoldenAccess;

namespace AlvoVex.GoldenNews
{
	/// <summary>
	/// Classe de manutenção de notícias.
	/// </summary>
	public class GoldenNews
	{

		/// <summary>
		/// Shared process-wide instance from DataAccessFactory, not one per GoldenNews object.
		/// </summary>
		IDataAccess objDataAccess;
		private User objUser;
		private AccessRules objAccessRules;

		/// <summary>
		/// Leaves the rules null; a subclass must set User before calling any operation that checks
		/// rights.
		/// </summary>
		protected GoldenNews() 
		{
			objUser = null;
			objDataAccess = DataAccessFactory.GetDataAccess();
			objAccessRules = null;
		}

		/// <summary>
		/// Método construtor do Goldeweb.GoldenNews.
		/// </summary>
		/// <param name="objUser">Instância do usuário.</param>
		public GoldenNews(User objUser)
		{
			// Goes through the setter so the access rules are built for this user.
			User = objUser;
			objDataAccess = DataAccessFactory.GetDataAccess();
		}

		/// <summary>
		/// Seleciona o usuário a ser verificado.
		/// </summary>
		protected User User
		{
			get {return objUser;}
			set
			{
				if (value != null)
				{
					// Rules are created before the user is stored, so a failure in the factory
					// leaves the previous user and rules in place.
					objAccessRules = AccessRulesFactory.CreateAccessRules(value);
					objUser = value;
				}
				else
				{
					throw new Exception("O usuário autenticado é inválido.");
				}
			}
		}

		/// <summary>
		/// Método que retorna a coleção classificada de notícias da base de dados.
		/// </summary>
		public ICollection GetNews()
		{
			// Reading the list is checked first; only the publish check below is allowed to fail
			// quietly.
			objAccessRules.CheckGetNewsCollection();
			try
			{
				// Users allowed to publish see every item, including unpublished ones; anyone else
				// falls back to the published list only.
				objAccessRules.CheckPublish();
				return objDataAccess.GetSortedNews(
					Util.GetSettings().NewsSortField, SortType.Desc);
			}
			catch (NonAuthorizedOperationException)
			{
				// tratável para lista de notícias...
				return objDataAccess.GetSortedPublishedNews(
					Util.GetSettings().NewsSortField, SortType.Desc);
			}
		}

		/// <summary>
		/// Método que verifica se o usuário possui privilégios para criar uma notícia no banco de dados.
		/// </summary>
		public bool CanCreateNews
		{
			// Each Can* member runs the matching check and maps only
			// NonAuthorizedOperationException to false; other errors still propagate.
			get
			{
				try
				{
					objAccessRules.CheckCreateNews();
					return true;
				}
				catch(NonAuthorizedOperationException)
				{
					return false;
				}
			}
		}

		/// <summary>
		/// Método que verifica se o usuário possui privilégios para criar uma categoria no banco de dados.
		/// </summary>
		public bool CanCreateContext
		{
			get
			{
				try
				{
					objAccessRules.CheckCreateContext();
					return true;
				}
				catch(NonAuthorizedOperationException)
				{
					return false;
				}
			}
		}

		/// <summary>
		/// Método que verifica se o usuário possui privilégios para atualizar uma categoria no banco de dados.
		/// </summary>
		public bool CanUpdateContext
		{
			get
			{
				try
				{
					objAccessRules.CheckUpdateContext();
					return true;
				}
				catch(NonAuthorizedOperationException)
				{
					return false;
				}
			}
		}

		/// <summary>
		/// Método que verifica se o usuário possui privilégios para deletar uma categoria no banco de dados.
		/// </summary>
		public bool CanDeleteContext
		{
			get
			{
				try
				{
					objAccessRules.CheckDeleteContext();
					return true;
				}
				catch(NonAuthorizedOperationException)
				{
					return false;
				}
			}
		}

		/// <summary>
		/// Método que verifica se o usuário tem privilégios para publicar uma notícia no banco de dados.
		/// </summary>
		public bool CanPublishNews
		{
			get
			{
				try
				{
					objAccessRules.CheckPublish();
					return true;
				}
				catch(NonAuthorizedOperationException)
				{
					return false;
				}
			}
		}
		
		/// <summary>
		/// Método que verifica se o usuário possui privilégios para atualizar uma notícia no banco de dados.
		/// </summary>
		public bool CanUpdate(News news)
		{
			try
			{
				objAccessRules.CheckUpdateNews(news);
				return true;
			}
			catch(NonAuthorizedOperationException)
			{
				return false;
			}
		}

		/// <summary>
		/// Método que verifica se o usuário possui privilégios para excluir uma notícia no banco de dados.
		/// </summary>
		public bool CanDelete(News news)
		{
			try
			{
				objAccessRules.CheckDeleteNews(news);
				return true;
			}
			catch(NonAuthorizedOperationException)
			{
				return false;
			}
		}

		/// <summary>
		/// Método que retorna a instância de uma notícia criada.
		/// </summary>
		public News CreateNews()
		{
			// The rights check runs before the object exists, so unauthorized callers never
			// receive a News.
			objAccessRules.CheckCreateNews();

			News nova = new News();
			// The creator is stamped from the current user's login at creation time.
			nova.Creator = objUser.Login; //dono é o criador
			return nova;
		}

		/// <summary>
		/// Método que exclui a notícia passada no parâmetro na base de dados.
		/// </summary>
		/// <param name="newsToDelete">Notícia a ser excluída.</param>
		public void DeleteNews(News newsToDelete)
		{
			objAccessRules.CheckDeleteNews(newsToDelete);

			objDataAccess.DeleteNews(newsToDelete.Id);
		}

		/// <summary>
		/// Método que salva a notícia passada no parâmetro na base de dados.
		/// </summary>
		/// <param name="newsToSave">Notícia a ser salvada.</param>
		public void SaveNews(News newsToSave)
		{
			// The update rule guards both new and existing items; there is no separate create
			// check on save.
			objAccessRules.CheckUpdateNews(newsToSave);

			newsToSave.ValidateInfo();

			// NEW_NEWS_ID marks an item never stored, so it is inserted instead of updated.
			if (newsToSave.Id == -1)
				objDataAccess.AddNews(newsToSave);
			else
				objDataAccess.SaveNews(newsToSave);
		}
		
		/// <summary>
		/// Obtém uma coleção de notícias dado um contexto e uma News.
		/// </summary>
		/// <param name="contextId">Contexto.</param>
		/// <param name="newsId">News.</param>
		/// <returns>Coleção de notícias.</returns>
		public ICollection GetRelatedNews(long contextId, long newsId)
		{
			// No access check is made here.
			return objDataAccess.GetRelatedNews(contextId, newsId);
		}

		/// <summary>
		/// Obtém a notícia dado um código
		/// </summary>
		/// <param name="lNewsId">Código da notícia.</param>
		/// <returns>Instância da notícia.</returns>
		public News GetNews(long lNewsId)
		{
			// The item is fetched before the check because CheckGetNews receives the News itself.
			News news = objDataAccess.GetNews(lNewsId);
			objAccessRules.CheckGetNews(news);

			return news;
		}

		/// <summary>
		/// Método que retorna a coleção de notícias baseado na quantidade.
		/// </summary>
		public ICollection GetLastNews(int iLastNumber)
		{
			objAccessRules.CheckGetNewsCollection();
			try
			{
				// Sorted by headline flag, newest-first order being up to the storage plug-in;
				// published state is not filtered here.
				return objDataAccess.GetSortedLastNews(
					iLastNumber, "isheadline", SortType.Desc);
			}
			catch (Exception e)
			{
				// Wraps any storage failure, keeping the original as the inner exception.
				throw new Exception("Não foi possível carregar as notícias especificadas. Causa: " + e.Message, e);
			}
		}
		/// <summary>
		/// Get an image from a given key.
		/// </summary>
		/// <param name="lNewsId">The news id.</param>
		/// <param name="sImageKey">The image key.</param>
		/// <returns>Image object.</returns>
		public Image GetImage(long lNewsId, string sImageKey)
		{
			// Returned without an access check.
			return objDataAccess.GetImage(lNewsId, sImageKey);
		}
		/// <summary>
		/// Método que retorna a instância de uma categoria criada.
		/// </summary>
		public Context CreateContext()
		{
			// No rights check on creation; SaveContext enforces the update rule when it is stored.
			return new Context();
		}

		/// <summary>
		/// Método que retorna a coleção classificada dos contextos da base de dados.
		/// </summary>
		public ICollection GetContexts()
		{
			objAccessRules.CheckGetContextCollection();

			return objDataAccess.GetContexts();
		}

		/// <summary>
		/// Obtém uma instância da categoria.
		/// </summary>
		/// <param name="lContextId">Identificação da categoria.</param>
		/// <returns>Instância da categoria.</returns>
		public Context GetContext(long lContextId)
		{
			objAccessRules.CheckGetContext();

			return objDataAccess.GetContext(lContextId);
		}

		/// <summary>
		/// Delete a given context.
		/// </summary>
		/// <param name="lContextId">The Context Id.</param>
		public void DeleteContext(long lContextId)
		{
			objAccessRules.CheckDeleteContext();
			
			objDataAccess.DeleteContext(lContextId);
		}

		/// <summary>
		/// Método que salva a categoria passada no parâmetro na base de dados.
		/// </summary>
		/// <param name="contextToSave">Categoria a ser salva.</param>
		public void SaveContext(Context contextToSave)
		{
			objAccessRules.CheckUpdateContext();

			// Rights are checked before content, so an unauthorized user gets the access error
			// even for invalid data.
			contextToSave.ValidateInfo();

			if (contextToSave.Id == -1)
				objDataAccess.AddContext(contextToSave);
			else
				objDataAccess.SaveContext(contextToSave);
		}
	}
}
