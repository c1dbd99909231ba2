using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AlvoVex.GoldenControls.Web.UI { 
	/// <summary>
	/// Container onde os controles de message serao atrelados
	/// </summary>
	[ToolboxItem(false)]
	public class MessageContainer: WebControl, INamingContainer {
		private string sText = "[Text]";
		private string sImageUrl = "";

		internal MessageContainer(string sText, string sImageUrl) {
			this.sText = sText;
			this.sImageUrl = sImageUrl;
		}//constructor

		/// <summary>
		/// Retorna o texto atrelado ao controle de message
		/// </summary>
		public string Text {
			get { return sText; }
		} 

		/// <summary>
		/// Retorna a url da imagem atrelada ao controle de message
		/// </summary>
		public string ImageUrl {
			get { return sImageUrl; }
		} 
	}//MessageContainer


	/// <summary>
	/// Classe base do controle MessageControl
	/// </summary>
	[ToolboxData("<{0}:MessageControl runat=server></{0}:MessageControl>")]
	public class MessageControl : WebControl, INamingContainer {
		/// <summary>
		/// Enumerador para o tipo de menssagem
		/// </summary>
		public enum MessageType { 
			mtCritical,
			mtExclamation,
			mtInformation,
			Error = mtCritical,
			ERROR = mtCritical,
			error = mtCritical,
			Warning = mtExclamation,
			Information = mtInformation,
			Info = mtInformation,
			Success = mtInformation,
			SUCCESS = mtInformation,
			Sucess = mtInformation
		}

		private string sCriticalImgUrl = "";
		private string sExclamationImgUrl = "";
		private string sInformationImgUrl = "";

		private string sText = "";

		private MessageType udtType = MessageType.mtExclamation;
		private ITemplate objTemplate = null;

		/// <summary>
		/// Children are built before the base binding so that data binding expressions inside the
		/// template see the container's Text and ImageUrl.
		/// </summary>
		public override void DataBind() {
			CreateChildControls();
			this.ChildControlsCreated = true;
			base.DataBind();
		}//DataBind

		protected override void CreateChildControls() {
			// Child controls are built only when a template exists and Text is non-empty, or at
			// design time when there is no HttpContext. An empty Text at run time renders no
			// message.
			if( objTemplate != null && (sText != "" || HttpContext.Current == null) ) {
				// Clearing first stops a second call, such as an explicit DataBind followed by the
				// framework's own pass, from adding the container twice.
				this.Controls.Clear();

				//If we are on designtime, draw with the [Text] text instead of sText
				MessageContainer objContainer = new MessageContainer(HttpContext.Current == null ? "[Text]" : sText, ImageUrl);

				//Inject the template controls into within the MessageContainer Container
				objTemplate.InstantiateIn(objContainer);

				//Add the Container to the control collection
				this.Controls.Add(objContainer);
			}//if 
		}//CreateChildControls
		
		/// <summary>
		/// At design time nobody calls DataBind, so it is forced here to get a preview with the
		/// placeholder text.
		/// </summary>
		protected override void Render(HtmlTextWriter writer) {
			if (HttpContext.Current == null)
				DataBind();
				
			base.Render(writer);
		}

		/// <summary>
		/// A content template
		/// </summary>
		[TemplateContainer(typeof(MessageContainer)), PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		public ITemplate Template {
			get { return objTemplate; }
			set { objTemplate = value; }
		}//Template

		/// <summary>
		/// URL da imagem de Critical.
		/// </summary>
		[Category("Images")]
		[NotifyParentProperty(true)]
		public string CriticalImgUrl {
			get { return sCriticalImgUrl; }
			set { sCriticalImgUrl = value; }
		}//CriticalImgUrl

		/// <summary>
		/// URL da imagem de Exclamação.
		/// </summary>
		[Category("Images")]
		[NotifyParentProperty(true)]
		public string ExclamationImgUrl {
			get { return sExclamationImgUrl; }
			set { sExclamationImgUrl = value; }
		}//ExclamationImgUrl

		/// <summary>
		/// URL da imagem de Informção.
		/// </summary>
		[Category("Images")]
		[NotifyParentProperty(true)]
		public string InformationImgUrl {
			get { return sInformationImgUrl; }
			set { sInformationImgUrl = value; }
		}//InformationImgUrl

		/// <summary>
		/// Retorna a ImageURL atual do controle de acordo com o tipo de mensagem selecionado
		/// </summary>
		[Browsable(false)]
		public string ImageUrl {
			get {
				// The URL is resolved relative to this control, so "~/" paths work. The image
				// depends on Type, which defaults to exclamation.
				switch (udtType) {
					case MessageType.mtCritical : 
						return ResolveUrl(sCriticalImgUrl);
					case MessageType.mtExclamation :
						return ResolveUrl(sExclamationImgUrl);
					case MessageType.mtInformation :
						return ResolveUrl(sInformationImgUrl);
					default:
						return "";
				}//switch
			}//get
		}// ImageUrl

		/// <summary>
		/// Texto que o controle de mensagem retornara
		/// </summary>
		[Browsable(false)]
		public string Text {
			get {return sText;}
			set {sText = value;}
		}//Text

		/// <summary>
		/// Tipo de mensagem (Critical, Exclamation ou Information)
		/// </summary>
		[Browsable(false)]
		public MessageType Type {
			get {
				return udtType;
			}
			set {
				udtType = value;
			}
		}//Type
	}//MessageControl
}//namespace AlvoVex.GoldenControls.Web.UI
