/*
 * Builds a form of extra member fields from GAManagement.GetFieldsInfo, loads a member's values
 * into it and saves the edits back. Page_Load runs CreateForm on every request, adding one row per
 * single-valued, non-binary field, with a label cell and an input control whose ID is the field
 * name. LoadFields and SaveFields walk those rows, use each control ID as the key into the field
 * definitions, and convert values by control type and field type. InitControl keeps the member's
 * login in ViewState so that SaveFields can address the update on a later postback.
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections;

using AlvoVex.GoldenAccess;
using AlvoVex.GoldenPortal.Web.UI;
using AlvoVex.GoldenControls.Web.UI;
using AlvoVex.Web.UI;
using MessageControl = AlvoVex.GoldenControls.Web.UI.MessageControl;

namespace AlvoVex.Apps.Web.GoldenAccessManager
{
	/// <summary>
	///		Summary description for MemberFieldsWebControl.
	/// </summary>
	public class MemberFieldsWebControl : GAUserControl
	{
		protected System.Web.UI.WebControls.TextBox txtPasswordConfirm;
		protected System.Web.UI.WebControls.Button btnOk;
		protected System.Web.UI.WebControls.Table tblFields;
		protected System.Web.UI.WebControls.TextBox txtPassword;
		private event ConfirmationEventHandle objConfirmationEvent;
		
		/// <summary>
		/// LoadFields fills only rows already in tblFields, so this call has effect only after
		/// Page_Load has run CreateForm.
		/// </summary>
		public void InitControl(IMemberInfo objMember)
		{
			this.ViewState["USER_LOGIN"]	= objMember.Login;
			this.LoadFields(objMember);
		}
		
		private string Login
		{
			get{ return (string)this.ViewState["USER_LOGIN"]; }
		}

		#region Control Code
		/// <summary>
		/// The rows are dynamic controls, so they are rebuilt on every request, postbacks included.
		/// This lets posted values reach them before btnOk's click handler reads them.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			this.CreateForm();
		}
		
		override protected void OnInit(EventArgs e)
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
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		public ConfirmationEventHandle ConfirmationEvent
		{
			get{ return objConfirmationEvent;  }
			set{ objConfirmationEvent = value; }
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			this.SaveFields();
		}
		
		/// <summary>
		/// Collects one value per row, keyed by field name, and sends them all in a single
		/// UpdateMemberExtraInfo call with null as the second argument. A parse error in any row
		/// aborts the save before anything is sent.
		/// </summary>
		private void SaveFields()
		{
			try
			{
				Hashtable		objFieldsInfo;
				Hashtable		objUpdateFields;

				objUpdateFields			= new Hashtable();
				objFieldsInfo			= GAManagement.GetFieldsInfo(false);
				
				foreach (TableRow objTableRow in tblFields.Rows)
				{
					Control			objControl;
					FieldInfo		objFieldInfo;
					
					// In every row CreateForm builds, the input control is the only child of the
					// second cell. The lookup assumes the control ID is still a key in the field
					// definitions.
					objControl		= objTableRow.Cells[1].Controls[0];
					objFieldInfo	= (FieldInfo)objFieldsInfo[objControl.ID];
					
					objUpdateFields.Add(objControl.ID, GetControlValue(objControl, objFieldInfo.DataType));
				}
				
				GAManagement.UpdateMemberExtraInfo(this.Login, null, objUpdateFields);
				
				RaiseMessage("Os campos adicionais foram salvos com sucesso.", MessageControl.MessageType.Info);
				
				if (objConfirmationEvent != null)
					objConfirmationEvent(this, null);
			}
			catch(Exception objException)
			{
				RaiseMessage(objException.Message, MessageControl.MessageType.Error);
			}
		}

		/// <summary>
		/// Returns a bool for a CheckBox and a DateTime for a PopupCalendar that has text. For a
		/// TextBox the field type picks the result: DateTime for Time, Decimal for Number, Int32
		/// for Integer, and the raw string otherwise. Empty input gives null, except in the default
		/// case, which returns an empty string. The CheckBox and PopupCalendar tests come before
		/// the TextBox test, so a control matching more than one type takes the earlier branch.
		/// </summary>
		private object GetControlValue(Control objControl, FieldType enFieldType)
		{
			object		objValue	= null;
				
			if (objControl is CheckBox)
				objValue	= ((CheckBox)objControl).Checked;
			else if (objControl is PopupCalendar)
			{
				PopupCalendar	objPopupCalendar;
					
				objPopupCalendar	= (PopupCalendar)objControl;
					
				if (objPopupCalendar.Text != "")
					objValue		= objPopupCalendar.Date;
			}
			else if (objControl is TextBox)
			{
				string		sValue;
					
				sValue				= ((TextBox)objControl).Text;
					
				switch (enFieldType)
				{
					// For example, 12:30 parses to a DateTime with that time of day. Parsing
					// follows the server's current culture and throws on text it cannot read.
					case FieldType.Time:
						if (sValue != "")
							objValue	= DateTime.Parse(sValue);
						break;
					case FieldType.Number:
						if (sValue != "")
							objValue	= Decimal.Parse(sValue);
						break;
					case FieldType.Integer:
						if (sValue != "")
							objValue	= Int32.Parse(sValue);
						break;
					default:
						objValue		= sValue;
						break;
				}
			}
				
			return objValue;
		}

		/// <summary>
		/// Rows are added in the order the Hashtable enumerates its values, which this code does
		/// not control.
		/// </summary>
		private void CreateForm()
		{
			Hashtable			objFieldsInfo;
				
			objFieldsInfo	= GAManagement.GetFieldsInfo(false);
				
			foreach (FieldInfo objFieldInfo in objFieldsInfo.Values)
			{
				TableRow		objTableRow;
				TableCell		objTableCell;
				
				if (	(!objFieldInfo.IsMultiValued)
					&&  (objFieldInfo.DataType != FieldType.Binary))
				{
					objTableRow				= new TableRow();

					objTableCell			= new TableCell();
					objTableCell.Width		= new Unit("30%");
					objTableCell.CssClass	= "gam_form_label";
					// The description is case-normalized and then HTML-encoded before it becomes
					// the cell text.
					objTableCell.Text		= HttpUtility.HtmlEncode(this.NormalizeString(objFieldInfo.Description));
					objTableRow.Cells.Add(objTableCell);
						
					objTableCell			= new TableCell();
					objTableCell.Width		= new Unit("70%");
					objTableCell.Controls.Add(this.CreateFieldControl(objFieldInfo));
					objTableRow.Cells.Add(objTableCell);
					
					tblFields.Rows.Add(objTableRow);
				}
			}
		}
			
		/// <summary>
		/// Boolean gives a CheckBox, DateTime a PopupCalendar, and Time a MaskedTextBox with a
		/// ##:## mask; any other type gives an 80% wide TextBox. The ID set to the field name is
		/// the key that LoadFields and SaveFields use.
		/// </summary>
		private Control CreateFieldControl(FieldInfo objFieldInfo)
		{
			Control		objControl	= null;
				
			switch (objFieldInfo.DataType)
			{
				case FieldType.Boolean:
					objControl				= new CheckBox();
					break;
				case FieldType.DateTime:
					objControl				= new PopupCalendar();
					break;
				case FieldType.Time:
					MaskedTextBox	objMaskedTextBox;
						
					objMaskedTextBox		= new MaskedTextBox();
					objMaskedTextBox.Mask	= "##:##";
					objControl				= objMaskedTextBox;
					break;
				default:
					TextBox			objTextBox;
						
					objTextBox				= new TextBox();
					objTextBox.Width		= new Unit("80%");
					objControl				= objTextBox;
					break;
			}
				
			objControl.ID				= objFieldInfo.Name;
				
			return objControl;
		}
			
		/// <summary>
		/// Errors are shown as a message rather than failing the page. Rows not yet reached keep
		/// their current contents.
		/// </summary>
		private void LoadFields(IMemberInfo objMember)
		{
			try
			{
				Hashtable				objFieldsInfo;
					
				objFieldsInfo	= GAManagement.GetFieldsInfo(false);
					
				foreach (TableRow objTableRow in tblFields.Rows)
				{
					Control				objControl;
					FieldInfo			objFieldInfo;
					
					objControl		= objTableRow.Cells[1].Controls[0];
					objFieldInfo	= (FieldInfo)objFieldsInfo[objControl.ID];

					SetControlValue(objControl, objMember.Fields(objControl.ID), objFieldInfo.DataType);
				}
			}
			catch(Exception objException)
			{
				RaiseMessage(objException.Message, MessageControl.MessageType.Error);
			}
		}

		/// <summary>
		/// Reverses GetControlValue. A null value gives false for a CheckBox and empty text for a
		/// PopupCalendar or a Time text box, and other text boxes show Convert.ToString of the
		/// value, which is empty for null. A non-null Time value must be a DateTime and is shown in
		/// short time format.
		/// </summary>
		private void SetControlValue(Control objControl, object objValue, FieldType enuFieldType)
		{
			if (objControl is CheckBox)
				((CheckBox)objControl).Checked		= Convert.ToBoolean(objValue);
			else if (objControl is PopupCalendar)
			{
				PopupCalendar			objPopupCalendar;
					
				objPopupCalendar		= (PopupCalendar)objControl;
					
				if (objValue != null)
					objPopupCalendar.Date	= Convert.ToDateTime(objValue);
				else
					objPopupCalendar.Text	= "";
			}
			else if (objControl is TextBox)
			{
				switch (enuFieldType)
				{
					case FieldType.Time:
						TextBox		objTextBox;
							
						objTextBox		= (TextBox)objControl;
						if (objValue != null)
							objTextBox.Text	= ((DateTime)objValue).ToShortTimeString();
						else
							objTextBox.Text	= "";
						break;
					default:
						((TextBox)objControl).Text	= Convert.ToString(objValue);
						break;
				}
			}
		}

		/// <summary>
		/// Lowercases the text, then uppercases its first character and every character that
		/// follows a space. For example, HOME PHONE becomes Home Phone. Runs of spaces are kept,
		/// and only a space starts a new word.
		/// </summary>
		private string NormalizeString(string sValue)
		{
			StringBuilder		objStringBuilder;
			bool				bUpper;
				
			bUpper				= true;
			objStringBuilder	= new StringBuilder(sValue.ToLower());
				
			for (int i = 0; i < objStringBuilder.Length; i++)
			{
				if (bUpper)
				{
					string	sChar	= objStringBuilder[i].ToString().ToUpper();
					objStringBuilder[i]	= sChar[0];
					bUpper			= false;
				}
					
				bUpper	= (objStringBuilder[i] == ' ');
			}
				
			return objStringBuilder.ToString();
		}
		#endregion
	}
}
