/*
 * Hosts the schedule screen. On each load it gets the Application instance for the connected
 * application manager, hands that instance to the search and add/edit child controls, applies the
 * calendar licence, maps calendar field names onto Event properties and binds the occurrences
 * between the calendar's first and last visible day. Calendar and child-control events switch
 * panel visibility between the calendar, the add/edit form and the search view, and rebind after
 * changes. Failures are shown by hiding pnlAll and putting the exception message into lblError.
 */
using System;
using System.IO;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using AlvoVex.GoldenSchedule.Business;
using AlvoVex.GoldenPortal.Web.UI;
using AlvoVex.GoldenPortal.Util;
using Quickwebsoft;
using Quickwebsoft.Web.UI.WebControls;

namespace AlvoVex.GoldenSchedule.Web.UI
{
	/// <summary>
	///	Access control to GoldenSchedule UI.
	/// </summary>
	public class ScheduleWebControl : PortalUserControl
	{
		#region Web Controls

		protected Panel pnlError;
	    protected Panel pnlAll;
		protected Panel pnlEvents;
		protected Panel pnlAddEditEvent;
		protected Panel pnlSearch;
		protected Panel pnlMenu;

		protected HyperLink lnkBack;
		protected Label lblError;
		protected EventCalendar objEventCalendar;

		protected AddEditFormControl objAddEditFormControl;
		protected SearchControl objSearchControl;

		#endregion 

		#region Application Variables

		protected Application objGoldenSchedule;
		protected RequiredFieldValidator vldName;

		/// <summary>
		/// Serial applied to the calendar's page licence on each load.
		/// </summary>
		private const string EVENT_CALENDAR_LICENSE_SERIAL = "YOUR-LICENSE-SERIAL";
		
		#endregion
		


		#region public methods

		/// <summary>
		/// Sets up the calendar component's licence when the control is created, before any load
		/// handler runs.
		/// </summary>
		public ScheduleWebControl() : base()
		{
				//License as
				Licensing.LicenseFilename  =  "QWSEC205534.LIC" ;
				Licensing.LicenseTo  =  "Origianl License To: Example Licensee - Developer";
				Licensing.LicenseKey  =  "YOUR-EVENTCALENDAR-LICENSE-KEY";
				Licensing.SetLicense();
		}
		
		#endregion

		#region Private Methods

		private void Page_Load(object sender, EventArgs e)
		{
			//Erro control default
			pnlAll.Visible = true;
			// These are reset on every request, so an error panel shown on an earlier postback
			// doesn't stay visible.
			pnlError.Visible = false;
			
			try 
			{
				// The administration don't have to
				// see the Scheduling content.
				if (this.Portal.ConnectedApplicationManager == null) 
				{
					// Without a connected application manager the whole control is hidden and the
					// rest of the method is skipped, so no Application is obtained.
					pnlAll.Visible = false;
					return;
				}

				// Admin can see all content.
				pnlAll.Visible = true;
				// Every user who reaches this point gets admin mode on the calendar.
				objEventCalendar.IsAdmin = true;

				// Initialize Application environment.
				this.InitializeGoldenSchedule();

				// Sets the objects by reference.
				objSearchControl.Application = objGoldenSchedule;
				// Both child controls share this one instance. A parent's Load runs before its
				// children's, so SearchControl's own load already sees a non-null Application;
				// with null it hides its content.
				objAddEditFormControl.Application = objGoldenSchedule;

				// License as.
				Licensing.Page.LicenseSerial = EVENT_CALENDAR_LICENSE_SERIAL;
				Licensing.SetLicense();

				// Field names are set before binding, because the bound items are Event objects
				// whose property names these strings match.
				this.Map(objEventCalendar);
				this.Populate(objEventCalendar);

			}
			catch(Exception exp)
			{
				pnlAll.Visible = false;
				pnlError.Visible = true;
				lblError.Text = exp.Message;
			}
		}

