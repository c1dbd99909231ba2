namespace AlvoVex.Web.UI
{
	using System;
	using System.ComponentModel;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	/// <summary>
	/// Controle para exibição de mensagens.
	/// </summary>
	[ToolboxData("<{0}:MessageControl runat=server></{0}:MessageControl>")]
	public class MessageControl : WebControl, INamingContainer
	{
		/// <summary>
		/// Define os tipos das mensagens que são exibidas pelo MessageControl
		/// </summary>
		public enum MessageType
		{
			mtCritical, mtExclamation, mtInformation
		}

		private string sCriticalImgUrl = "";
		private string sExclamationImgUrl = "";
		private string sInformationImgUrl = "";
		private string sText = "";
		private MessageType udtType = MessageType.mtExclamation;
		private ITemplate objTemplate = null;

		#region Métodos para disparar eventos
		/// <summary>
		/// Realiza uma ligação com os dados da propriedade Text.
		/// </summary>
		public override void DataBind()
		{
			// Children are rebuilt on each DataBind so the template uses the current Text and
			// Type, and they are marked as created so EnsureChildControls does not build them
			// again.
			this.CreateChildControls();
			this.ChildControlsCreated = true;
			base.DataBind();
		}

		#endregion
		#region Crição dos Controles
		/// <summary>
		/// Cria os controles filhos a partir do template.
		/// </summary>
		protected override void CreateChildControls()
		{
			// At run time the template is only instantiated when there is text; without an
			// HttpContext (the designer) it is always built, with "[Text]" as sample text.
			if (this.objTemplate != null && (this.sText != "" || System.Web.HttpContext.Current == null))
			{
				this.Controls.Clear();
				MessageContainer c = new MessageContainer(System.Web.HttpContext.Current == null ? "[Text]" : this.sText, this.ImageUrl);
				this.objTemplate.InstantiateIn(c);
				this.Controls.Add(c);
			}
		}
		#endregion
		#region Render
		/// <summary>
		/// Sobrecarga do método Render
		/// </summary>
		/// <param name="writer">HtmlTextWriter a ser utilizado</param>
		protected override void Render(HtmlTextWriter writer)
		{
			// With no HttpContext (design time) DataBind is called here so the preview has the
			// template children.
			if (HttpContext.Current == null)
				this.DataBind();
			base.Render(writer);
		}
		#endregion
		#region Propriedades

		/// <summary>
		/// Object com a formatação da mensagem.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[TemplateContainer(typeof(MessageContainer))]
		public ITemplate Template
		{
			get { return this.objTemplate; }
			set { this.objTemplate = value; }
		}
		/// <summary>
		/// Aplica-se a propriedade <c>ImageUrl</c> quando <c>type</c> for do tipo <see cref="MessageType.mtCritical"/>.
		/// </summary>
		[Category("Images")]
		[NotifyParentProperty(true)]
		public string CriticalImgUrl
		{
			get { return this.sCriticalImgUrl; }
			set { this.sCriticalImgUrl = value; }
		}

		/// <summary>
		/// Aplica-se a propriedade <c>ImageUrl</c> quando <c>type</c> for do tipo <see cref="MessageType.mtExclamation"/>
		/// </summary>
		[Category("Images")]
		[NotifyParentProperty(true)]
		public string ExclamationImgUrl
		{
			get { return this.sExclamationImgUrl; }
			set { this.sExclamationImgUrl = value; }
		}

		/// <summary>
		/// Aplica-se a propriedade <c>ImageUrl</c> quando <c>type</c> for do tipo <see cref="MessageType.mtInformation"/>
		/// </summary>
		[Category("Images")]
		[NotifyParentProperty(true)]
		public string InformationImgUrl
		{
			get { return this.sInformationImgUrl; }
			set { this.sInformationImgUrl = value; }
		}
		/// <summary>
		/// Caminho para o arquivo de imagem relativo ao diretório da aplicação.
		/// </summary>
		/// <remarks>
		/// A propriedade <c>ImageUrl</c> depende da propriedade do <c>Type</c> to controle para ser setada
		/// </remarks>
		[Browsable(false)]
		public string ImageUrl
		{
			get
			{
				// ImageUrl is derived from Type on each read, so a change to Type or to the image
				// URLs shows at the next bind.
				switch (this.udtType)
				{
					case MessageType.mtCritical: return ResolveUrl(sCriticalImgUrl);
					case MessageType.mtExclamation: return ResolveUrl(sExclamationImgUrl);
					case MessageType.mtInformation: return ResolveUrl(sInformationImgUrl);
					default: return "";
				}
			}
		}
		/// <summary>
		/// Texto a ser exibido na mensagem.
		/// </summary>
		[Browsable(false)]
		public string Text
		{
			get { return this.sText; }
			set { this.sText = value; }
		}
		/// <summary>
		/// Tipo da mensagem a ser exibida
		/// </summary>
		[Browsable(false)]
		public MessageType Type
		{
			get { return this.udtType; }
			set { this.udtType = value; }
		}
		#endregion
	}
	/// <summary>
	/// Container do controle que fornece um objeto para controlar a exibição da mensagem.
	/// </summary>
	[ToolboxItem(false)]
	public class MessageContainer : WebControl, INamingContainer
	{
		/// <summary>
		/// "[Text]" is the same sample text MessageControl passes when there is no HttpContext.
		/// </summary>
		private string sText = "[Text]";
		private string sImageUrl = "";

		/// <summary>
		/// The constructor is internal, so containers come only from MessageControl and their
		/// values cannot change afterwards.
		/// </summary>
		internal MessageContainer(string sText, string sImageUrl)
		{
			this.sText = sText;
			this.sImageUrl = sImageUrl;
		}
		#region Propriedades
		/// <summary>
		/// Texto.
		/// </summary>
		public string Text
		{
			get { return this.sText; }
		}
		/// <summary>
		/// Url da imagem.
		/// </summary>
		public string ImageUrl
		{
			get { return this.sImageUrl; }
		}
		#endregion
	}
}
