/*
 * Renders an image picker web control and serves session-held bitmaps over HTTP. ImageBox keeps
 * its settings and its Deleted and EditMode flags in ViewState. Property setters and button click
 * handlers rebuild the child table through CreateChildControls, which picks a button layout from
 * ReadOnly, EditMode and HasImage. In edit mode a file input is added, and OnPreRender wires its
 * onchange to a client function named preview from the registered script. ImageHttpHandler reads a
 * session key from the request and writes either the full bitmap or a thumbnail of it to the
 * response.
 */
using System;
using System.IO;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using AlvoVex.Web;
using System.Drawing.Design;

namespace AlvoVex.Web.UI
{
	/// <summary>
	/// Validators attached to this control check FileName, which yields a name for either an upload
	/// or a kept ImageUrl, and is empty after a delete with no new upload.
	/// </summary>
	[ToolboxData("<{0}:ImageBox runat=server></{0}:ImageBox>"), ValidationProperty("FileName"), System.ComponentModel.Designer(typeof(AlvoVex.Web.UI.Design.CompositeControlDesigner))]	
	public class ImageBox : WebControl, INamingContainer
	{
		#region Variáveis Estáticas para Valores Default
		private const string DEFAULT_NO_IMAGE_URL = @"/aspnet_client/alvovex/images/no_image.gif";
		private const string DEFAULT_ZOOM_IMAGE_URL = @"/aspnet_client/alvovex/images/zoom.gif";
		private const string DEFAULT_ZOOM_TOOLTIP = "Ampliar";
		private const string DEFAULT_EDIT_IMAGE_URL = @"/aspnet_client/alvovex/images/edit.gif";
		private const string DEFAULT_EDIT_TOOLTIP = "Editar";
		private const string DEFAULT_DELETE_IMAGE_URL = @"/aspnet_client/alvovex/images/delete.gif";
		private const string DEFAULT_DELETE_TOOLTIP = "Remover";
		private const string DEFAULT_CANCEL_IMAGE_URL = @"/aspnet_client/alvovex/images/cancel.gif";
		private const string DEFAULT_CANCEL_TOOLTIP = "Cancelar";
		private const bool DEFAULT_READONLY = false;
		private const string DEFAULT_SCRIPT_URL = @"/aspnet_client/alvovex/scripts/imagebox.js";

		/// <summary>
		/// Key for the script block, so a page holding several ImageBoxes emits the script tag only
		/// once.
		/// </summary>
		private const string SCRIPT_NAME = "ImageBox";

		private const int DEFAULT_WIDTH = 150;
		private const int DEFAULT_HEIGHT = 150;
		#endregion
		#region Variáveis
		/// <summary>
		/// Reassigned by CreateChildControls; hifFile is assigned only when the edit layout is
		/// built.
		/// </summary>
		private HtmlInputFile hifFile;
		private HyperLink imagePreview;
		private LinkButton lbtDelete;
		private LinkButton lbtEdit;
		private HyperLink lbtZoom;
		private LinkButton lbtCancel;
		private System.Web.UI.WebControls.Image imageTag;
		#endregion
		#region Construtor
		/// <summary>
		/// Seeding these entries keeps the bool casts in the getters from unboxing null. Each
		/// property setter here sees a changed value and rebuilds the children, so imagePreview and
		/// imageTag exist before OnPreRender. ImageUrl is not seeded and stays null until set.
		/// </summary>
		public ImageBox()
		{
			ViewState["ReadOnly"] = DEFAULT_READONLY;			
			ViewState["EditMode"] = false;
			ViewState["Deleted"] = false;
			
			ViewState["ShowZoomButton"] = true;
			ViewState["NoImageUrl"] = DEFAULT_NO_IMAGE_URL;

			ZoomButtonToolTip = DEFAULT_ZOOM_TOOLTIP;
			ZoomButtonImageUrl = DEFAULT_ZOOM_IMAGE_URL;

			EditButtonToolTip = DEFAULT_EDIT_TOOLTIP;
			EditButtonImageUrl = DEFAULT_EDIT_IMAGE_URL;

			DeleteButtonToolTip = DEFAULT_DELETE_TOOLTIP;
			DeleteButtonImageUrl = DEFAULT_DELETE_IMAGE_URL;

			CancelButtonToolTip = DEFAULT_CANCEL_TOOLTIP;
			CancelButtonImageUrl = DEFAULT_CANCEL_IMAGE_URL;
		}
		#endregion
		#region Propriedades
		/// <summary>
		/// Marks the image as removed without clearing ImageUrl, so Cancel can restore it.
		/// </summary>
		private bool Deleted
		{
			get
			{
				return ((bool) ViewState["Deleted"]);
			}
			set
			{
				ViewState["Deleted"] = value;
			}
		}

