/*
 * Manages the images attached to a news item under edit. A DataGrid lists them, an embedded
 * NewsEditImage control adds one, and row commands put a row into edit mode, save it or delete it.
 * EditImages stores the news id in ViewState. Every handler then reloads the news through
 * WebUtil.GetEditingNews with that id, changes it and rebinds the grid. Uploaded bytes are written
 * to a per-session temp directory, and the Image keeps that path. Each handler sends its
 * exceptions to HandleException with its own message.
 */
namespace AlvoVex.Apps.Web.GoldenNews
{
	using System;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;

	using System.IO;

	using AlvoVex.GoldenNews;

	/// <summary>
	///		Summary description for NewsEditImages.
	/// </summary>
	public class NewsEditImages : NewsUserControl
	{
      /// <summary>
      /// Relative handler path; ItemDataBound resolves it with Page.ResolveUrl and appends the
      /// thumbnail query string.
      /// </summary>
      private const string IMAGE_DOWNLOAD_URL = "goldennews/Image.ashx";

		/// <summary>
		/// ViewState key that holds the news id across postbacks; EditImages writes it and
		/// EditingNewsId reads it.
		/// </summary>
		private const string EDITING_NEWS_ID = "editingNewsId"; //Id da notícia sendo editada.
		protected NewsEditImage objAddImage;
		protected System.Web.UI.WebControls.Button btnAddImage;
		protected System.Web.UI.WebControls.DataGrid dgImages;