		// Get an instance of application, providing
		// users authentication and access control.
		private void InitializeGoldenSchedule()
		{
			// The result is cast to Application; an object of any other type makes the cast throw,
			// and Page_Load's catch reports it.
			this.objGoldenSchedule = (Application) AlvoVex.GoldenPortal.Util.Util.GetApplication(typeof(Application), this.Portal.ConnectedApplicationManager);
		}

		// Enable or disable LinkButons set on calendar
		// Edit and Delete, according to administration mode
		void Item_DataBound(Object sender, CalendarItemEventArgs e)
		{
			// When EditMode has never been stored in session, the buttons are left as the item
			// template made them.
			if(Page.Session["EditMode"] != null)
			{
				ImageButton btnEdit = null, btnDel = null;			
				
				btnEdit = (ImageButton)e.Item.FindControl("Edit");
				btnDel = (ImageButton)e.Item.FindControl("Delete");
	
				// A session value converting to false hides both buttons and true shows them; a
				// button the item doesn't contain is skipped.
				if(Convert.ToBoolean(Page.Session["EditMode"]) == false)
				{
					if (btnEdit != null)
						btnEdit.Visible = false;

					if (btnDel != null)
						btnDel.Visible = false;
				} 
				else 
				{
					if (btnEdit != null)
						btnEdit.Visible = true;

					if (btnDel != null)
						btnDel.Visible = true;
				} 
			}
		}

		// Maps object to Collection and
		// calendar events structure
		private void Map(EventCalendar objEventCalendar)
		{
			// Map User Interface objects
			objEventCalendar.ItemNameField = "Name";
			objEventCalendar.ItemDescriptionField = "Description";
			objEventCalendar.ItemStartDateField = "StartDate";
			objEventCalendar.ItemEndDateField = "EndDate";
			objEventCalendar.ItemForeColorField = "ForeColor";
			objEventCalendar.ItemBackColorField = "BackColor";
			objEventCalendar.ItemNavigateUrlField = "Link";
			objEventCalendar.ItemRepeatField = "Repeat";
			objEventCalendar.ItemRepeatModeField = "RepeatMode";
			objEventCalendar.ItemRepeatPeriodicField = "RepeatPeriodic";
			objEventCalendar.ItemRepeatEndDateField = "RepeatEndDate";
			objEventCalendar.ItemSpanningField = "Spanning";
			objEventCalendar.HolidayDataNameField = "HolidayName";
			objEventCalendar.HolidayDataDateField = "HolidayDate";
			objEventCalendar.HolidayDataRepeatField = "Repeat";
			// EventId is the data key, but ItemCommand reads the id back from NavigateUrl, which
			// CreateEventCollection fills from the same Id column.
			objEventCalendar.ItemDataKeyField = "EventId";
			objEventCalendar.SortItemsInTimeline = true;
		}


		// Populates the table with the items from
		// EventCollection Class returned from GetEvents method.
		private void Populate(EventCalendar objEventCalendar)
		{
			try
			{
				// A new EventCollection is fetched on every call, so each rebind shows the data as
				// it stands now.
				objEventCalendar.ItemDataSource = this.GetEvents();
				objEventCalendar.DataBind();
			}
			catch(Exception exp)
			{
				// Failures are handled here rather than thrown, so a caller's following steps
				// still run.
				pnlAll.Visible = false;
				pnlError.Visible = true;
				lblError.Text = exp.Message;								
			}
		}

		private EventCollection GetEvents()
		{
			// Only the range from FirstDay to LastDay is requested; CreateEventCollection then
			// reads the result's event table.
			DataSet objDataSet = this.objGoldenSchedule.GetOccurrences(objEventCalendar.FirstDay,objEventCalendar.LastDay);
			return this.CreateEventCollection(objDataSet);
		}


		private ICollection GetOccurrenceDataRows()
		{
			DataSet objDataSet = this.objGoldenSchedule.GetOccurrences(objEventCalendar.FirstDay,objEventCalendar.LastDay);
			return objDataSet.Tables["goldenschedule"].Rows;
		}