		/// <summary>
		/// True while the file input and Cancel button are shown instead of the normal buttons.
		/// </summary>
		private bool EditMode
		{
			get
			{
				return ((bool) ViewState["EditMode"]);
			}
			set
			{
				ViewState["EditMode"] = value;
			}
		}

		/// <summary>
		/// A pending delete counts as no image, even though ImageUrl still holds a value.
		/// </summary>
		private bool HasImage() {
			return ImageUrl != "" && ImageUrl != null && !Deleted;
		}
		#endregion

		#region Overrides
		/// <summary>
		/// Only the setter is overridden. A rebuild is needed because CreateImagePreview copies
		/// Width onto the inner Image, and it runs only on a real change.
		/// </summary>
		public override Unit Width
		{
			set
			{
				if (this.Width != value)
				{					
					base.Width = value;
					CreateChildControls();
				}
			}
		}

		public override Unit Height
		{
			set
			{
				if (this.Height != value)
				{				
					base.Height = value;
					CreateChildControls();
				}
			}
		}
		#endregion

		#region Propriedades
		/// <summary>
		/// The setters below share one pattern: store in ViewState and rebuild the children only
		/// when the value differs, so the rendered buttons follow the new setting at once.
		/// </summary>
		[Category("Behavior")]
		[Description("Define se o controle é somente de leitura.")]
		[DefaultValue(false)]
		public bool ReadOnly
		{
			get
			{
				return (bool) ViewState["ReadOnly"];
			}
			set
			{
				if (value != this.ReadOnly)
				{
					ViewState["ReadOnly"] = value;
					CreateChildControls();
				}
			}
		}

		[Category("Appearance")]
		[DefaultValue(true)]
		[Description("Define se o botão de zoom vai aparecer no controle.")]
		public bool ShowZoomButton
		{
			get
			{
				return (bool) ViewState["ShowZoomButton"];
			}
			set
			{
				if (value != this.ShowZoomButton)
				{
					ViewState["ShowZoomButton"] = value;
					CreateChildControls();
				}
			}
		}

		[Category("Behavior")]
		[DefaultValue("Ampliar")]
		[Description("ToolTip do botão de zoom do controle.")]
		public string ZoomButtonToolTip
		{
			get
			{
				return (string) ViewState["ZoomButtonToolTip"];
			}
			set
			{
				if (value != this.ZoomButtonToolTip)
				{
					ViewState["ZoomButtonToolTip"] = value;
					CreateChildControls();
				}
			}
		}

		[Category("Appearance")]
		[DefaultValue(@"/aspnet_client/alvovex/images/zoom.gif")]
		[Description("Url da imagem do botão de zoom do controle.")]
		[Editor(typeof(UrlEditor), typeof(UITypeEditor))]
		public string ZoomButtonImageUrl
		{
			get
			{
				return (string) ViewState["ZoomButtonImageUrl"];
			}
			set
			{
				if (value != this.ZoomButtonImageUrl)
				{
					ViewState["ZoomButtonImageUrl"] = value;
					CreateChildControls();
				}
			}
		}

		[Category("Behavior")]
		[DefaultValue("Editar")]
		[Description("ToolTip do botão de editar do controle.")]
		public string EditButtonToolTip
		{
			get
			{
				return (string) ViewState["EditButtonToolTip"];
			}
			set
			{
				if (value != this.EditButtonToolTip)
				{
					ViewState["EditButtonToolTip"] = value;
					CreateChildControls();
				}
			}
		}

		[Category("Appearance")]
		[DefaultValue(@"/aspnet_client/alvovex/images/edit.gif")]
		[Description("Url da imagem do botão de editar do controle.")]
		[Editor(typeof(UrlEditor), typeof(UITypeEditor))]
		public string EditButtonImageUrl
		{
			get
			{
				return (string) ViewState["EditButtonImageUrl"];
			}
			set
			{
				if (value != this.EditButtonImageUrl)
				{
					ViewState["EditButtonImageUrl"] = value;
					CreateChildControls();
				}
			}
		}

