/*
 * Builds a grid of the logged-in user's tasks with edit and remove buttons, plus a text box and a
 * button to add a task. Every change goes through Save. Save loads all the user's tasks again
 * through a fresh data access object and applies one TaskChange delegate. It then writes the data
 * set back and rebinds the grid. No data set is kept between requests, and grid rows are matched
 * to stored rows by the id key.
 */
#region

using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using AlvoVex.GoldenPortal.Connected;
using AlvoVex.GoldenTasks.DataAccess;

#endregion

namespace AlvoVex.GoldenTasks.Web.UI
{
	/// <summary>
	/// The logged-in user's task list: shows the rows IDataAccess.GetTasks returns for the portal
	/// user, and saves each change, addition and removal through UpdateTasks.
	/// </summary>
	public class TasksWebControl : Control, INamingContainer
	{
		protected DataGrid dgrTasks;
		protected TextBox txtDescription;
		protected Button btnAdd;
		protected Label lblMessage;

		/// <summary>
		/// Login of the portal user in this session, or null when nobody is logged in.
		/// </summary>
		protected string UserLogin
		{
			get
			{
				ConnectedApplicationManager manager = (ConnectedApplicationManager) Page.Session[ConnectedApplicationManager.SESSION_KEY];
				return (manager != null && manager.HasUserLogged) ? manager.User.Login : null;
			}
		}

		protected override void CreateChildControls()
		{
			dgrTasks = new DataGrid();
			dgrTasks.ID = "dgrTasks";
			dgrTasks.AutoGenerateColumns = false;
			// DataKeyField lets the command handlers read each row's id from DataKeys by item
			// index.
			dgrTasks.DataKeyField = "id";

			BoundColumn colDescription = new BoundColumn();
			colDescription.DataField = "description";
			colDescription.HeaderText = "Tarefa";
			dgrTasks.Columns.Add(colDescription);

			EditCommandColumn colEdit = new EditCommandColumn();
			colEdit.EditText = "Alterar";
			colEdit.UpdateText = "Gravar";
			colEdit.CancelText = "Cancelar";
			dgrTasks.Columns.Add(colEdit);

			ButtonColumn colDelete = new ButtonColumn();
			// The name "Delete" makes the grid raise DeleteCommand for this button.
			colDelete.CommandName = "Delete";
			colDelete.Text = "Remover";
			dgrTasks.Columns.Add(colDelete);

			dgrTasks.EditCommand += new DataGridCommandEventHandler(dgrTasks_EditCommand);
			dgrTasks.CancelCommand += new DataGridCommandEventHandler(dgrTasks_CancelCommand);
			dgrTasks.UpdateCommand += new DataGridCommandEventHandler(dgrTasks_UpdateCommand);
			dgrTasks.DeleteCommand += new DataGridCommandEventHandler(dgrTasks_DeleteCommand);

			txtDescription = new TextBox();
			txtDescription.ID = "txtDescription";
			btnAdd = new Button();
			btnAdd.ID = "btnAdd";
			btnAdd.Text = "Incluir";
			btnAdd.Click += new EventHandler(btnAdd_Click);
			lblMessage = new Label();
			lblMessage.ID = "lblMessage";

			Controls.Add(lblMessage);
			Controls.Add(dgrTasks);
			Controls.Add(txtDescription);
			Controls.Add(btnAdd);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			EnsureChildControls();
			// On postbacks the grid rebuilds its rows from view state, so the store is read only
			// on the first load and in the command handlers.
			if (!Page.IsPostBack)
			{
				BindTasks();
			}
		}

		/// <summary>
		/// Reads the user's tasks into the grid; without a logged-in user only the message shows.
		/// </summary>
		protected void BindTasks()
		{
			string sLogin = UserLogin;
			dgrTasks.Visible = txtDescription.Visible = btnAdd.Visible = sLogin != null;
			if (sLogin == null)
			{
				lblMessage.Text = "Nenhum usuário autenticado.";
				return;
			}
			using (IDataAccess objDataAccess = DataAccessFactory.CreateDataAccess())
			{
				dgrTasks.DataSource = objDataAccess.GetTasks(sLogin);
			}
			dgrTasks.DataBind();
		}

		/// <summary>
		/// Loads the user's tasks, lets objChange alter them, saves them and shows them again.
		/// </summary>
		private void Save(string sTaskId, TaskChange objChange)
		{
			using (IDataAccess objDataAccess = DataAccessFactory.CreateDataAccess())
			{
				DataSet objTasks = objDataAccess.GetTasks(UserLogin);
				DataTable objTable = objTasks.Tables[0];
				// Select() returns the rows as an array, so the loop walks a fixed list while the
				// delegate changes or deletes rows.
				foreach (DataRow objRow in objTable.Select())
				{
					// Ids are compared as strings, the same form the handlers take from DataKeys
					// with ToString.
					if (objRow["id"].ToString() == sTaskId)
					{
						objChange(objTable, objRow);
					}
				}
				// A null id matches no row, so this is the add path: the delegate runs once with a
				// null row.
				if (sTaskId == null)
				{
					objChange(objTable, null);
				}
				objDataAccess.UpdateTasks(objTasks);
			}
			// Leaving edit mode before rebinding shows every row read-only after the save.
			dgrTasks.EditItemIndex = -1;
			BindTasks();
		}

		/// <summary>
		/// Receives the loaded table and the matching row, or a null row when adding.
		/// </summary>
		private delegate void TaskChange(DataTable objTable, DataRow objRow);

		/// <summary>
		/// The description typed in the row being saved, for ChangeDescription.
		/// </summary>
		private string sEditedDescription;

		private void ChangeDescription(DataTable objTable, DataRow objRow)
		{
			objRow["description"] = sEditedDescription;
		}

		private void DeleteTask(DataTable objTable, DataRow objRow)
		{
			// Marks the loaded row as deleted; that is the state in which the data set reaches
			// UpdateTasks.
			objRow.Delete();
		}

		private void AddTask(DataTable objTable, DataRow objRow)
		{
			// Only owner and description are set here; the other columns keep their defaults.
			DataRow objNew = objTable.NewRow();
			objNew["owner"] = UserLogin;
			objNew["description"] = txtDescription.Text;
			objTable.Rows.Add(objNew);
		}

		private void dgrTasks_EditCommand(object sender, DataGridCommandEventArgs e)
		{
			dgrTasks.EditItemIndex = e.Item.ItemIndex;
			BindTasks();
		}

		private void dgrTasks_CancelCommand(object sender, DataGridCommandEventArgs e)
		{
			dgrTasks.EditItemIndex = -1;
			BindTasks();
		}

		private void dgrTasks_UpdateCommand(object sender, DataGridCommandEventArgs e)
		{
			// In edit mode the first cell holds the description's TextBox as its first control.
			// The text goes into a field because TaskChange carries no value.
			sEditedDescription = ((TextBox) e.Item.Cells[0].Controls[0]).Text;
			Save(dgrTasks.DataKeys[e.Item.ItemIndex].ToString(), new TaskChange(ChangeDescription));
		}

		private void dgrTasks_DeleteCommand(object sender, DataGridCommandEventArgs e)
		{
			Save(dgrTasks.DataKeys[e.Item.ItemIndex].ToString(), new TaskChange(DeleteTask));
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			Save(null, new TaskChange(AddTask));
			// The box is cleared only after Save, because AddTask reads it.
			txtDescription.Text = "";
		}
	}
}
