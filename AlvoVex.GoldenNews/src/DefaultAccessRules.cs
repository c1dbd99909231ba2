using AlvoVex.GoldenAccess;
using AlvoVex.GoldenNews.Exceptions;

namespace AlvoVex.GoldenNews
{
	/// <summary>
	/// Regras de acesso padrão para notícias e contextos.
	/// </summary>
	internal class DefaultAccessRules : AccessRules
	{
		/// <summary>
		/// Every write and publish check requires IsAdm; reads carry no restriction.
		/// </summary>
		public DefaultAccessRules(User objUser) : base(objUser){}

		/// <summary>
		/// Método que verifica se o usuário logado possui privilégios de administrador.
		/// </summary>
		private void ValidateUser()
		{
			// Shared by all protected checks, so one flag decides create, update, delete and
			// publish for both news and contexts.
			if (!User.IsAdm)
				throw new NonAuthorizedOperationException("Usuário não tem privilégios suficientes para executar esta operação.");
		}

		/// <summary>
		/// Método que verifica se o usuário possui privilégios sobre notícias.
		/// Para notícias, o padrão é ser administrador.
		/// </summary>
		public override void CheckCreateNews()
		{
			ValidateUser();
		}

		/// <summary>
		/// Método que verifica se o usuário possui privilégios sobre notícias.
		/// </summary>
		public override void CheckGetNews(News objNews)
		{
			//em default não há restrição.
		}

		/// <summary>
		/// Método que verifica se o usuário possui privilégios sobre a publicação de coleção de notícias.
		/// </summary>
		public override void CheckGetNewsCollection()
		{
			//em default não há restrição.
		}
		
		/// <summary>
		/// Método que verifica se o usuário possui privilégios sobre a atualização de uma notícia.
		/// Para notícias, o padrão é ser administrador.
		/// </summary>
		public override void CheckUpdateNews(News objNews)
		{
			ValidateUser();
		}

		/// <summary>
		/// Método que verifica se o usuário tem privilégios para excluir uma notícia.
		/// Para notícias, o padrão é ser administrador.
		/// </summary>
		public override void CheckDeleteNews(News objNews)
		{
			ValidateUser();
		}

		/// <summary>
		/// Método que verifica se o usuário possui privilégios sobre a criação de um contexto.
		/// Para contextos, o padrão é ser administrador.
		/// </summary>
		public override void CheckCreateContext()
		{
			ValidateUser();
		}

		/// <summary>
		/// Método que verifica se o usuário possui privilégios sobre a obtenção de um contexto específico.
		/// </summary>
		public override void CheckGetContext()
		{
			//em default não há restrição.
		}

		/// <summary>
		/// Método que verifica se o usuário possui privilégios sobre a obtenção da coleção de contextos.
		/// </summary>
		public override void CheckGetContextCollection()
		{
			//em default não há restrição.
		}

		/// <summary>
		/// Método que verifica se o usuário possui privilégios sobre a publicacação biblioteca.
		/// Para publicação, o padrão é ser administrador.
		/// </summary>
		public override void CheckPublish()
		{
			ValidateUser();
		}

		/// <summary>
		/// Método que verifica se o usuário possui privilégios para atualizar um contexto.
		/// Para contextos, o padrão é ser administrador.
		/// </summary>
		public override void CheckUpdateContext()
		{
			ValidateUser();
		}

		/// <summary>
		/// Método que verifica se o usuário possui privilégios sobre a exclusão de um contexto.
		/// Para contextos, o padrão é ser administrador.
		/// </summary>
		public override void CheckDeleteContext()
		{
			ValidateUser();
		}
	}
}