		[Category("Behavior")]
		[DefaultValue("Remover")]
		[Description("ToolTip do botão de remover do controle.")]
		public string DeleteButtonToolTip
		{
			get
			{
				return (string) ViewState["DeleteButtonToolTip"];
			}
			set
			{
				if (value != this.DeleteButtonToolTip)
				{
					ViewState["DeleteButtonToolTip"] = value;
					CreateChildControls();
				}
			}
		}

		[Category("Appearance")]
		[DefaultValue(@"/aspnet_client/alvovex/images/delete.gif")]
		[Description("Url da imagem do botão de remover do controle.")]
		[Editor(typeof(UrlEditor), typeof(UITypeEditor))]
		public string DeleteButtonImageUrl
		{
			get
			{
				return (string) ViewState["DeleteButtonImageUrl"];
			}
			set
			{
				if (value != this.DeleteButtonImageUrl)
				{
					ViewState["DeleteButtonImageUrl"] = value;
					CreateChildControls();
				}
			}
		}

		[Category("Behavior")]
		[DefaultValue("Cancelar")]
		[Description("ToolTip do botão de cancelar do controle.")]
		public string CancelButtonToolTip
		{
			get
			{
				return (string) ViewState["CancelButtonToolTip"];
			}
			set
			{
				if (value != this.CancelButtonToolTip)
				{
					ViewState["CancelButtonToolTip"] = value;
					CreateChildControls();
				}
			}
		}

		[Category("Appearance")]
		[DefaultValue(@"/aspnet_client/alvovex/images/cancel.gif")]
		[Description("Url da imagem do botão de cancelar do controle.")]
		[Editor(typeof(UrlEditor), typeof(UITypeEditor))]
		public string CancelButtonImageUrl
		{
			get
			{
				return (string) ViewState["CancelButtonImageUrl"];
			}
			set
			{
				if (value != this.CancelButtonImageUrl)
				{
					ViewState["CancelButtonImageUrl"] = value;
					CreateChildControls();
				}
			}
		}

		/// <summary>
		/// Unlike the other setters, this one always rebuilds and always leaves edit mode, even for
		/// the same value. Deleted is not reset here.
		/// </summary>
		[Category("Appearance")]
		[Description("A Url da imagem a ser exibida no controle.")]
		[Editor(typeof(UrlEditor), typeof(UITypeEditor))]
		public string ImageUrl
		{
			get
			{
				return (string) ViewState["imageUrl"];
			}
			set
			{
				EditMode = false;
				ViewState["imageUrl"] = value;
				CreateChildControls();
			}
		}

		[Category("Appearance")]
		[DefaultValue(@"/aspnet_client/alvovex/images/no_image.gif")]
		[Description("A Url da imagem a ser exibida no controle quando o controle não tiver imagem.")]
		[Editor(typeof(UrlEditor), typeof(UITypeEditor))]
		public string NoImageUrl
		{
			get
			{
				return (string) ViewState["NoImageUrl"];
			}
			set
			{
				if (value != this.NoImageUrl)
				{
					ViewState["NoImageUrl"] = value;
					CreateChildControls();
				}
			}
		}

		/// <summary>
		/// A plain field, not view state. The property is private, so only this default or code in
		/// this class changes it.
		/// </summary>
		private string scriptFile = DEFAULT_SCRIPT_URL;

		/// <summary>
		/// URL do JScript do controle.
		/// </summary>
		[DefaultValue(DEFAULT_SCRIPT_URL)]
		[Description("Url do código JavaScript do controle.")]
		[Editor(typeof(UrlEditor), typeof(UITypeEditor))]
		private string ScriptFile
		{
			get{ return this.scriptFile;}
			set{this.scriptFile = value;}
		}
	
		#endregion
		