		#endregion

		#region Event Handlers

		// Error occurs
		private void control_Error(object source, ErrorEventArgs e)
		{
			pnlAll.Visible = false;
			pnlError.Visible = true;
			// Both child controls raise their Error events to this handler.
			lblError.Text = e.GetException().Message;
		}

		// Reset Add/Edit fields
		private void objAddEditFormControl_Cancelled(object source,EventArgs e)
		{
			this.SwitchAddEditToMain();
		}

		// Load EventCalendar with new values
		// from the database.
		private void objAddEditFormControl_ConfirmAddEdit(object source, EventArgs e)
		{
			try
			{
				// Rebinds first so the calendar shows the saved change, then clears any search
				// results before returning to the main view.
				this.Populate(objEventCalendar);
				objSearchControl.Reset();
				this.SwitchAddEditToMain();
			}
			catch(Exception exp)
			{
				pnlAll.Visible = false;
				pnlError.Visible = true;
				lblError.Text = exp.Message;								
			}
		}

		// Edit the event
		private void objEventCalendar_ItemCommand(object source, CalendarCommandEventArgs e)
		{
			try
			{
				// NavigateUrl holds the event id as text, taken from the Id column. A non-numeric
				// value makes int.Parse throw, and the catch below shows the message.
				int iEventId = int.Parse(e.Item.NavigateUrl);

				// Edit and Delete changes the scheduling program 
				// status.
				switch(e.CommandName)
				{
					// The admin has selected an event to Edit
					// but he now can see the add events UI.
					case "EditEvent":
						this.SwitchMainToAddEdit();
						objAddEditFormControl.PrepareEditForm(iEventId);
						break;

					// The admin has deleted an event calling
					// the database Delete directly without
					// marking the user interface (edit events).
					case "Delete":
						// Deletes the event and rebinds at once, without showing the form.
						objGoldenSchedule.RemoveEvent(iEventId);
						this.Populate(this.objEventCalendar);
						break;
				}
				
			}
			catch(Exception exp)
			{
				pnlAll.Visible = false;
				pnlError.Visible = true;
				lblError.Text = exp.Message;				
			}
		}

	
		private void objEventCalendar_HourClicked(object sender, DayClickedEventArgs e)
		{
			try
			{
				// This event pops up the calendar time
				// table and changes the application status.
				this.SwitchMainToAddEdit();
				objAddEditFormControl.PrepareAddForm(e.Date);

			}
			catch(Exception exp)
			{
				pnlAll.Visible = false;
				pnlError.Visible = true;
				lblError.Text = exp.Message;
			}
		}

		// Every time navigation to next or previous month
		// a new event is fired.
		private void objEventCalendar_NeedRebind(object sender, EventArgs e)
		{
			// Rebinding is needed because the fetched range comes from FirstDay and LastDay, which
			// change with the calendar view.
			this.Populate(objEventCalendar);
		}

		private void objEventCalendar_PrevNextClicked(object sender, PrevNextClickedEventArgs e)
		{
			DateTime x = e.NewDate;
			// Populate takes the range from the calendar itself, not from e.NewDate.
			this.Populate(objEventCalendar);
		}

		private void objSearchControl_Cancelled(object sender, EventArgs e)
		{
			this.SwitchSearchToMain();
		}

		private void objSearchControl_EditRecord(object sender, EditRecordEventArgs e)
		{
			this.SwitchMainToAddEdit();
			// RecordKey must be integer text; it comes from the id command argument of the search
			// grid.
			int iEventId = int.Parse(e.RecordKey);
			this.objAddEditFormControl.PrepareEditForm(iEventId);
		}

		#endregion
		
		#region Common Methods