		private WebUtil webUtil;


		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Created here because EditingNews depends on it; postback handlers such as the grid
			// commands run after Load, so it is set by the time they use it.
			this.webUtil = new WebUtil(this, this.Application.Name, this.Context);
		}
		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnAddImage.Click +=new EventHandler(btnAddImage_Click);
			this.dgImages.CancelCommand +=new DataGridCommandEventHandler(dgImages_CancelCommand);
			this.dgImages.EditCommand +=new DataGridCommandEventHandler(dgImages_EditCommand);
			this.dgImages.UpdateCommand +=new DataGridCommandEventHandler(dgImages_UpdateCommand);
			this.dgImages.DeleteCommand +=new DataGridCommandEventHandler(dgImages_DeleteCommand);
			this.dgImages.ItemDataBound += new DataGridItemEventHandler(dgImages_ItemDataBound);

		}

		#endregion

		/// <summary>
		/// Entry point for the host: the id is stored first because EditingNews reads it back from
		/// ViewState.
		/// </summary>
		public void EditImages(long lNewsId){
			this.EditingNewsId = lNewsId;
			RefreshImageList(this.EditingNews);
		}

		#region Métodos e propriedades privadas.

		/// <summary>
		/// Recupera a News que está sendo editada.
		/// </summary>
		private News EditingNews{
			get{
				// Each read fetches the news again from WebUtil, so each handler copies it into a
				// local and changes that one instance before rebinding.
				return webUtil.GetEditingNews(this.EditingNewsId, this.Application);
			}
		}

		/// <summary>
		/// Recupera o Id da News que está sendo editada.
		/// </summary>
		private long EditingNewsId{
			get{
				// The value is missing if EditImages was never called for this control's
				// ViewState, so every handler fails here until the host has called it.
				if (this.ViewState[EDITING_NEWS_ID]== null){
					throw new Exception("Não foi possível carregar Id da notícia do ViewState");
				}
				return Convert.ToInt64(this.ViewState[EDITING_NEWS_ID]);
			}
			set{
				this.ViewState[EDITING_NEWS_ID] = value;
			}
		}


		/// <summary>
		/// Atualiza a lista de Images da Notícia.
		/// </summary>
		/// <param name="objNews">Notícia que será atualizada a lista.</param>
		private void RefreshImageList(News objNews){
			// Set EditItemIndex before calling this; the binding reads it to decide which row
			// renders the edit template.
			this.dgImages.DataSource = objNews.Images;
			this.dgImages.DataBind();
		}
		#endregion

		#region Eventhandlers..
		private void btnAddImage_Click(object sender, EventArgs e)
		{
			try
			{
				News objNews = this.EditingNews;
				
				// When no file was chosen, DataStream is null, so CreateTempFile throws, the catch
				// reports the error and nothing is added to the news.
				string TempPath = CreateTempFile(this.objAddImage);

				AlvoVex.GoldenNews.Image objImage = new AlvoVex.GoldenNews.Image(TempPath);
				objImage.Extension = this.objAddImage.Extension;
				objImage.Label = this.objAddImage.Label;
				objImage.Key = this.objAddImage.Key;
				objNews.Add(objImage);
				RefreshImageList(objNews);

				// Cleared only after the image is added, so a failure leaves the label and key the
				// user typed.
				this.objAddImage.Reset();
			}
			catch(Exception ex) 
			{
				HandleException(ex,"Houve um erro ao tentar adicionar as Image.");
			}
		}

		private string CreateTempFile(NewsEditImage imageEditControl){
			Random objRandom = new Random();
			int iRandom = objRandom.Next();
			byte[] objBytes = new byte[imageEditControl.DataStream.Length];
			imageEditControl.DataStream.Read(objBytes, 0, objBytes.Length); 
			

			#region Escreve arquivo em disco temporariamente
			//NOTA: escrevendo arquivos em disco por questões de otimização de memória.
			string sTempDir = String.Format("{0}\\{1}", 
				AlvoVex.GoldenNews.Util.GetSettings().TempDirPath,
				Session.SessionID);
			string sExtension = imageEditControl.Extension;
			// The extension is the part of the posted file name after its last dot; one that holds
			// characters invalid in a file name is rejected before any directory is created.
			if (sExtension.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
				throw new ArgumentException("Extensão de arquivo inválida.");
			Directory.CreateDirectory(sTempDir);
			// Example: TempDirPath C:\temp, session abc, random 12345 and extension jpg give
			// C:\temp\abc\12345.jpg.
			string sFilePath = String.Format("{0}\\{1}.{2}",sTempDir, iRandom, sExtension);
			FileStream objTempFile = null;
			try{
				objTempFile = File.Create(sFilePath);
				objTempFile.Write(objBytes,0,objBytes.Length);
			}
			finally{
				// Closed in finally so the file handle is released even if Write throws.
				if (objTempFile != null)
					objTempFile.Close();
			}
			#endregion
			return sFilePath;
		}

		private void dgImages_EditCommand(object source, DataGridCommandEventArgs e)
		{
			try
			{
				News objNews = this.EditingNews;
				// Rebinding with this index makes the clicked row render its edit template, which
				// ItemDataBound then fills with the image's label and key.
				this.dgImages.EditItemIndex = e.Item.ItemIndex;
				RefreshImageList(objNews);
			}
			catch(Exception ex) 
			{
				HandleException(ex,"Houve um erro ao tentar editar a Imagem.");
			}
		}

		private void dgImages_CancelCommand(object source, DataGridCommandEventArgs e)
		{
			try
			{
				News objNews = this.EditingNews;
				this.dgImages.EditItemIndex = CANCEL_EDIT_INDEX;
				RefreshImageList(objNews);
			}
			catch(Exception ex) 
			{
				HandleException(ex,"Houve um erro ao cancelar edição da Imagem.");
			}
		}

		private void dgImages_UpdateCommand(object source, DataGridCommandEventArgs e)
		{
			try
			{
				News objNews = this.EditingNews;

				NewsEditImage objEditImageControl = e.Item.FindControl("objEditImage") as NewsEditImage;
				// The row index serves as the position in objNews.Images, the list the grid was
				// bound to.
				AlvoVex.GoldenNews.Image objImage = objNews.GetImageByIndex(e.Item.ItemIndex);
				objImage.Label = objEditImageControl.Label;
				objImage.Key = objEditImageControl.Key;
				// The stored file is replaced only when a new file was uploaded; otherwise only
				// the label and key change.
				if (objEditImageControl.DataStream != null){
					objImage.Extension = objEditImageControl.Extension;
					objImage.TempPath = CreateTempFile(objEditImageControl);
				}
				
				this.dgImages.EditItemIndex = CANCEL_EDIT_INDEX;
				this.RaiseMessage("Imagem adicionada com sucesso.", GoldenControls.Web.UI.MessageControl.MessageType.Information);
				RefreshImageList(objNews);
			}
			catch(Exception ex) 
			{
				HandleException(ex,"Houve um erro ao editar a Imagem.");
			}
		}

		private void dgImages_DeleteCommand(object source, DataGridCommandEventArgs e)
		{
			try
			{
				News objNews = this.EditingNews;
				// The key comes from the CommandArgument set on the delete button in
				// ItemDataBound.
				objNews.RemoveImageByKey(e.CommandArgument.ToString());
				this.RefreshImageList(objNews);
			}
			catch(Exception ex) 
			{
				HandleException(ex,"Houve um erro ao tentar excluir a imagem.");
			}
		}

		private void dgImages_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			try
			{
				// Header, footer and edit rows are skipped here; the edit row has its own branch
				// below.
				if ((e.Item.ItemType == ListItemType.Item)||(e.Item.ItemType == ListItemType.AlternatingItem))
				{
               System.Web.UI.WebControls.Image objImage = e.Item.FindControl("imgImage") as System.Web.UI.WebControls.Image;
               
               if (objImage != null)
               {
                  long lNewsId = this.EditingNewsId;
                  // Example: key logo, news 42 and ThumbnailSize 80 give the resolved path
                  // followed by ?imagekey=logo&newsid=42&width=80&height=80&edit=1.
                  objImage.ImageUrl = String.Format("{0}?imagekey={1}&newsid={2}&width={3}&height={4}&edit=1",  Page.ResolveUrl(NewsEditImages.IMAGE_DOWNLOAD_URL),
                     ((AlvoVex.GoldenNews.Image)e.Item.DataItem).Key,
                     lNewsId,
                     this.ThumbnailSize, this.ThumbnailSize);
               }
					
					Label objLabel = e.Item.FindControl("lblImageLabel") as Label;
					if (objLabel != null)
					{
						objLabel.Text = ((AlvoVex.GoldenNews.Image)e.Item.DataItem).Label;
					}

					Label lblKey = e.Item.FindControl("lblImageKey") as Label;
					if (lblKey != null)
					{
						lblKey.Text = ((AlvoVex.GoldenNews.Image)e.Item.DataItem).Key;
					}

					LinkButton objLinkButtonEdit = e.Item.FindControl("lbtEdit") as LinkButton;
					if (objLinkButtonEdit != null)
					{
						objLinkButtonEdit.CommandName = "Edit";
					}
			
					LinkButton objLinkButtonDelete = e.Item.FindControl("lbtDelete") as LinkButton;
					if (objLinkButtonDelete != null)
					{
						objLinkButtonDelete.CommandName = "Delete";
						objLinkButtonDelete.CommandArgument = ((AlvoVex.GoldenNews.Image)e.Item.DataItem).Key;
                  // The browser confirm returns false on cancel, which stops the postback, so
                  // DeleteCommand never fires.
                  objLinkButtonDelete.Attributes.Add("onclick", "return confirm('Deseja realmente remover?');");                  
					}
				} 
				else if (e.Item.ItemType == ListItemType.EditItem)
				{
					LinkButton objLinkButtonCancel = e.Item.FindControl("lbtCancel") as LinkButton;
					if (objLinkButtonCancel != null)
					{
						objLinkButtonCancel.CommandName = "Cancel";
					}
			
					LinkButton objLinkButtonUpdate = e.Item.FindControl("lbtUpdate") as LinkButton;
					if (objLinkButtonUpdate != null)
					{
						objLinkButtonUpdate.CommandName = "Update";
					}

					// Prefills the edit control with the stored label and key, so UpdateCommand
					// reads them back unchanged when the user edits nothing.
					NewsEditImage objAddImage = e.Item.FindControl("objEditImage") as NewsEditImage;
					if (objAddImage != null)
					{
						objAddImage.Label = ((AlvoVex.GoldenNews.Image)e.Item.DataItem).Label;
                  objAddImage.Key = ((AlvoVex.GoldenNews.Image)e.Item.DataItem).Key;
					}
				}
			}
			catch(Exception ex) 
			{
				HandleException(ex,"Houve um erro ao inicializar a lista de imagens.");
			}
		}
		#endregion
	}
}
