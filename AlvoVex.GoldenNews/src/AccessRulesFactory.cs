using System;
using System.Reflection;
using AlvoVex.GoldenAccess;

namespace AlvoVex.GoldenNews
{
	/// <summary>
	/// Factory da AccessRules.
	/// </summary>
	internal sealed class AccessRulesFactory
	{
		/// <summary>
		/// Picks the configured rules class, or the administrator-only default when either setting
		/// is empty.
		/// </summary>
		public static AccessRules CreateAccessRules(User objUser)
		{
			AccessRules rules = null;

			// Carrega parâmetros do Web.Config na secção de configura誽o do GoldenNews
			Settings settings = Util.GetSettings();

			//Carrega o assembly de AccessRules dinamicamente
			if (settings.AccessRulesAssemblyName == "" || settings.AccessRulesClassName == "")
			{
				// Carrega com o padrão.
				rules = new DefaultAccessRules(objUser);
			}
			else
			{
				// The rules plug-in is looked up in the same folder as this assembly, as with data
				// access.
				string sAssemblyDir = Assembly.GetExecutingAssembly().CodeBase;
				Assembly rulesAssembly = Assembly.LoadFrom(sAssemblyDir.Substring(0, sAssemblyDir.LastIndexOf("/") + 1) +
					settings.AccessRulesAssemblyName + ".dll");
				rules = (AccessRules)rulesAssembly.CreateInstance(settings.AccessRulesClassName);

				// Reflection uses the parameterless constructor, so the user has to be attached
				// after creation.
				rules.SetUser(objUser);
			}

			return rules;
		}

	}
}