		#region Protected Methods
		/// <summary>
		/// Chooses one of four button rows. Editable and editing gives file input plus Cancel.
		/// Editable with an image gives Delete, Edit and an optional Zoom. Editable with no image
		/// gives Edit, plus Cancel after a delete. ReadOnly gives Zoom only when there is an image.
		/// The image cell spans three columns to sit above up to three button cells.
		/// </summary>
		protected override void CreateChildControls()
		{
			// Setters call this repeatedly; clearing first keeps tables from stacking up.
			Controls.Clear();
			
			Table tblHolder = new Table();
			TableRow trImg = new TableRow();
			TableCell cellImg = new TableCell();
			
			cellImg.Attributes.Add("align","center");
			cellImg.Attributes.Add("width", "100%");
			cellImg.Attributes.Add("colspan", "3");

			
			imagePreview = CreateImagePreview();
			cellImg.Controls.Add(imagePreview);			
			trImg.Cells.Add(cellImg);
			tblHolder.Rows.Add(trImg);
			
			TableRow trButtons = new TableRow();

			
			if (!ReadOnly && EditMode)
			{			
				hifFile = CreateHtmlInputFile();
				TableCell cell = new TableCell();
				cell.Controls.Add(hifFile);
				trButtons.Cells.Add(cell);


				lbtCancel = CreateCancelButton();
				TableCell cell2 = new TableCell();
				cell2.Controls.Add(lbtCancel);
				trButtons.Cells.Add(cell2);
			}
			else if (!ReadOnly && HasImage())
			{
				lbtDelete = CreateDeleteButton();
				TableCell cell = new TableCell();
				cell.Controls.Add(lbtDelete);
				trButtons.Cells.Add(cell);
							
				lbtEdit = CreateEditButton();
				TableCell cell2 = new TableCell();
				cell2.Controls.Add(lbtEdit);
				trButtons.Cells.Add(cell2);

				if (ShowZoomButton)
				{
					lbtZoom = CreateZoomButton();
					TableCell cell3 = new TableCell();
					cell3.Controls.Add(lbtZoom);
					trButtons.Cells.Add(cell3);
				}
			}
			else  if (!ReadOnly)
			{
				lbtEdit = CreateEditButton();
				TableCell cell = new TableCell();
				cell.Attributes.Add("align", "center");
				cell.Controls.Add(lbtEdit);
				trButtons.Cells.Add(cell);		
				
				if (Deleted) {
					lbtCancel = CreateCancelButton();
					TableCell cell2 = new TableCell();
					cell2.Attributes.Add("align","center");
					cell2.Controls.Add(lbtCancel);
					trButtons.Cells.Add(cell2);
				}

			}
			else
			{				
				if (ShowZoomButton && HasImage())
				{
					lbtZoom = CreateZoomButton();
					TableCell cell = new TableCell();
					cell.Attributes.Add("align","center");
					cell.Controls.Add(lbtZoom);
					trButtons.Cells.Add(cell);
				}
			}

			tblHolder.Rows.Add(trButtons);
			Controls.Add(tblHolder);
		}

		/// <summary>
		/// Passed lower-cased to the client preview call as the allowed extensions.
		/// </summary>
		public string Accept
		{
			get {
				return ".jpeg, .jpg";
			}
		}

		/// <summary>
		/// Runs after postback click handlers, so the layout they rebuilt is the one wired here.
		/// Nothing is wired when ScriptFile is empty.
		/// </summary>
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender (e);

			if (ScriptFile != "")
			{
				if (hifFile != null) {
					hifFile.Attributes.Add("id", hifFile.ClientID);
					// Produces, for example, preview("fileId","linkId", "imgId",".jpeg, .jpg")
					// using the children's client IDs.
					hifFile.Attributes.Add("onchange", "preview(\""+
						hifFile.ClientID + "\",\"" + imagePreview.ClientID+ "\", \""+imageTag.ClientID+"\",\""+Accept.ToLower()+"\")");
				}
				// Explicit id attributes let the client script find these elements by their
				// ClientID.
				imagePreview.Attributes.Add("id", imagePreview.ClientID);
				imageTag.Attributes.Add("id", imageTag.ClientID);

				if(!Page.IsClientScriptBlockRegistered(SCRIPT_NAME))
				{
					this.Page.RegisterClientScriptBlock(SCRIPT_NAME,
						"<script language=\"javascript\" src=\"" + ScriptFile + "\"></script>");
				}
			}
		}
		#endregion
		
