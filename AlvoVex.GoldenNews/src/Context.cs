using AlvoVex.GoldenNews.Exceptions;

namespace AlvoVex.GoldenNews
{
	/// <summary>
	/// Define as características dos Context as quais as NewProvider estão relacionadas.
	/// </summary>
	public class Context
	{
		/// <summary>
		/// Marks a context not yet stored; SaveContext adds rather than updates when Id is -1.
		/// </summary>
		internal const long NEW_CONTEXT_ID = -1;

		private long id;

		public Context() : this(NEW_CONTEXT_ID)
		{
		}

		public Context(long id)
		{
			this.id = id;
		}

		/// <summary>
		/// Starts empty so ValidateInfo rejects a context whose description was never set.
		/// </summary>
		private string description = "";

		#region Properties
		
		/// <summary>
		/// Método que retorna a identificação da categoria da News.
		/// </summary>
		public long Id
		{
			get {return id;}
			set {id = value;}
		}

		/// <summary>
		/// Método que retorna a descrição da categoria da News.
		/// </summary>
		public string Description
		{
			get {return description;}
			set {description = value;}
		}

		#endregion
	
		/// <summary>
		/// Método que verifica se o objeto Context criado contem todas as informações necessárias.
		/// </summary>
		public void ValidateInfo()
		{
			// Only the empty string is rejected; null or whitespace passes this check.
			if (Description == "")
				throw new PropertyValueException("A descrição do contexto deve ser informada.");
		}
	}
}
