/*
 * Builds a fixed password-change form in code: a table of three rows pairing caption labels with
 * password text boxes, an OK image button cell spanning all three rows, an optional Cancel cell
 * beside it, and a hidden message panel placed before the table. The text box, button, label and
 * panel fields it fills are inherited from PasswordChangeControlBase, and BindEvents is called
 * once they all exist. The style, caption and image properties only store values, which
 * CreateChildControls copies onto the child controls when it builds them.
 */
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AlvoVex.GoldenPortal.Web.UI
{
	public class PasswordChangeControl : PasswordChangeControlBase
	{
		protected System.Web.UI.WebControls.Table tblTable;

		/// <summary>
		/// Applied to the table and to all three caption labels.
		/// </summary>
		private string sCssClass = string.Empty;
		
		/// <summary>
		/// Applied to all three password text boxes.
		/// </summary>
		private string sTextBoxCssClass = "";
		private string sMessageCssClass = "";
		private string sOkButtonImageUrl = "";
		private string sCancelButtonImageUrl = "";
		private string sCurrentPasswordText = "";
		private string sNewPasswordText = "";
		private string sConfirmNewPasswordText = "";
		/// <summary>
		/// Unit.Empty leaves the table without an explicit width or height.
		/// </summary>
		private Unit objWidth = Unit.Empty;
		private Unit objHeight = Unit.Empty;


		public PasswordChangeControl()
		{
		}

		#region Properties 
		[
				DefaultValue(""),
				Category("Styles"),
		]
		public string CssClass
		{
			get{return sCssClass;}
			set{sCssClass = value;}
		}

		[
				DefaultValue(""),
				Category("Styles"),
		]
		public string TextBoxCssClass
		{
			get{return sTextBoxCssClass;}
			set{sTextBoxCssClass = value;}
		}

		[
				Category("Appearance"),
				DefaultValue("")
		]
		public string MessageCssClass
		{
			get{return sMessageCssClass;}
			set{sMessageCssClass = value;}
		}

		[
				Category("Buttons"),
				DefaultValue("")
		]
		public string OkButtonImageUrl
		{
			get{return sOkButtonImageUrl;}
			set{sOkButtonImageUrl = value;}
		}

		[
				Category("Buttons"),
				DefaultValue("")
		]
		public string CancelButtonImageUrl
		{
			get{return sCancelButtonImageUrl;}
			set{sCancelButtonImageUrl = value;}
		}

		[
				DefaultValue(""),
				Category("Labels")
		]
		public string CurrentPasswordText
		{
			get{return sCurrentPasswordText;}
			set{sCurrentPasswordText = value;}
		}

		[
				DefaultValue(""),
				Category("Labels")
		]
		public string NewPasswordText
		{
			get{return sNewPasswordText;}
			set{sNewPasswordText = value;}
		}

		[
				DefaultValue(""),
				Category("Labels")
		]
		public string ConfirmNewPasswordText
		{
			get{return sConfirmNewPasswordText;}
			set{sConfirmNewPasswordText = value;}
		}

		public Unit Width
		{
			get{return objWidth;}
			set{objWidth = value;}
		}

		public Unit Height
		{
			get{return objHeight;}
			set{objHeight = value;}
		}

		#endregion 

		/// <summary>
		/// Método para criar os controles filhos da página
		/// </summary>
		protected override void CreateChildControls()
		{
			//Configurando controle para mudança da senha atual
			txtCurrentPassword = new TextBox();
			// View state is off for the inputs, the message label and the table, so what they show
			// is not saved in view state across postbacks.
			txtCurrentPassword.EnableViewState = false;
			// Child IDs are prefixed with this control's ID, for example pwd gives
			// pwd_CurrentPassword, which keeps the children of several instances apart within one
			// naming container.
			txtCurrentPassword.ID = this.ID + "_CurrentPassword";
			txtCurrentPassword.TabIndex = 1;
			txtCurrentPassword.CssClass = sTextBoxCssClass;
			// Password mode masks what is typed.
			txtCurrentPassword.TextMode = TextBoxMode.Password;
			
			//Configurando controle para mudança da nova senha
			txtNewPassword = new TextBox();
			txtNewPassword.EnableViewState = false;
			txtNewPassword.ID = this.ID + "_NewPassword";
			txtNewPassword.TabIndex = 2;
			txtNewPassword.TextMode = TextBoxMode.Password;
			txtNewPassword.CssClass = sTextBoxCssClass;
			
			//Configurando controle para mudança da nova senha (confirmação)
			txtCfrmNewPassword = new TextBox();
			txtCfrmNewPassword.EnableViewState = false;
			txtCfrmNewPassword.ID = this.ID + "_CfrmNewPassword";
			txtCfrmNewPassword.TabIndex = 2;
			txtCfrmNewPassword.TextMode = TextBoxMode.Password;
			txtCfrmNewPassword.CssClass = sTextBoxCssClass;
			
			//Label para exibição de mensagens
			lblMessage = new Label();
			// With view state off, a message set on one request is not carried over to the next
			// postback.
			lblMessage.EnableViewState = false;
			lblMessage.ID = this.ID + "_Message";
			lblMessage.CssClass = sMessageCssClass;
			
			//Table que agrupa os controles da página
			tblTable = new Table();
			tblTable.EnableViewState = false;
			tblTable.CssClass = this.CssClass;
			tblTable.Width = this.Width;
			tblTable.Height = this.Height;
			
			//Botão Ok
			ibtOk = new ImageButton();
			ibtOk.ID = this.ID + "_OkButton";
			ibtOk.TabIndex = 3;
			// Image URLs and captions are read at this point, so changing those properties after
			// the children exist does not reach the built controls.
			ibtOk.ImageUrl = this.sOkButtonImageUrl;
			
			// ------------------- Add Linha Superior
			TableRow trTopRow = new TableRow();
			
			// Add: Celulas da primeira Linha
			TableCell tblTopCell1 = new TableCell();
			tblTopCell1.Wrap = false;
			
			//Label - Senha Atual
			Label lblCurrentPassword = new Label();
			lblCurrentPassword.Text = this.sCurrentPasswordText;
			lblCurrentPassword.CssClass = this.CssClass;
			tblTopCell1.Controls.Add(lblCurrentPassword);
			
			trTopRow.Cells.Add(tblTopCell1);
			
			TableCell tblTopCell2 = new TableCell();
			tblTopCell2.Controls.Add(txtCurrentPassword);
			trTopRow.Cells.Add(tblTopCell2);
			
			//Celula - Botão OK
			TableCell tblTopCell3 = new TableCell();
			tblTopCell3.Controls.Add(ibtOk);
			// RowSpan 3 makes the button cell cover all three rows, which is why the middle and
			// bottom rows add only two cells each.
			tblTopCell3.RowSpan = 3;
			trTopRow.Cells.Add(tblTopCell3);
			
			// Add: Celula Botão Cancelar
			if (this.ShowCancelButton)
			{
				// Botão Cancelar
				ibtCancel = new ImageButton();
				ibtCancel.ID = this.ID + "_CancelButton";
				ibtCancel.TabIndex = 4;
				ibtCancel.ImageUrl = this.sCancelButtonImageUrl;
				
				TableCell tblTopCell4 = new TableCell();
				tblTopCell4.Controls.Add(ibtCancel);
				tblTopCell4.RowSpan = 3;
				trTopRow.Cells.Add(tblTopCell4);

			}
			
			tblTable.Rows.Add(trTopRow);
			
			// ------------------- Add Linha do Meio
			TableRow trMidRow = new TableRow();
			
			// Add: Celulas da Linha do Meio
			TableCell tblMidCell1 = new TableCell();
			tblMidCell1.Wrap = false;
			
			//Label - Nova Senha
			Label lblNewPassword = new Label();
			lblNewPassword.Text = this.sNewPasswordText;
			lblNewPassword.CssClass = this.CssClass;
			tblMidCell1.Controls.Add(lblNewPassword);
			
			trMidRow.Cells.Add(tblMidCell1);
			
			TableCell tblMidCell2 = new TableCell();
			tblMidCell2.Controls.Add(txtNewPassword);
			trMidRow.Cells.Add(tblMidCell2);
			
			tblTable.Rows.Add(trMidRow);

			// ------------------- Add Linha Inferior
			TableRow trBottomRow = new TableRow();
			
			// Add: Celulas da Linha Inferior
			TableCell tblBottomCell1 = new TableCell();
			tblBottomCell1.Wrap = false;
			
			//Label - Confirma Nova Senha
			Label lblCfrmNewPassword = new Label();
			lblCfrmNewPassword.Text = this.sConfirmNewPasswordText;
			lblCfrmNewPassword.CssClass = this.CssClass;
			tblBottomCell1.Controls.Add(lblCfrmNewPassword);
			
			trBottomRow.Cells.Add(tblBottomCell1);
			
			TableCell tblBottomCell2 = new TableCell();
			tblBottomCell2.Controls.Add(txtCfrmNewPassword);
			trBottomRow.Cells.Add(tblBottomCell2);
			
			tblTable.Rows.Add(trBottomRow);
			
			//Configuração do Label de Mensagem
			lblMessage.Style["text-align"] = "center";
			
			pnlMessage = new Panel();
			pnlMessage.Controls.Add(lblMessage);
			// The panel starts hidden and appears only if it is made visible later.
			pnlMessage.Visible = false;
			
			// The order of these calls sets the render order, so the message panel is output
			// before the table.
			Controls.Add(pnlMessage);
			Controls.Add(tblTable);

			// Called last, after every child field has been assigned.
			BindEvents();
		}
	}
}