		private EventCollection CreateEventCollection(DataSet objDataSet)
		{
			// Expects an event table with Title, ForeColor, BackColor, Description, StartDate,
			// EndDate and Id columns. A missing column makes the row indexer throw, and a DBNull
			// value makes the cast throw.
			DataTable objDataTable = objDataSet.Tables["event"];
			EventCollection objEvents = new EventCollection();

			DataColumnCollection dcc = objDataTable.Columns;

			Event objEvent;

			foreach (DataRow row in objDataTable.Rows)
			{
				objEvent = new Event();
				
				objEvent.Name = (string)row[dcc["Title"]];
				objEvent.ForeColor = (string)row[dcc["ForeColor"]];
				objEvent.BackColor = (string)row[dcc["BackColor"]];
				objEvent.Description = (string)row[dcc["Description"]];
				objEvent.StartDate = (DateTime)row[dcc["StartDate"]];
				objEvent.EndDate = (DateTime)row[dcc["EndDate"]];
				objEvent.EventId = (int)row[dcc["Id"]];
				// From here on, apart from Link, each item gets fixed values instead of values
				// from the row.
				objEvent.Status = EventStatus.InProgress;
				// The id as text doubles as the link, and ItemCommand parses it back from there.
				objEvent.Link = row[dcc["Id"]].ToString();
				objEvent.Target = LinkTarget._top;
				objEvent.ImageUrl = "";
				objEvent.Spanning = true;
				objEvent.Repeat = true;
				objEvent.RepeatMode = 4;
				objEvent.RepeatPeriodic = 1;
				objEvent.RepeatEndDate = new DateTime(2001, 1, 6, 8, 0, 0);

				objEvents.Add(objEvent);
			}
		    return objEvents;
		}

	
		/// <summary>
		/// Add/edit toggles pnlEvents and pnlSearch against pnlAddEditEvent, while search toggles
		/// pnlSearch against pnlMenu.
		/// </summary>
		private void SwitchAddEditToMain()
		{
			pnlEvents.Visible = true;
			pnlAddEditEvent.Visible = false;
			pnlSearch.Visible = true;
		}

		private void SwitchMainToAddEdit()
		{
			pnlAddEditEvent.Visible = true;
			pnlEvents.Visible = false;
			pnlSearch.Visible = false;
			// Reset is called on every switch to the form, so PrepareEditForm and PrepareAddForm
			// are always called after switching, never before.
			objAddEditFormControl.Reset();
		}

		private void SwitchMainToSearch()
		{
			pnlSearch.Visible = true;
			pnlMenu.Visible = false;
		}

		private void SwitchSearchToMain()
		{
			pnlSearch.Visible = false;
			pnlMenu.Visible = true;
		}

		#endregion 


		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			// Handlers are attached during Init, so they are in place before Load and the postback
			// events fire.
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.objEventCalendar.ItemCommand += new Quickwebsoft.Web.UI.WebControls.CalendarCommandEventHandler(this.objEventCalendar_ItemCommand);
			this.objEventCalendar.NeedRebind += new Quickwebsoft.Web.UI.WebControls.NeedRebindEventHandler(this.objEventCalendar_NeedRebind);
			this.objEventCalendar.HourClicked += new Quickwebsoft.Web.UI.WebControls.HourClickedEventHandler(this.objEventCalendar_HourClicked);
			this.objEventCalendar.PrevNextClicked += new Quickwebsoft.Web.UI.WebControls.PrevNextClickedEventHandler(this.objEventCalendar_PrevNextClicked);
			this.objAddEditFormControl.ConfirmAddEdit += new EventHandler(this.objAddEditFormControl_ConfirmAddEdit);
			this.objAddEditFormControl.Cancelled += new EventHandler(this.objAddEditFormControl_Cancelled);
			this.objAddEditFormControl.Error += new ErrorEventHandler(this.control_Error);
			this.objSearchControl.Cancelled += new EventHandler(this.objSearchControl_Cancelled);
			this.objSearchControl.EditRecordClick += new EditRecordEventHandler(this.objSearchControl_EditRecord);
			this.objSearchControl.Error += new ErrorEventHandler(this.control_Error);
			this.Load += new EventHandler(this.Page_Load);

		}
		#endregion
	}
}
