/*
 * Shows either a file-upload input or, once a file link is set, a download link or plain label,
 * plus a "Remover" link while the control is editable. Every property change that affects layout
 * calls CreateChildControls, which rebuilds the whole child tree from the ViewState values.
 * Clicking remove clears FileLink and so brings the upload input back. Clicking download streams
 * the file at FileLink to the response.
 */
using System;
using System.ComponentModel;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO;

namespace AlvoVex.Web.UI
{
	[ValidationProperty("FileName"),
	ToolboxData("<{0}:FileBox runat=server></{0}:FileBox>"),
	Designer(typeof(AlvoVex.Web.UI.Design.CompositeControlDesigner))]
	public class FileBox : WebControl, INamingContainer, IRequiresSessionState
	{
		public const string DEFAULT_DELEFILE_IMAGE_URL = "/aspnet_client/alvovex/images/filedelete.gif";
		public const string DEFAULT_DOWNLOAD_TEXT = "Baixar o arquivo";
		public const bool DEFAULT_READONLY = false;
		public const bool DEFAULT_SHOW_LINK = true;
		public const bool DEFAULT_SHOW_FILENAME = true;

		private HtmlInputFile hifFile;
		private LinkButton imgRemoveButton;
		private LinkButton lkbDownloadButton;
		private Label lblDownloadButton;

		/// <summary>
		/// ViewState keys are seeded here because the getters cast or call ToString on them without
		/// null checks.
		/// </summary>
		public FileBox()
		{
			ViewState["readonly"] = DEFAULT_READONLY;
			ViewState["fileLink"] = "";
			ViewState["DownloadText"] = DEFAULT_DOWNLOAD_TEXT;
			ViewState["showLink"] = DEFAULT_SHOW_LINK;
			ViewState["showFileName"] = DEFAULT_SHOW_FILENAME;
			ViewState["accept"] = "";
		}

		/// <summary>
		/// After state is restored, the children are rebuilt from the restored FileLink, ReadOnly
		/// and ShowLink values so the postback finds the same controls. Only then is the text
		/// applied to the link or label.
		/// </summary>
		protected override void LoadViewState(object savedState)
		{
			base.LoadViewState(savedState);
			FileLink = ViewState["fileLink"].ToString();
			CreateChildControls();
			SetLinkButtonText();
		}

		private void SetLinkButtonText()
		{
			if (FileLink != "")
			{
				if (lkbDownloadButton != null)
				{
					lkbDownloadButton.Text = DownloadText;
				}
				if (lblDownloadButton != null)
				{
					lblDownloadButton.Text = DownloadText;
				}
			}
		}

		public override ControlCollection Controls 
		{
			get
			{
				EnsureChildControls();
				return (base.Controls);
			}
		}

		[Description("Define o link para o arquivo a ser feito o download.")]
		public string FileLink
		{
			// A value posted through the upload input takes priority and is reduced to its file
			// name, so "dir/a.pdf" gives "a.pdf". Otherwise the stored link is returned.
			get
			{
				
				EnsureChildControls();		
				if (hifFile != null && hifFile.Value != "")
				{
					FileInfo file = new FileInfo(hifFile.Value);
					return(file.Name);
				}
				else
				{
					return (ViewState["fileLink"].ToString());
				}
			}
			set 
			{
				// The comparison goes through the getter, so it can see the posted file name.
				// Children are rebuilt only when the value really changes.
				bool bChangeChild = value != FileLink;
				ViewState["fileLink"] = value;
				if (bChangeChild) 
				{
					CreateChildControls();
				}
			}
		}

		[Description("Define se o controle é exibido na forma de um link quando a proprieade FileLink não é vazia."),
		DefaultValue(true)]
		public bool ShowLink
		{
			get{ return ((bool)ViewState["showLink"]); }
			set{ ViewState["showLink"] = value; }
		}

		[Description("Define se o controle é somente de leitura."),
		DefaultValue(DEFAULT_READONLY)]
		public bool ReadOnly
		{
			get{ return ((bool)ViewState["readonly"]); }
			set
			{
				bool bChangeChild = !(value == ReadOnly);
				ViewState["readonly"] = value;
				if (bChangeChild)
				{
					CreateChildControls();
				}
			}
		}

		[Description("O texto a ser exibido quando o controle é exibido na forma de um link ou um label."),
		DefaultValue(DEFAULT_DOWNLOAD_TEXT)]
		public string DownloadText
		{
			get{ return ViewState["DownloadText"].ToString();}
			set
			{
				bool bChangeChild = value != DownloadText;
				ViewState["DownloadText"] = value;
				if (bChangeChild)
				{
					CreateChildControls();
				}
			}
		}