		#region Métodos privados
		/// <summary>
		/// A HyperLink with ImageUrl renders as an image with Text as its alternate text, and it
		/// opens the full image in a new window. View state is off because the button is rebuilt
		/// from properties on every request.
		/// </summary>
		private HyperLink CreateZoomButton() {
			HyperLink lb = new HyperLink();
			lb.EnableViewState = false;
			
			lb.Text = ZoomButtonToolTip;
			lb.ImageUrl=ZoomButtonImageUrl;
			lb.Target = "_BLANK";
			lb.NavigateUrl=ImageUrl;			
			lb.EnableViewState = false;
			return lb;
		}

		/// <summary>
		/// CausesValidation is false so page validators, including one on FileName, cannot block
		/// entering edit mode. The image URL is concatenated into raw HTML unencoded.
		/// </summary>
		private LinkButton CreateEditButton() 
		{
			LinkButton lb = new LinkButton();
			lb.CausesValidation = false;

			lb.ToolTip = EditButtonToolTip;
			lb.Text="<img src=\""+ EditButtonImageUrl +
				"\" border=\"0\">";

			lb.Click += new EventHandler(lbtEdit_Click);
			lb.EnableViewState = false;
			return lb;
		}

		/// <summary>
		/// Same shape as the Edit button, but its click only flags the image as deleted.
		/// </summary>
		private LinkButton CreateDeleteButton()
		{
			LinkButton lb = new LinkButton();
			lb.CausesValidation = false;
			lb.ToolTip = DeleteButtonToolTip;
			lb.Text="<img src=\""+DeleteButtonImageUrl+
				"\" border=\"0\">";
		
			lb.Click += new EventHandler(lbtDelete_Click);
			lb.EnableViewState = false;
			return lb;
		}

		private HtmlInputFile CreateHtmlInputFile()
		{
			return new HtmlInputFile();
		}

		/// <summary>
		/// Used both to leave edit mode and to undo a delete.
		/// </summary>
		private LinkButton CreateCancelButton()
		{
			LinkButton lb = new LinkButton();
			lb.CausesValidation = false;
			lb.ToolTip = CancelButtonToolTip;
			lb.Text="<img src=\""+CancelButtonImageUrl+
				"\" border=\"0\">";
		
			lb.Click += new EventHandler(lbtCancel_Click);
			lb.EnableViewState = false;
			return lb;
		}

		/// <summary>
		/// Also sets the imagePreview and imageTag fields that OnPreRender uses. CssClass, Width
		/// and Height are copied onto the inner image only here. The link gets a target only when
		/// there is an image and ShowZoomButton is on; otherwise it has no target and wraps the
		/// placeholder.
		/// </summary>
		private HyperLink CreateImagePreview()
		{
			imagePreview = new HyperLink();
			imagePreview.Target = "_blank";

			imageTag = new System.Web.UI.WebControls.Image();
			imageTag.CssClass = CssClass;
			if (!Width.IsEmpty)
				imageTag.Width = Width;

			if (!Height.IsEmpty)
				imageTag.Height = Height;

			if (HasImage())
			{
				imageTag.ImageUrl = ImageUrl;
				if (ShowZoomButton)
					imagePreview.NavigateUrl = ImageUrl;
			}
			else
				imageTag.ImageUrl = NoImageUrl;
			
			imagePreview.Controls.Add(imageTag);
			return imagePreview;
		}
		#endregion
		
		#region Event Handlers
		/// <summary>
		/// Switches to the file-input layout.
		/// </summary>
		private void lbtEdit_Click(object sender, EventArgs e)
		{
			EditMode = true;
			CreateChildControls();
		}

		/// <summary>
		/// Leaves edit mode and clears a pending delete, so an existing ImageUrl shows again.
		/// </summary>
		private void lbtCancel_Click(object sender, EventArgs e)
		{
			EditMode = false;
			if (Deleted)
				Deleted = false;
			CreateChildControls();
		}

		/// <summary>
		/// ImageUrl is left intact; HasImage now reports false, giving the Edit-plus-Cancel layout.
		/// </summary>
		private void lbtDelete_Click(object sender, EventArgs e)
		{			
			Deleted = true;			
			CreateChildControls() ;
		}
		#endregion
		#region Propriedades Públicas
		/// <summary>
		/// EnsureChildControls builds the children first. The result stays null until an edit
		/// layout has been built.
		/// </summary>
		[Browsable(false)]
		public HtmlInputFile HtmlInputFile
		{
			get
			{
				EnsureChildControls();
				return hifFile;
			}
		}

