/*
 * Reads SMTP and mail-subject settings from an XML file beside the assembly and exposes them as
 * read-only properties of one lazily created instance. The first read of Instance runs the private
 * constructor, which finds the file, loads it and passes the document to InitializeSettings. Every
 * setting must exist and be non-empty, and the port must parse as an integer, or a
 * ConfigurationException is thrown. If construction throws, instance stays null, so a later
 * Instance read tries the load again.
 */
using System;
using System.Xml;
using System.Reflection;
using System.Configuration;


namespace AlvoVex.Apps.Web.GoldenNews
{
	public class Settings
	{
		private const string CONFIGURATION_FILENAME = "AlvoVex.Apps.Web.GoldenNews.Config";
		private const string SETTINGS_ELEMENT = "Settings";
		
		private static Settings instance;

		
		
		private string smtpServerName, smtpUserName, smtpPassword, mailSubjectTitle;
		private int smtpServerPort;

		private Settings() 
		{
			XmlDocument xmlDocument = new XmlDocument();
			// A null resolver keeps the loader from fetching external DTDs or entities that the
			// file refers to.
			xmlDocument.XmlResolver = null;
			
			string settingsFileUri = GetSettingsFileUri();

			try
			{
				xmlDocument.Load(settingsFileUri);
			}
			catch (Exception ex)
			{
				// Any load failure, such as a missing file or malformed XML, is wrapped with the
				// file name, and the original error is kept as the inner exception.
				throw new ConfigurationException("Erro ao tentar carregar o arquivo de configuração \"" + CONFIGURATION_FILENAME + "\"." + " O arquivo pode não existir, ou a seção \"Settings\" do arquivo não existe, ou tem elementos mal-formados.", ex);
			}

			InitializeSettings(xmlDocument);

		}

        public string MailSubjectTitle
		{
			get
				{
					return this.mailSubjectTitle;
				}
		}
		public string SmtpUserName
		{
			get
				{
					return this.smtpUserName;
				}
		}
		public string SmtpPassword
		{
			get
				{
					return this.smtpPassword;
				}
		}
		public string SmtpServerName
		{
			get
				{
					return this.smtpServerName;
				}
		}
		public int SmtpServerPort
		{
			get
				{
					return this.smtpServerPort;
				}
		}
		
		/**
		* Descobre o URI para o arquivo de configuração, que se encontra sempre no mesmo diretório que o assembly.
		*/
		private static string GetSettingsFileUri()
		{
			int lastBarIndex = Assembly.GetExecutingAssembly().CodeBase.LastIndexOf("/");

			// remove o nome do assembly para obter o diretório atual
			string assemblyDir = Assembly.GetExecutingAssembly().CodeBase.Remove(lastBarIndex+1, Assembly.GetExecutingAssembly().CodeBase.Length-1 - lastBarIndex);
			
			// the absolute URI for the configuration XML file
			return assemblyDir + CONFIGURATION_FILENAME;
		}

		
		/**
		* Inicializando settings a partir da seção XML de configuração.
		*/
		private void InitializeSettings(XmlDocument xmlDocument) 
		{
			

			XmlNodeList settingsNodes = xmlDocument.GetElementsByTagName(SETTINGS_ELEMENT);

			// Both zero and several Settings elements are rejected, and the element may sit at any
			// depth in the document.
			if (settingsNodes.Count != 1)
                throw new ConfigurationException("Deve haver exatamente uma seção \"Settings\" em \"" + CONFIGURATION_FILENAME + "\"");

			XmlNode settingsNode = settingsNodes[0];

			//SmtpServerName
			CheckSetting("SmtpServerName", settingsNode);
			this.smtpServerName = settingsNode["SmtpServerName"].InnerText;

			//SmtpServerPort
			CheckSetting("SmtpServerPort", settingsNode);
			// Text such as "25" becomes 25, while non-numeric or out-of-range text makes GetInt
			// throw.
			this.smtpServerPort = GetInt("SmtpServerPort", settingsNode["SmtpServerPort"].InnerText);

			//SmtpUserName
			CheckSetting("SmtpUserName", settingsNode);
			this.smtpUserName = settingsNode["SmtpUserName"].InnerText;

			//SmtpPassword
			CheckSetting("SmtpPassword", settingsNode);
			this.smtpPassword = settingsNode["SmtpPassword"].InnerText;

            //MailSubjectTitle
            CheckSetting("MailSubjectTitle", settingsNode);
            this.mailSubjectTitle = settingsNode["MailSubjectTitle"].InnerText;
		}

		private void CheckSetting(string settingName, XmlNode settingsNode) 
		{
			// Only the exact empty string is rejected, so text made only of whitespace passes this
			// check.
			if (settingsNode[settingName] == null || settingsNode[settingName].InnerText.Equals(""))
                throw new ConfigurationException("Parâmetro de configuração \"" + settingName + "\" inexistente ou vazio.");
		}
		
		public static Settings Instance
		{
			get
			{
				// Values are read once, and later edits to the file are not seen for the life of
				// the static field.
				if (instance == null) 
					instance = new Settings();
				
				return instance;

			}
		}
		private int GetInt(string settingName, string stringValue) 
		{
			try 
			{
				return Int32.Parse(stringValue);
			}
			catch (Exception) 
			{
                // The parse exception is replaced, not wrapped, so only the setting name reaches
                // the caller.
                throw new ConfigurationException("Parâmetro de Configuração \"" + settingName + "\" com valor inválido.");
			}
		}
	}

}
