using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using AlvoVex.Mail;
using AlvoVex.Mail.SmtpAuth;
using AlvoVex.GoldenAccess;
using AlvoVex.GoldenControls.Web.UI;
using AlvoVex.GoldenNews;

namespace AlvoVex.Apps.Web.GoldenNews
{
	/// <summary>
	/// Página Web para permitir o envio de emails sobre um anúncio.
	/// </summary>
	public class SendEmail : System.Web.UI.Page
	{

		#region Controles

		protected AlvoVex.GoldenPortal.Portal portal;
		protected System.Web.UI.WebControls.TextBox txtSubject;
		protected System.Web.UI.WebControls.LinkButton lbtSendEmail;
		protected System.Web.UI.WebControls.TextBox txtSendEmailTo;
		protected System.Web.UI.WebControls.TextBox txtSendEmailFrom;
		protected System.Web.UI.WebControls.RegularExpressionValidator vldtEmailFrom;
		protected System.Web.UI.WebControls.RequiredFieldValidator vldtEmailFromRequired;
		protected System.Web.UI.WebControls.RegularExpressionValidator vldtEmailTo;
		protected System.Web.UI.WebControls.RequiredFieldValidator vldtEmailToRequired;
		protected System.Web.UI.WebControls.RequiredFieldValidator vldtSubject;
		protected AlvoVex.GoldenControls.Web.UI.MessageControl objMessage;
		private WebUtil util;
		private System.ComponentModel.IContainer components;

		#endregion

		public SendEmail()
		{}
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Runs before anything else so a request without a usable portal user is redirected
			// before the request parameters are read.
			CheckApplication();

			string appName = Request.Params["appname"];

			// An absent or empty appname leaves util unset and NewsId unchanged.
			if (appName == null || appName.Equals(""))
				return;

			util = new WebUtil(this, appName, Context);

			NewsId = util.RetrieveNewsIdFromRequestParam();
		}

		private void CheckApplication()
		{
			// Verifica a presenca da sessao ou do cookie.
			try
			{
				if (GoldenNews == null)
					Response.Redirect("~");
			}
			catch (Exception)
			{
				// Any exception while building GoldenNews also sends the browser to the
				// application root.
				Response.Redirect("~");
			}

		}

		/// <summary>
		/// Builds a new instance on every access from the connected portal user; nothing is cached
		/// between calls.
		/// </summary>
		private AlvoVex.GoldenNews.GoldenNews GoldenNews
		{
			get
			{
				return new AlvoVex.GoldenNews.GoldenNews(this.portal.ConnectedApplicationManager.User);
			}
		}

		/// <summary> 
		/// Handler do click do botao para envio do email
		/// </summary>
		private void lbtSendEmail_Click(object sender, System.EventArgs e)
		{
			
			// The validators require the sender, the recipient and the subject, and check the
			// format of both addresses; nothing is sent while any of them fails.
			if (!Page.IsValid)
				return;

			try
			{

				News news = GoldenNews.GetNews(NewsId);
				
				Settings settings = Settings.Instance;

				// criar formatador de imagens para email
				INewsImageFormatter imageFormatter = util.GetEmailImageFormatter();
				
				EmailFormatter htmlFormatter = new EmailFormatter(news, imageFormatter);

				// Gerando objeto mensagem de email
				EmailMessage message = htmlFormatter.Format();

				// Preenche os dados do email.
				message.FromAddress = new EmailAddress(txtSendEmailFrom.Text);
				message.AddToAddress(txtSendEmailTo.Text);
				// The configured title is prepended to the text the user typed.
				message.Subject = Settings.Instance.MailSubjectTitle + txtSubject.Text; 

				// Preenche os dados do SmtpServer
				SmtpServer smtpServer = new SmtpServer(settings.SmtpServerName, settings.SmtpServerPort);
				
				smtpServer.SmtpAuthToken = new SmtpAuthToken(settings.SmtpUserName, settings.SmtpPassword);

				message.Send(smtpServer);

				// envia mensagem de confirmação para a tela.
				this.Page.RegisterStartupScript("emailSuccess", "<script language=\"javascript\"> alert(\"E-Mail enviado com sucesso!\"); </script>");

			}
			catch (Exception ex)
			{
				// Failures from loading the news, parsing an address or sending all end here and
				// are shown in objMessage.
				HandleMessage("Erro ao enviar email. Causa: " + ex.Message, MessageControl.MessageType.error);
			}
		}

    private void HandleMessage(string message, MessageControl.MessageType messageType)
    {
      objMessage.Text = message;
      objMessage.Type = messageType;
      objMessage.DataBind();
    }

	private long NewsId {
		get
		{
			// Kept in ViewState so it survives postbacks; a value that was never set reads as 0.
			return Convert.ToInt64(this.ViewState["NewsId"]);
		}
		set
		{
			this.ViewState["NewsId"] = value;	
		}
	}


	#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.components = new System.ComponentModel.Container();
			this.portal = new AlvoVex.GoldenPortal.Portal(components);
			this.lbtSendEmail.Click += new System.EventHandler(this.lbtSendEmail_Click);
			this.portal.AllowAnonymousUser = false;
			this.portal.ApplicationRegion = "";
			this.portal.Description = "Portal para Envio de Email";
			this.portal.PortalName = "Portal";
			this.portal.WebForm = this;
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

	}
}