		/// <summary>
		/// A non-empty upload takes precedence over the existing image's name.
		/// </summary>
		[Browsable(false)]
		public string FileName
		{
			get
			{
				string tempFileName = "";
				// The last path segment of ImageUrl, without its query string, for example
				// "/img/a/photo.jpg" gives "photo.jpg".
				if (HasImage()) {
					tempFileName = Path.GetFileName(ImageUrl.Split('?')[0]);
				}

				// ContentLength 0 means the file input was submitted empty. GetFileName drops any
				// client folder path the browser sent with the name.
				if (HtmlInputFile != null && HtmlInputFile.PostedFile != null && HtmlInputFile.PostedFile.ContentLength > 0)
					return System.IO.Path.GetFileName(HtmlInputFile.PostedFile.FileName);
				else
					return tempFileName;
			}
		}
		#endregion

	}

	#region HttpHandler
	/// <summary>
	/// IRequiresSessionState makes context.Session available to read and remove the stored bitmaps.
	/// </summary>
	public class ImageHttpHandler : System.Web.IHttpHandler, System.Web.SessionState.IRequiresSessionState
	{
		#region Constants
		public const string IMAGE_PARAM_KEY = "image";	
		public const string THUMBNAIL_PARAM_KEY = "thumbnail";
		#endregion

		#region HttpHandler Members

		/// <summary>
		/// Both width and height must be present for a thumbnail, for example
		/// ?thumbnail=k&amp;width=100&amp;height=80; otherwise the image parameter is used for a
		/// full-size write.
		/// </summary>
		public void ProcessRequest(System.Web.HttpContext context)
		{
			string width = context.Request.Params["width"];
			string height = context.Request.Params["height"];

			if(width!=null && height!=null)
				SaveThumbnail(context, width, height);
			else
				SaveImage(context);
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// The entry is removed after one successful write, so a second request for the same key
		/// writes nothing. Anything other than a Bitmap writes nothing and is left in the session.
		/// </summary>
		private static void SaveImage(HttpContext context) {
			string key = context.Request.Params[IMAGE_PARAM_KEY];			
			object objSourceImage = context.Session[key];
			if(objSourceImage is Bitmap) {
				Bitmap sourceImage = (Bitmap)objSourceImage;
				sourceImage.Save(context.Response.OutputStream, sourceImage.RawFormat);
				context.Session.Remove(key);
			}
		}

		/// <summary>
		/// Each side is clamped to the source without keeping the aspect ratio: for a 640x480
		/// source, width=100 and height=1000 give 100x480. A non-numeric size makes Convert.ToInt32
		/// throw. The entry is removed even when it is not a Bitmap.
		/// </summary>
		private void SaveThumbnail(HttpContext context, string widthStr, string heightStr)
		{
			string key = context.Request.Params[THUMBNAIL_PARAM_KEY];
			object objSourceImage = context.Session[key];
			
			if(objSourceImage is Bitmap) {

				Bitmap sourceImage = (Bitmap)objSourceImage;

				int width = Math.Min(Convert.ToInt32(widthStr), sourceImage.Width);
				int height = Math.Min(Convert.ToInt32(heightStr), sourceImage.Height);
				Bitmap thumbnailImage = (Bitmap)sourceImage.GetThumbnailImage(width,height,
					new System.Drawing.Image.GetThumbnailImageAbort(ThumbnailCallback), IntPtr.Zero);
				// The source's RawFormat is used because a generated thumbnail carries no file
				// format of its own.
				thumbnailImage.Save(context.Response.OutputStream, sourceImage.RawFormat);
			}
			context.Session.Remove(key);
		}
		#endregion

		/// <summary>
		/// GetThumbnailImage requires this delegate; returning false means thumbnail generation is
		/// never aborted.
		/// </summary>
		public bool ThumbnailCallback() {
			return false;
		}

		/// <summary>
		/// False makes ASP.NET create a new handler for each request instead of reusing one.
		/// </summary>
		public bool IsReusable
		{
			get { return false; }
		}
	}
	#endregion
}
