namespace AlvoVex.GoldenNews
{
	/// <summary>
	/// Método que atualiza o banco de dados com as alterações efetuadas no objetos locais.
	/// </summary>
	public interface IUpdatable
	{
		/// <summary>
		/// Writes local changes back to storage.
		/// </summary>
		void Update();
	}
}
