/*
 * Code-behind for a paged grid of contexts with add, inline edit and delete. Every handler changes
 * state through the shared Application object and then calls Refresh, which reloads all contexts,
 * clamps the page index and rebinds. ItemDataBound wires each row's link buttons to the Edit,
 * Delete, Update and Cancel commands, and stores the context id as the command argument that the
 * delete and update handlers parse back. Failures go to HandleException with a message for each
 * operation.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using AlvoVex.GoldenNews;

namespace AlvoVex.Apps.Web.GoldenNews
{
	/// <summary>
	///		Summary description for Contexts.
	///	</summary>
	public class Contexts : AlvoVex.Apps.Web.GoldenNews.NewsUserControl
	{
		#region Constants
			/// <summary>
			/// Shown by a browser confirm dialog on each delete link; returning false from onclick
			/// stops the postback.
			/// </summary>
			private const string CONFIRM_DELETE_MESSAGE = "Deseja realmente excluir?";
		#endregion
		
		#region Components

		protected System.Web.UI.WebControls.Button btnSubmit;
		protected System.Web.UI.WebControls.Label lblResultsCount;
        protected System.Web.UI.WebControls.TextBox txtDescription;
		protected System.Web.UI.WebControls.DataGrid dgContexts;

		#endregion

        public void Refresh()
        {
            ICollection collection = this.Application.GetContexts();
            // Clamps the page index to what the new count allows, since a paged DataGrid rejects
            // an index past its last page. Example: 21 contexts, page size 10, viewing index 2;
            // after one delete 20 remain, the count is 2 and the index moves to 1. With no
            // contexts the index resets to 0.
            int currentPageCount = GetCurrentPageCount(collection, dgContexts.PageSize);

            if (currentPageCount == 0)
            {
                dgContexts.CurrentPageIndex = 0;
            }
            else if (currentPageCount <= dgContexts.CurrentPageIndex)
            {
                dgContexts.CurrentPageIndex = currentPageCount - 1;
            }
		
            dgContexts.DataSource = collection;
            dgContexts.DataBind();

            lblResultsCount.Text = collection.Count.ToString();
        }


		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e) {
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);			
			this.dgContexts.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgContexts_PageIndexChanged);
			this.dgContexts.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgContexts_CancelCommand);
			this.dgContexts.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgContexts_EditCommand);
			this.dgContexts.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgContexts_UpdateCommand);
			this.dgContexts.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgContexts_DeleteCommand);
			this.dgContexts.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgContexts_ItemDataBound);
		}
		#endregion

		#region Event Handlers



        private void btnSubmit_Click(object sender, System.EventArgs e)
        {
            try
            {
                Context context = this.Application.CreateContext();
                context.Description = txtDescription.Text;

                txtDescription.Text = "";

                this.Application.SaveContext(context);

                RaiseMessage("Operação realizada com sucesso!", AlvoVex.GoldenControls.Web.UI.MessageControl.MessageType.Information);
                Refresh();
            }
            catch (Exception ex)
            {
                HandleException(ex, "Ocorreu um erro ao tentar adicionar um novo contexto.");
            }
        }

		private void dgContexts_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e) {
			try {
				// Normal and alternating rows get the display links, and the row in edit mode gets
				// Update and Cancel instead; header, footer and pager rows are left alone.
				if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem)) {
					LinkButton objDelete = e.Item.FindControl("lbtDelete") as LinkButton;;
					if (objDelete != null) {
						objDelete.CommandName = "Delete";
						// The id travels in CommandArgument so the delete handler can act on
						// postback, when the row's data item is no longer available.
						objDelete.CommandArgument = ((Context)e.Item.DataItem).Id.ToString();
						objDelete.Attributes["onclick"] = "return confirm('" + CONFIRM_DELETE_MESSAGE + "');";
					}

					LinkButton objEdit = e.Item.FindControl("lbtEdit") as LinkButton;
					if (objEdit != null) {
						objEdit.CommandName = "Edit";
					}

					Label objDescription = e.Item.FindControl("lblDescription") as Label;
					if (objDescription != null) {
						// The display label is HTML-encoded, while the edit box below gets the raw
						// description.
						objDescription.Text = HttpUtility.HtmlEncode(((Context)e.Item.DataItem).Description);
					}
					
				} else if (e.Item.ItemType == ListItemType.EditItem) {		
					LinkButton objCancel = e.Item.FindControl("lbtCancel") as LinkButton;;
					if (objCancel != null) {
						objCancel.CommandName = "Cancel";
					}

					LinkButton objUpdate = e.Item.FindControl("lbtUpdate") as LinkButton;
					if (objUpdate != null) {
						objUpdate.CommandName = "Update";
						objUpdate.CommandArgument = ((Context)e.Item.DataItem).Id.ToString();
					}
					
					TextBox objDescription = e.Item.FindControl("txtEditDescription") as TextBox;
					if (objDescription != null) {
						objDescription.Text = ((Context)e.Item.DataItem).Description;
					}
				}

			} catch(Exception ex) {
				HandleException(ex, "Ocorreu um erro ao preparar a lista de contextos para ser exibida.");
			}
		}

		private void dgContexts_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e) {
			try {
				dgContexts.EditItemIndex = e.Item.ItemIndex;
			} catch( Exception ex ) {
				HandleException(ex, "Ocorreu um erro ao tentar editar um contexto.");
			}
			
			// Rebinding is what renders the chosen row with the edit template, and it runs even
			// when setting the index failed.
			this.Refresh();
		}


		private void dgContexts_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e) {
			try {
				// Parses the id placed in CommandArgument during ItemDataBound.
				long lIdToDelete = long.Parse(e.CommandArgument.ToString());
				this.Application.DeleteContext( lIdToDelete );

				RaiseMessage("Operação realizada com sucesso!", AlvoVex.GoldenControls.Web.UI.MessageControl.MessageType.Information);
				Refresh();
				
			} catch(Exception ex) {
				HandleException(ex, "Ocorreu um erro ao tentar remover um contexto.");
			}

		}

		private void dgContexts_CancelCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e) {
			EndEditMode();
			Refresh();
		}

        private void dgContexts_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            try
            {
                long lIdToUpdate = long.Parse(e.CommandArgument.ToString());
                Context context = this.Application.GetContext(lIdToUpdate);
                // The edited text is read from the txtEditDescription box in the first cell of the
                // posted row.
                string sDescription = (e.Item.Cells[0].FindControl("txtEditDescription") as TextBox).Text;
                context.Description = sDescription;

                this.Application.SaveContext(context);

                // Edit mode ends before Refresh, so the rebound grid shows the row in display
                // form.
                EndEditMode();

                RaiseMessage("Operação realizada com sucesso!", AlvoVex.GoldenControls.Web.UI.MessageControl.MessageType.Information);
                Refresh();

            }
            catch (Exception ex)
            {
                HandleException(ex, "Ocorreu um erro ao tentar confirmar a alteração de um contexto.");
            }
        }

		private void EndEditMode() {
			// Shared by cancel and update.
			dgContexts.EditItemIndex = CANCEL_EDIT_INDEX;
		}

		private void dgContexts_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e) {
			// Only the index is stored here; Refresh clamps it and rebinds.
			dgContexts.CurrentPageIndex = e.NewPageIndex;
			this.Refresh();
		}
		#endregion        
	}
}
