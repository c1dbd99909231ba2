using System;
using System.Reflection;
using AlvoVex.GoldenNews.DataAccess.Exceptions;

namespace AlvoVex.GoldenNews.DataAccess
{
	/// <summary>
	/// Factory de DataAccess.
	/// </summary>
	internal sealed class DataAccessFactory
	{
		/// <summary>
		/// Cached for the whole process after the first successful load; a failed load leaves it
		/// null so the next call retries.
		/// </summary>
		private static IDataAccess objIDataAccessInstance = null;
		
		/// <summary>
		/// Method que retorna a Inst泑cia da classe de acesso a banco de dados.
		/// </summary>
		/// <returns>Inst泑cia da classe de acesso a banco de dados.</returns>
		public static IDataAccess GetDataAccess()
		{
			if (objIDataAccessInstance == null)
			{
				//Carrega o assembly de DataAccess dinamicamente
                Settings settings = Util.GetSettings();
                // An empty class name is rejected before any assembly load, so the error names the
                // missing setting rather than a load failure.
                if (settings.IDataAccessClassName == null || settings.IDataAccessClassName == "")
                    throw new NotDefinedDataAccessException("Não foi definido o campo IDataAccessClassName na sessão de configuração do GoldenNews");

				// CodeBase is a URI with forward slashes, so the folder is everything up to the
				// last '/'; the plug-in must sit beside this assembly.
				string sAssemblyDir = Assembly.GetExecutingAssembly().CodeBase;
				try 
                {
                    Assembly dataAccessorAssembly = Assembly.LoadFrom(sAssemblyDir.Substring(0, sAssemblyDir.LastIndexOf("/") + 1) + settings.IDataAccessAssemblyName + ".dll");
                    // CreateInstance returns null when the class is not found, so a wrong name can
                    // leave the cache null without throwing here.
                    object dataAccessor = dataAccessorAssembly.CreateInstance(settings.IDataAccessClassName);
                    objIDataAccessInstance = (IDataAccess) dataAccessor;
				}
				catch (Exception objEx)
				{
                    // Any load, create or cast failure becomes this exception; only the inner
                    // message is kept.
                    throw new NotDefinedDataAccessException("Não foi possível carregar o Assembly de DataAccess '"
                        + settings.IDataAccessAssemblyName + ".dll', ou criar a instância da classe '" + settings.IDataAccessClassName + "'. Causa: " + objEx.Message);					
				}
			}

			return objIDataAccessInstance;
		}

	}
}
