using AlvoVex.GoldenAccess;
using System;

namespace AlvoVex.GoldenNews
{
	/// <summary>
	/// Descreve o contrato para valida誽o dos direitos de acesso dos usu嬱ios aos objetos News e Context.
	/// </summary>
	public abstract class AccessRules
	{
		/// <summary>
		/// Stays null only when a plug-in is built with the parameterless constructor and SetUser
		/// has not yet run.
		/// </summary>
		private User objUser;
		/// <summary>
		/// Método vazio GoldenAccess.AccessRules()
		/// </summary>
		public AccessRules()
		{
			// Plug-ins created by reflection need this constructor; the factory supplies the user
			// afterwards through SetUser.
			objUser = null;
		}
		/// <summary>
		/// Método que retorna a instância do objeto Goldenccess.AccessRules()
		/// </summary>
		/// <param name="objUser">Instância do objeto AccessRules.</param>
		public AccessRules(User objUser)
		{
			SetUser(objUser);
		}
		/// <summary>
		/// Método que verifica se o usuário selecionado é o correto.
		/// </summary>
		/// <param name="objUser">Variável que receberá o usuário correto.</param>
		internal void SetUser(User objUser)
		{
			// A null user is refused, so once set, User is never null.
			if (objUser == null)
				throw new Exception("O usuário autenticado é inválido.");
			this.objUser = objUser;
		}
		/// <summary>
		/// Propriedade que determina o usuário logado.
		/// </summary>
		public User User
		{
			get {return objUser;}
		}
		/// <summary>
		/// Validações de seguran鏰 para criar uma nova not暍ia.
		/// </summary>
		public abstract void CheckCreateNews();
		/// <summary>
		/// Validações de seguran鏰 para atualizar a not暍ia pertencente ao objeto News informado.
		/// </summary>
		/// <param name="objNews">Not暍ia que se deseja atualizar.</param>
		public abstract void CheckUpdateNews(News objNews);
		/// <summary>
		/// Validações de seguran鏰 para deletar a not暍ia pertencente ao objeto News informado.
		/// </summary>
		/// <param name="objNews">Not暍ia que se deseja deletar.</param>
		public abstract void CheckDeleteNews(News objNews);
		/// <summary>
		/// Validações de seguran鏰 para obter a not暍ia pertencente ao objeto News informado.
		/// </summary>
		/// <param name="objNews">Not暍ia que se deseja obter.</param>
		public abstract void CheckGetNews(News objNews);
		/// <summary>
		/// Validações de seguran鏰 para obter a cole誽o de not暍ias.
		/// </summary>
		public abstract void CheckGetNewsCollection();
		/// <summary>
		/// Validações de seguran鏰 para criar um novo contexto.
		/// </summary>
		public abstract void CheckCreateContext();
		/// <summary>
		/// Validações de seguran鏰 para atualizar um contexto.
		/// </summary>
		public abstract void CheckUpdateContext();
		/// <summary>
		/// Validações de seguran鏰 para deletar um contexto.
		/// </summary>
		public abstract void CheckDeleteContext();
		/// <summary>
		/// Validações de seguran鏰 para obter um contexto.
		/// </summary>
		public abstract void CheckGetContext();
		/// <summary>
		/// Validações de seguran鏰 para obter a cole誽o de contextos.
		/// </summary>
		public abstract void CheckGetContextCollection();
		/// <summary>
		/// Validações de seguran鏰 para a publica誽o de uma not暍ia.
		/// </summary>
		public abstract void CheckPublish();
	}
}
