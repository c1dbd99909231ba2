using System;
using System.Configuration;
using AlvoVex.GoldenNews.Exceptions;

namespace AlvoVex.GoldenNews
{
	/// <summary>
	/// Class that defines useful methods for GoldenNews.
	/// </summary>
	public class Util
	{
		public static readonly DateTime UNDEFINED_DATE = System.DateTime.MinValue;

		/// <summary>
		/// Method that convert DateTime to DBNull.Value or DateTime Object.
		/// </summary>
		/// <param name="dtDateTime">DateTime value.</param>
		/// <returns>DBNull.Value or DateTime object.</returns>
		public static object DateTimeToObject(DateTime dtDateTime)
		{
			// MinValue maps to DBNull so an unset date is stored as null.
			if (dtDateTime == System.DateTime.MinValue)
			{
				return System.DBNull.Value;
			}
				return dtDateTime;
		}
		/// <summary>
		/// Method that convert object to DateTime object.
		/// </summary>
		/// <param name="objObject">Object/DBNull.Value.</param>
		/// <returns>Date object or DateTime.MinValue.</returns>
		public static DateTime ObjectToDateTime(object objObject)
		{
			// Throws on a null argument; DBNull becomes UNDEFINED_DATE, and any other non-date
			// type fails the cast.
			if (objObject.GetType() == System.DBNull.Value.GetType())
			{
				return UNDEFINED_DATE;
			}
			else
			{
				return (DateTime) objObject;
			}
		}

		public static bool GetBool(object objObject)
		{
			// Storage may return flags as signed bytes; only 1 counts as true, any other type
			// counts as false.
			if (objObject.GetType() == (System.Type.GetType("System.SByte")))
			{
				return ((sbyte)objObject == 1);
			}
			return ((objObject.GetType() == (System.Type.GetType("System.Boolean"))) && ((bool)objObject));
		}

		/// <summary>
		/// Método que retorna o valor dos parâmetros definidos no arquivo de configuração.
		/// </summary>
		/// <returns>Objeto com os parâmetros de configuração.</returns>
		public static Settings GetSettings()
		{
			// The runtime caches the section, so NewsConfigHandler runs once per application
			// domain.
			Settings oSettings = (Settings) ConfigurationSettings.GetConfig(Settings.SECTION_NAME);
			if (oSettings == null) 
			{
				throw new SettingsException(
					"Seção de Configuração do GoldenNews não definida no arquivo de configuração.");
			}
			return oSettings;
		}
	}
}
