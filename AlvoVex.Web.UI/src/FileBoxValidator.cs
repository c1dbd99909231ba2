using System;
using System.ComponentModel;
using System.Web;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;

namespace AlvoVex.Web.UI
{
	/// <summary>
	/// Checks the file chosen in a FileBox against Accept, a comma-separated list of extensions
	/// such as "pdf,doc".
	/// </summary>
	public class FileBoxValidator : BaseValidator
	{
		private const string SCRIPT_NAME = "fileboxvalidator";
		public const string DEFAULT_SCRIPT_URL = "/aspnet_client/alvovex/scripts/fileboxvalidator.js";

		public FileBoxValidator()
		{
			this.ScriptFile = FileBoxValidator.DEFAULT_SCRIPT_URL;
			this.Accept = "";
		}

		private string IsValidScript()
		{
			string script ="<script language=\"JavaScript\">\n"
										 +	"\t<!--\n"
										 +	"\tfunction IsValid_" + this.ClientID + "(sender, args)\n"
										 +	"\t{\n"	
										 +  "\t\tdots = args.Value.split(\".\");\n"
										 +	"\t\tfileType = dots[dots.length-1];\n"
										 +	"\t\tif(\"" + Accept + "\".toLowerCase().indexOf(fileType.toLowerCase()) == -1)\n"
										 +	"\t\t{\n"
										 +	"\t\t\treturn args.IsValid=false;\n"
										 +	"\t\t}\n"
										 +	"\t\treturn args.IsValid=true; \n"
										 +	"\t}\n"			 
										 +	"\t// -->\n"
										 +	"</script>\n";
			return script;
		}

		#region Overrides
		/// <summary>
		/// Renderiza os atributos do controle
		/// </summary>
		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			base.AddAttributesToRender(writer);
			// Atributos que serão enviados ao controle criado pelo RegisterExpandoAttribute
			writer.AddAttribute("evaluationfunction", "ValidateFileBox");
			writer.AddAttribute("clientvalidationfunction", "IsValid_" + this.ClientID);
		}
		/// <summary>
		/// Valida o controle no servidor.
		/// </summary>
		protected override bool EvaluateIsValid()
		{
			string file = "";
					
			file = file = base.GetControlValidationValue( base.ControlToValidate );

            // No file chosen counts as valid; requiring a file is left to other validators.
            if ( file == null || file == "" )
            {
                // Estou considerando o lado ruim, que não passou nenhum arquivo.
                return true;
            }

			FileInfo fileinfo = new FileInfo ( file );
			string ext = fileinfo.Extension.ToLower();
			return !(("," + Accept.ToLower() + ",").IndexOf( "," + ext.Replace( ".", "" ) + ",") == -1);
		}
		/// <summary>
		/// Cria o script no cliente carregando um arquivo *.js externo
		/// </summary>
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender (e);
			if ( this.EnableClientScript )
			{
				// The external script is registered once per page even when several validators are
				// on it.
				if ( ! this.Page.IsClientScriptBlockRegistered (FileBoxValidator.SCRIPT_NAME))
                {
					this.Page.RegisterClientScriptBlock(SCRIPT_NAME, "<script language=\"javascript\" src=\"" + ScriptFile + "\"></script>");
                }
				// Registra o script que faz a verificação do arquivo uma vez por validador.
				if ( ! this.Page.IsClientScriptBlockRegistered (@"IsValid_" + this.ClientID))
					this.Page.RegisterClientScriptBlock(@"IsValid_" + this.ClientID, IsValidScript());
			}
        }

        private void RegisterWebUIValidationStript()
        {
            // Este código faz a mesma coisa que o acima e ainda adiciona o js do WebUIValidation.
            string fs = this.GetClientScriptLocation();
            string wuivpath = fs + @"WebUIValidation.js";
            this.Page.Response.Write("<script language=\"javascript\" src=\"" + wuivpath + "\"></script>");
            this.Page.Response.Write("<script language=\"javascript\" src=\"" + ScriptFile + "\"></script>");
        }

        private string GetClientScriptLocation()
        {
            // Verifica as configurações da página no web.config
            IDictionary systemwebSectionInner = (IDictionary)HttpContext.Current.GetConfig("system.web/webControls");
            string clientScriptsLoc = null;

            if (systemwebSectionInner != null)
                clientScriptsLoc = (string)systemwebSectionInner["clientScriptsLocation"];

            // Fills the version placeholder, so a setting with "{0}" and "{1}" gets "system_web"
            // and, for example, "2_0_50727".
            if (clientScriptsLoc.IndexOf("{0}") > 0)
            {
                Version ver = System.Environment.Version;
                string fullVer = ver.Major + "_" + ver.Minor + "_" + ver.Build;
                clientScriptsLoc = string.Format(clientScriptsLoc, "system_web", fullVer);
            }

            // A leading slash makes the path root-relative.
            if (!clientScriptsLoc.StartsWith("/"))
                clientScriptsLoc = "/" + clientScriptsLoc;

            return clientScriptsLoc;
        }

		#endregion Fim Overrides

		#region Propriedades Públicas
		///<summary>Define a script que implementa as validações no lado cliente do controle.</summary>
		[DefaultValue(FileBoxValidator.DEFAULT_SCRIPT_URL), 
		Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Description(@"Url do código JavaScript do controle.")]
		public string ScriptFile
		{
			get
			{
				return (ViewState["scriptfile"].ToString());
		}
			set
			{
				ViewState["scriptfile"] = value;
			}
		}
		///<summary>Extensões dos arquivos que podem ser enviados</summary>
		[DefaultValue(""),
		Description("Lista de extensões, separadas por vígula, dos arquivos válidos para o controle.")]
		public string Accept
		{
			get
			{
				return (ViewState["accept"].ToString());
		}
			set
			{
				ViewState["accept"] = value;
			}
		}

		#endregion
	}
}
