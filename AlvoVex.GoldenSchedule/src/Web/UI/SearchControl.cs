using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using AlvoVex.GoldenSchedule.Business;
using AlvoVex.GoldenPortal.Web.UI;

namespace AlvoVex.GoldenSchedule.Web.UI
{
	/// <summary>
	///		Summary description for SearchControl.
	/// </summary>
	public class SearchControl : UserControl
	{
		#region Business Variable
		private const string VIEWSTATE_SEARCH_KEY = "Search";
		#endregion

		#region Web Form Controls

		protected Label lbTitle;
		protected Panel pnlAll;
		protected Panel pnlResults;
		protected TextBox tbSearch;
		protected ImageButton ibtOk;
		protected LinkButton lbtCancelled;
		protected DataGrid dgResults;
		protected Label lblDataSourceCount;

		#endregion

		#region Events

		/// <summary>
		/// Occurs when <see cref="lbtCancelled"/>
		/// is clicked by the user.
		/// </summary>
		public event EventHandler	Cancelled;

		/// <summary>
		/// Raises the <see cref="Cancelled"/> Event.
		/// Occurs when <see cref="lbtCancelled"/> is clicked by the user.
		/// </summary>
		/// <param name="e"><see cref="EventArgs"/></param>
		protected virtual void OnCancelled(EventArgs e)
		{
			if (Cancelled != null)
				Cancelled(this, e);
		}

		/// <summary>
		/// Occurs when an error occurs.
		/// </summary>
		public event ErrorEventHandler Error;

		/// <summary>
		/// Receives Error Event by bubbling.
		/// </summary>
		/// <param name="e"><see cref="ErrorEventArgs"/></param>
		protected virtual void OnError(ErrorEventArgs e)
		{
			// Rise the event.
			if (Error != null)
				Error(this, e);
		}

		/// <summary>
		/// Occurs when record is to be edited by the
		/// user.
		/// </summary>
		public event EditRecordEventHandler	EditRecordClick;

		/// <summary>
		/// Receives <see cref="EditRecordClick"/> Event by bubbling.
		/// </summary>
		/// <param name="e"><see cref="EditRecordEventArgs"/></param>
		protected virtual void OnEditRecordClick(EditRecordEventArgs e)
		{
			//Rise the event.
			if (EditRecordClick != null)
				EditRecordClick(this, e);
		}

		#endregion

		#region Properties

		private Application objGoldenSchedule;
		/// <summary>
		/// Application apply Service Locator Pattern.
		/// </summary>
		public Application Application
		{
			get { return this.objGoldenSchedule; }
			set { this.objGoldenSchedule = value; }
		}

		#endregion

		#region Page/Controls Events

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (this.objGoldenSchedule == null) 
			{
				pnlAll.Visible = false;
				return;
			}

			pnlAll.Visible = true;
		}

		#endregion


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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
			this.ibtOk.Click += new System.Web.UI.ImageClickEventHandler(this.ibtOk_Click);
			this.lbtCancelled.Click += new System.EventHandler(this.lbtCancelled_Click);
			this.dgResults.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgResults_ItemCommand);
			this.dgResults.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgResults_PageIndexChanged);
		}
		#endregion

		#region Event Handlers

		// User has pressed the Ok button
		private void ibtOk_Click(object sender, ImageClickEventArgs e)
		{
			// Adds the savety of current search
			this.ViewState[VIEWSTATE_SEARCH_KEY] = tbSearch.Text;
			// This resets to page 0 before binding, so a new search never opens on a page index
			// from a previous result.
			this.Reset();
			this.BindGrid();	
		}

		// User has pressed Cancel Button
		private void lbtCancelled_Click(object sender, System.EventArgs e)
		{
			EventArgs anEvent = new EventArgs();
			OnCancelled(anEvent);
		}

		// Occurs when User has clicked the Edit Button.
		protected void ibtEdit_Click(object sender, ImageClickEventArgs e)
		{
			try 
			{
				// Create the instance of a new EditRecordEventArgs
				// with the key of the record.
				EditRecordEventArgs editRecordEventArgs = new EditRecordEventArgs();
				editRecordEventArgs.RecordKey = ((ImageButton)sender).CommandArgument;
				// Rise the event.
				OnEditRecordClick(editRecordEventArgs);
			}
			catch(Exception exp)
			{
				ErrorEventArgs errorArg = new ErrorEventArgs(exp);
				OnError(errorArg);
			}
		}

		/// <summary>
		/// Only the "edit" command is handled. Its CommandArgument carries the record key.
		/// </summary>
		private void dgResults_ItemCommand(object source, DataGridCommandEventArgs e)
		{
			if (e.CommandName == "edit")
			{
				EditRecordEventArgs editRecordEventArgs = new EditRecordEventArgs();
				editRecordEventArgs.RecordKey = ((LinkButton)e.CommandSource).CommandArgument;
				OnEditRecordClick(editRecordEventArgs);
			}
		}

		// dgResults paging event.
		private void dgResults_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			int newpage = e.NewPageIndex;
			// The page index must be set before BindGrid, because the DataGrid pages over the
			// rebound data.
			dgResults.CurrentPageIndex = newpage;
			BindGrid();
		}
		
		#endregion

		#region Business Methods

		private void BindGrid()
		{
			try
			{	
				// The search is scoped to the current user's name. Any failure is passed to Error
				// instead of being thrown.
				DataSet objSearchDataSet = this.objGoldenSchedule.Search((string)this.ViewState[VIEWSTATE_SEARCH_KEY],objGoldenSchedule.UserName);
				dgResults.DataSource = objSearchDataSet;
				dgResults.DataKeyField = "id";
				dgResults.DataBind();
				if (objSearchDataSet.Tables[0] != null)
					this.lblDataSourceCount.Text = objSearchDataSet.Tables[0].Rows.Count.ToString();
			}
			catch (Exception exp)
			{
				ErrorEventArgs errorEventArgs = new ErrorEventArgs(exp);
				OnError(errorEventArgs);
			}

		}
		
		/// <summary>
		/// Binding a null source clears the grid. The page index returns to 0 for the next search.
		/// </summary>
		public void Reset()
		{
			dgResults.DataSource = null;
			dgResults.CurrentPageIndex = 0;
			dgResults.DataBind();
		}

		#endregion

	}
}