    [Browsable(false)]
    public HtmlInputFile HtmlInputFile
    {
      get
      {
        EnsureChildControls();
        return hifFile;
      }
    }

		#region Métodos protegidos
		/// <summary>
		/// Rebuilds from scratch on each call, clearing existing children first. Editable with no
		/// link gives the upload input. Otherwise ShowLink picks between a LinkButton and a Label.
		/// With ReadOnly set and an empty FileLink, the link or label gets no text, because
		/// SetLinkButtonText does nothing for an empty link.
		/// </summary>
		protected override void CreateChildControls()
		{
			Controls.Clear();

			Table tableResult  = new Table();
			tableResult.CellPadding = 0;
			tableResult.CellSpacing = 0;
			TableRow tr = new TableRow();
			hifFile = null;
			lblDownloadButton = null;

			if (FileLink == "" && ReadOnly == false)
			{
				TableCell tcInput = new TableCell();
				tcInput.Width = Unit.Percentage(1);
				hifFile = CreateInputFile();
				tcInput.Controls.Add(hifFile);
				tr.Cells.Add(tcInput);	
			}
			else if (ShowLink)
			{
				TableCell tcLink = new TableCell();
				tcLink.Width = Unit.Percentage(1);
				tcLink.Wrap = false;
				lkbDownloadButton = CreateLinkButton();
				SetLinkButtonText();
				tcLink.Controls.Add(lkbDownloadButton);
				tr.Cells.Add(tcLink);
			}
			else if (ShowLink == false)
			{
				TableCell tlLabel = new TableCell();
				tlLabel.Width = Unit.Percentage(1);
				tlLabel.Wrap = false;
				lblDownloadButton = CreateLabelButton();
				SetLinkButtonText();
				tlLabel.Controls.Add(lblDownloadButton);
				tr.Cells.Add(tlLabel);
			}

			// The remove link appears only when a link or label was built and editing is allowed.
			if (hifFile == null && ReadOnly == false)
			{
                TableCell tc = new TableCell();
                tc.Attributes.Add("style", "padding-left:10px");
				imgRemoveButton = CreateRemoveButton();
                tc.Controls.Add(imgRemoveButton);
                tr.Cells.Add(tc);
			}

			tableResult.Rows.Add(tr);
			Controls.Add(tableResult);
		}

		private LinkButton CreateRemoveButton()
		{
			LinkButton lk = new LinkButton();
			lk.Click += new EventHandler(this.imgRemoveButton_Click);
            lk.Text = "Remover";
            lk.ToolTip  = "Remover o arquivo";
			// These buttons take their text from SetLinkButtonText on each rebuild rather than
			// from their own view state.
			lk.EnableViewState = false;
			return (lk);
		}

		private Label CreateLabelButton()
		{
			Label lb = new Label();
			lb.EnableViewState = false;
			return (lb);
		}

		private LinkButton CreateLinkButton()
		{
			LinkButton lk = new LinkButton();
			lk.Click += new EventHandler(this.lkbDownloadButton_Click);
			lk.EnableViewState = false;
			lk.ToolTip = FileBox.DEFAULT_DOWNLOAD_TEXT;
			return(lk);
		}

		private HtmlInputFile CreateInputFile()
		{
			HtmlInputFile hifile = new HtmlInputFile();
			hifile.ID = hifile.ClientID;
			return (hifile);
		}
		#endregion

		private void imgRemoveButton_Click(object sender, EventArgs e)
		{
			FileLink = "";
		}
		
		/// <summary>
		/// Sends the file at the FileLink path as an attachment named after its last path segment,
		/// then flushes and closes the response.
		/// </summary>
		private void lkbDownloadButton_Click(object sender, EventArgs e)
		{
			FileInfo finfo = new FileInfo(FileLink);
            string FileName = finfo.Name;
			Page.Response.ContentType = "application/octet-stream";
			Page.Response.AddHeader("Content-Disposition", "attachment; filename=\"" + FileName + "\"");
			Page.Response.WriteFile(FileLink);
			Page.Response.Flush();
            Page.Response.Close();
		}

		[Browsable(false)] 
		public string FileName
		{
			// Returns an empty string when there is no link. It is the value that validators read
			// through ValidationProperty.
			get
			{
				string strFileName = "";
				if (FileLink != "")
				{
					FileInfo file = new FileInfo(FileLink);
					strFileName = file.Name;
				}
				return(strFileName);
			}
		}
	}
}
