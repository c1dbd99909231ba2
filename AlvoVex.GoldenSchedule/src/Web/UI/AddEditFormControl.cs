/*
 * An ASP.NET user control that collects an event's general data and its recurrence pattern,
 * validates them, and passes them to the business Application object to add or update the event.
 * The host calls PrepareAddForm or PrepareEditForm to fill the fields. The edit path stores the
 * event id as an "eventId" attribute on btConfirmEdit, and btConfirmEdit_Click reads it back from
 * the sender. Changing the periodicity drop-down or the scheme radio list shows and hides panels
 * on the server, and ValidateForm gates both saving and tab switching. Results reach the host only
 * through the ConfirmAddEdit, Cancelled and Error events, so the Application property must be set
 * before any save.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO;

using AlvoVex.GoldenSchedule.Business;
using AlvoVex.GoldenControls.Web.UI;


namespace AlvoVex.GoldenSchedule.Web.UI 
{
	/// <summary>
	/// User control para cadastrar e editar eventos
	/// </summary>
	public class AddEditFormControl : System.Web.UI.UserControl
	{
		#region Constants
		/// <summary>
		/// Reset selects this tab index on objTabs when it returns the form to its blank state.
		/// </summary>
		private const int GENERAL_PAGE_INDEX			= 1;
		private const int PERIODICITY_PAGE_INDEX		= 2;
		/// <summary>
		/// Written into tbRepeatPattern when a periodicity is chosen while the repeat box is empty,
		/// so a recurring event defaults to repeating every 1 unit.
		/// </summary>
		private const int DEFAULT_REPEAT_PATTERN		= 1;
		/// <summary>
		/// Passed as the fore color on both add and update, because the form has no input for it.
		/// </summary>
		private const string DEFAULT_FORE_COLOR			= "Black";
		private const string AUTHENTICATION_KEY			= "Authentication";
		private const string ADD_TITLE					= "Cadastro";
		private const string EDIT_TITLE					= "Edição";

		/// <summary>
		/// Positions of the items in ddlPeriodicity. GetPeriodicityType reads SelectedIndex, not
		/// the item value, so the item order in the markup must match these numbers.
		/// </summary>
		private const int NON_PERIODICITY_INDEX		= 0;
		private const int ANNUAL_PERIODICITY_INDEX	= 1;
		private const int MONTHLY_PERIODICITY_INDEX	= 2;
		private const int WEEKLY_PERIODICITY_INDEX	= 3;
		private const int DAILY_PERIODICITY_INDEX	= 4; 
		#endregion

		#region User controls
		protected AlvoVex.GoldenControls.Web.UI.TabControl objTabs;
		protected System.Web.UI.WebControls.TextBox tbName;
		protected System.Web.UI.WebControls.TextBox tbDescription;
		protected System.Web.UI.WebControls.TextBox tbRemark;
		protected System.Web.UI.WebControls.Calendar cldBeginDate;
		protected System.Web.UI.WebControls.TextBox tbHour;
		protected System.Web.UI.WebControls.RadioButtonList rblBackColor;
		protected System.Web.UI.WebControls.Panel pnlGeneral;

		protected System.Web.UI.WebControls.Calendar cldEndDate;
		protected System.Web.UI.WebControls.TextBox tbRepeatPattern;
		protected System.Web.UI.WebControls.DropDownList ddlPeriodicity;
		protected System.Web.UI.WebControls.Label lbMonths;
		protected System.Web.UI.WebControls.Label lbTitle;
		protected System.Web.UI.WebControls.CheckBoxList cblMonths;
		protected System.Web.UI.WebControls.Panel pnlMonths;
		protected System.Web.UI.WebControls.RadioButtonList rblScheme;
		protected System.Web.UI.WebControls.Panel pnlScheme;        
		protected System.Web.UI.WebControls.TextBox tbDay;
		protected System.Web.UI.WebControls.Panel pnlDay;
        protected System.Web.UI.WebControls.CheckBoxList cblDayOfWeekOrder;
        protected System.Web.UI.WebControls.Panel pnlOrder;
        protected System.Web.UI.WebControls.CheckBoxList cblDayOfWeek;
        protected System.Web.UI.WebControls.Panel pnlDayOfWeek;
		protected System.Web.UI.WebControls.Panel pnlPeriodicity;

		protected System.Web.UI.WebControls.Button btCancel;
		protected System.Web.UI.WebControls.Button btAdicionar;
		protected System.Web.UI.WebControls.Button btOk;
		protected System.Web.UI.WebControls.Button btConfirmEdit;
		protected System.Web.UI.WebControls.DropDownList ddlDuration;
		protected System.Web.UI.WebControls.ImageButton imgImageButton1;

		protected System.Web.UI.WebControls.RequiredFieldValidator vldName;
		protected System.Web.UI.WebControls.RangeValidator vldRepeatPattern;
		protected System.Web.UI.WebControls.CompareValidator vldRepPatternInteger;
		protected System.Web.UI.WebControls.RangeValidator vldDayRange;
		protected System.Web.UI.WebControls.CompareValidator vldDay;
        protected System.Web.UI.WebControls.RequiredFieldValidator vldRequiredDay;
		protected System.Web.UI.WebControls.RequiredFieldValidator vldScheme;
		protected System.Web.UI.WebControls.Label lblValidDayOfWeekOrder;
		protected System.Web.UI.WebControls.Label lblValidDayOfWeek;
		protected System.Web.UI.WebControls.Label lblValidMonths;
		#endregion

		/// <summary>
		/// Backing field of the Application property. It is null until the host sets it, and
		/// PrepareEditForm and both save handlers dereference it directly.
		/// </summary>
		private AlvoVex.GoldenSchedule.Business.Application objGoldenSchedule;

		public event System.EventHandler ConfirmAddEdit;

		public event System.EventHandler Cancelled;

		public event ErrorEventHandler Error;

		#region Page_Load
		/// <summary>
		/// Hides the three validation labels on every load. ValidateMonth, ValidateWeekOrder and
		/// ValidateWeek turn a label on only when their check fails, so a message shows only for
		/// the postback in which it failed.
		/// </summary>
		private void Page_Load(object sender, EventArgs e)
		{
			lblValidDayOfWeek.Visible		=
			lblValidDayOfWeekOrder.Visible	=
			lblValidMonths.Visible			= false;
		}
		#endregion

		#region Properties
		public AlvoVex.GoldenSchedule.Business.Application Application
		{
			get
			{
				return objGoldenSchedule;
			}
			set
			{
				objGoldenSchedule = value;
			}
		}
		#endregion

		#region Reset
		/// <summary>
		/// Returns every input to an empty state. Both calendars get DateTime.MinValue, which the
		/// rest of the control treats as "no date chosen"; for the end date, IsEndLess then reports
		/// an endless event.
		/// </summary>
		public void Reset()
		{
			objTabs.SelectedTabIndex	= GENERAL_PAGE_INDEX;
			tbName.Text					= "";
			tbDescription.Text			= "";
			tbRemark.Text				= "";

			tbRepeatPattern.Text		= "";
			tbDay.Text					= "";			
			
			cldBeginDate.SelectedDate	= DateTime.MinValue;
			cldEndDate.SelectedDate		= DateTime.MinValue;
			tbHour.Text					= "";
			ddlDuration.SelectedIndex	= 0;

			// Clears the Selected flag on every item of each list rather than replacing the items,
			// so the lists defined in the markup survive the reset.
			ResetListControl(ddlPeriodicity);
			ResetListControl(rblBackColor);
			ResetListControl(rblScheme);
			ResetListControl(cblDayOfWeek);
			ResetListControl(cblDayOfWeekOrder);
			ResetListControl(cblMonths);

			// All pattern sub-panels are hidden because the periodicity selection has just been
			// cleared, leaving no pattern to show.
			pnlDay.Visible			=
			pnlDayOfWeek.Visible	=
			pnlMonths.Visible		=
			pnlOrder.Visible		=
			pnlScheme.Visible		= false;

			// Sets the panels directly, since assigning SelectedTabIndex above does not change
			// which panel is visible.
			PageToGeneral();
		}
		#endregion

		#region OnEvents Methods
		/// <summary>
		/// The delegate is null when nobody has subscribed, so each raiser checks it before
		/// invoking.
		/// </summary>
		protected virtual void OnConfirmAddEdit(EventArgs e)
		{
			if (ConfirmAddEdit != null)
				ConfirmAddEdit(this, e);
		}

		protected virtual void OnCancelled(EventArgs e)
		{
			if (Cancelled != null)
				Cancelled(this, e);
		}

		protected virtual void OnError(ErrorEventArgs e)
		{
			if (Error != null)
				Error(this, e);
		}
		#endregion

		#region Page Init events

		#region OnInit Method
		/// <summary>
		/// Handlers are wired before base.OnInit, so the Load handler and the control events are
		/// attached before the page raises them.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		#endregion

		#region InitializeComponent Method
		/// <summary>
		/// Hooks up the postback handlers for periodicity, scheme, the three buttons, page load and
		/// tab clicks; nothing else in this control subscribes to them.
		/// </summary>
		private void InitializeComponent()
		{  
			this.ddlPeriodicity.SelectedIndexChanged +=new EventHandler(this.lbPeriodicity_SelectedIndexChanged);
			this.rblScheme.SelectedIndexChanged +=new EventHandler(this.rlScheme_SelectedIndexChanged);

			this.btOk.Click				+= new EventHandler(this.btOk_Click);
			this.btConfirmEdit.Click	+= new EventHandler(this.btConfirmEdit_Click);
			this.btCancel.Click			+= new EventHandler(this.btCancel_Click);

			this.Load+=new EventHandler(Page_Load);
			objTabs.TabClicked +=new TabControl.TabClickedEventHandler(this.objTabs_TabClicked);
		}
		#endregion
		#endregion

		#region ForModeForm
		#region SetNonPeriodicOrDailyForm
		/// <summary>
		/// Panel layout used by PrepareEditForm for non-periodic and daily events, which need no
		/// months, scheme, weekday or day inputs.
		/// </summary>
		private void SetNonPeriodicOrDailyForm()
		{
			pnlMonths.Visible		=
			pnlScheme.Visible		= 
			pnlOrder.Visible		=
			pnlDayOfWeek.Visible	=
			pnlDay.Visible			= false;
		}
		#endregion

		#region SetWeeklyForm
		/// <summary>
		/// A weekly event needs only the weekday checkboxes.
		/// </summary>
		private void SetWeeklyForm()
		{
			pnlMonths.Visible		=
			pnlScheme.Visible		= 
			pnlOrder.Visible		= false;
			pnlDayOfWeek.Visible	= true;
			pnlDay.Visible			= false;
		}
		#endregion
	
		#region SetMonthlyOrAnnualForm
		/// <summary>
		/// Annual and monthly events show months and scheme. When bHasNoOrder is true, the "liDay"
		/// scheme with the day-of-month box is selected; otherwise the "liDaysOfWeek" scheme with
		/// the ordinal and weekday lists is selected.
		/// </summary>
		private void SetMonthlyOrAnnualForm(bool bHasNoOrder)
		{
			pnlMonths.Visible	=	
			pnlScheme.Visible	= true;
                        
			if (bHasNoOrder)
			{
				rblScheme.SelectedValue = "liDay";
				pnlDay.Visible			= true;
				pnlDayOfWeek.Visible	=
				pnlOrder.Visible		= false;
			}
			else
			{
				rblScheme.SelectedValue = "liDaysOfWeek";
				pnlDay.Visible			= false;
				pnlDayOfWeek.Visible	=
				pnlOrder.Visible		= true;
			}
		}
		#endregion

		#region lbPeriodicity_SelectedIndexChanged Method
		/// <summary>
		/// Reacts to a periodicity change by choosing panels from the selected item's value. For
		/// annual and monthly, it also clears the scheme choice, so the user must pick one again
		/// before vldScheme passes.
		/// </summary>
		private void lbPeriodicity_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch(ddlPeriodicity.SelectedItem.Value)
			{
				case "liAnnual":
				{
					pnlMonths.Visible		= true;
					pnlDayOfWeek.Visible	=
					pnlDay.Visible			=
					pnlOrder.Visible		= false; 
					pnlScheme.Visible		= true;
					if (rblScheme.SelectedItem != null)
						rblScheme.SelectedItem.Selected = false;
					break;
				}
				case "liMonthly":
				{
					pnlMonths.Visible		= false;
					pnlDayOfWeek.Visible	=
					pnlDay.Visible			=
					pnlOrder.Visible		= false;
					pnlScheme.Visible		= true;
					if (rblScheme.SelectedItem != null)
						rblScheme.SelectedItem.Selected = false;
					break;
				}
				case "liWeekly":
				{
					pnlMonths.Visible		=
					pnlDay.Visible			=
					pnlOrder.Visible		= false;
					pnlDayOfWeek.Visible	= true;
					pnlScheme.Visible		= false;
					break;
				}
				case "liDaily":
				{
					pnlMonths.Visible		=
					pnlDayOfWeek.Visible	=
					pnlDay.Visible			=
					pnlOrder.Visible		=
					pnlScheme.Visible		= false;
					break;
				}
				// An empty value means no recurrence, so the repeat count is cleared as well.
				case "":
				{
					pnlMonths.Visible		=
					pnlDayOfWeek.Visible	=
					pnlDay.Visible			=
					pnlOrder.Visible		=
					pnlScheme.Visible		= false;
					tbRepeatPattern.Text	= "";
					break;
				}
			}
				
			// Example: switching from "" to "liWeekly" with an empty repeat box writes "1", while
			// an existing "3" is kept.
			if (ddlPeriodicity.SelectedItem.Value != "" && tbRepeatPattern.Text == "")
				tbRepeatPattern.Text = DEFAULT_REPEAT_PATTERN.ToString();

			// Month, ordinal, weekday and day inputs are cleared on every periodicity change, so
			// selections made under the old periodicity are not saved with the new one.
			ResetListControl(cblMonths);
			ResetListControl(cblDayOfWeek);
			ResetListControl(cblDayOfWeekOrder);
			tbDay.Text	= "";
		}
		#endregion

		#region rlScheme_SelectedIndexChanged Method
		/// <summary>
		/// Switches between a fixed day of the month and weekday-plus-ordinal. It clears the inputs
		/// of the scheme being left, so that PrepareDayOfWeek, PrepareDayOfWeekOrder and GetDay,
		/// which always read those inputs, send empty values for it.
		/// </summary>
		private void rlScheme_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch(rblScheme.SelectedItem.Value)
			{
				case "liDay":
				{
					pnlDay.Visible			= true;
					pnlOrder.Visible		=
					pnlDayOfWeek.Visible	= false;
					ResetListControl(cblDayOfWeek);
					ResetListControl(cblDayOfWeekOrder);
					break;
				}
				case "liDaysOfWeek":
				{
					pnlOrder.Visible		=
					pnlDayOfWeek.Visible	= true;
					pnlDay.Visible			= false;
					tbDay.Text = "";
					break;
				}
			}
		}
		#endregion
		#endregion

		#region General Page

		#region btCancel_Click Method
		/// <summary>
		/// Restores the add-mode buttons in case an edit was in progress, then notifies the host.
		/// </summary>
		protected void btCancel_Click(object sender, System.EventArgs e)
		{
			btConfirmEdit.Visible = false;
			btOk.Visible = true;
			OnCancelled( new EventArgs() );
		}
		#endregion		

		#region btOk_Click Method
		/// <summary>
		/// Saves a new event. Nothing is saved unless ValidateForm passes, and any exception,
		/// including parse failures in the helpers, is caught and raised through the Error event
		/// instead of escaping the postback.
		/// </summary>
		protected void btOk_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!ValidateForm())
					return;

				// The default color is used when no back-color option is selected.
				string backColor	= "White";
				int iRepeatEvery;

				if (rblBackColor.SelectedItem != null)
					backColor = rblBackColor.SelectedItem.Value;

				// An empty repeat box, as with non-periodic events, is sent as 0. A non-numeric
				// value makes int.Parse throw into the catch below.
				if (tbRepeatPattern.Text == "")
					iRepeatEvery = 0;
				else
					iRepeatEvery = int.Parse(tbRepeatPattern.Text);

				// The recurrence arguments are always built from every list, even those on hidden
				// panels. IsEndLess is derived from the same end-date calendar value that follows
				// it.
				objGoldenSchedule.AddEvent( tbName.Text,
											tbDescription.Text,
											tbRemark.Text,
											cldBeginDate.SelectedDate,
											IsEndLess(),
											cldEndDate.SelectedDate,
											GetTime(),
											GetDuration(),
											iRepeatEvery,
											GetPeriodicityType(ddlPeriodicity.SelectedIndex),
											PrepareMonthStruct(),
											PrepareDayOfWeekOrder(),
											PrepareDayOfWeek(),
											GetDay(),
											DEFAULT_FORE_COLOR,
											backColor) ;

				// Raised only after AddEvent returns, so the host is told of success only when the
				// save did not throw.
				OnConfirmAddEdit( new EventArgs() );

			}
			catch(System.Exception ex)
			{
				ErrorEventArgs objErrorArgs = new ErrorEventArgs(ex);
				OnError( objErrorArgs );
			}
		}
		#endregion

		#region btConfirmEdit_Click Method
		/// <summary>
		/// Saves changes to an existing event, using the same input gathering as btOk_Click.
		/// </summary>
		private void btConfirmEdit_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!ValidateForm())
					return;

				string backColor	= "White";
				int iRepeatEvery;

				if (rblBackColor.SelectedItem != null)
					backColor = rblBackColor.SelectedItem.Value;

				if (tbRepeatPattern.Text == "")
					iRepeatEvery = 0;
				else
					iRepeatEvery = int.Parse(tbRepeatPattern.Text);

				// The event id comes from the "eventId" attribute that PrepareEditForm put on this
				// button. If that attribute is missing or not numeric, int.Parse throws and the
				// error goes to Error.
				objGoldenSchedule.UpdateEvent(int.Parse(((System.Web.UI.WebControls.WebControl)sender).Attributes["eventId"]),
												tbName.Text,
												tbDescription.Text,
												tbRemark.Text,
												cldBeginDate.SelectedDate,
												IsEndLess(),
												cldEndDate.SelectedDate,
												GetTime(),
												GetDuration(),
												iRepeatEvery,
												GetPeriodicityType(ddlPeriodicity.SelectedIndex),
												PrepareMonthStruct(),								                
												PrepareDayOfWeekOrder(),
												PrepareDayOfWeek(),
												GetDay(),
												DEFAULT_FORE_COLOR,
												backColor);
			// The buttons are switched back to add mode only after a successful update; on failure
			// the form stays in edit mode.
			btConfirmEdit.Visible = false;
			btOk.Visible = true;
			OnConfirmAddEdit( new EventArgs() );
			}
			catch(System.Exception ex)
			{
				ErrorEventArgs objErrorArgs = new ErrorEventArgs(ex);
				OnError( objErrorArgs );
			}
		}
		#endregion
		#endregion

		#region Events
		#region TabControl Events
		/// <summary>
		/// Método de resposta ao evento TabClick
		/// </summary>
		private void objTabs_TabClicked(object sender, AlvoVex.GoldenControls.Web.UI.TabControl.TabClickedEventArgs e)
		{
			// The user may leave the current tab only when the form is valid. Otherwise -1 is
			// written back into the event args instead of the requested index.
			if (ValidateForm())
				objTabs.SelectedTabIndex = e.TabIndex;
			else
				e.TabIndex = -1;
		}
		#endregion

		#region PageTo Methods
		/// <summary>
		/// Shows the general panel and hides the periodicity panel.
		/// </summary>
		private void PageToGeneral()
		{
			pnlGeneral.Visible		= true;
			pnlPeriodicity.Visible	= false;
		}

		private void PageToPeriodicity()
		{
			pnlGeneral.Visible		= false;
			pnlPeriodicity.Visible	= true;
		}
		#endregion
		#endregion

		#region Preparing Methods
		/// <summary>
		/// Loads the event through objGoldenSchedule and copies its fields into the inputs. It then
		/// lays out the pattern panels for its periodicity and switches the buttons to edit mode.
		/// </summary>
		public void PrepareEditForm(int iEventId)
		{
			PageToGeneral();
			lbTitle.Text = EDIT_TITLE;

			Business.Event objEvent	= objGoldenSchedule.GetEvent(iEventId);

			tbName.Text		= objEvent.Name;
			tbDescription.Text	= objEvent.Description;
			tbRemark.Text	= objEvent.Remark;

			// Date
			cldBeginDate.TodaysDate						= objEvent.BeginDate;
			cldBeginDate.SelectedDate					= objEvent.BeginDate;

			// Calculates time
			string sHour = (objEvent.Time.Hours < 10) ? "0" + objEvent.Time.Hours : objEvent.Time.Hours.ToString();
			string sMin  = (objEvent.Time.Minutes < 10) ? "0" + objEvent.Time.Minutes : objEvent.Time.Minutes.ToString();
			// The hour and minute are zero-padded to two digits, so 9 h 5 min becomes "09:05", a
			// form that GetTime can parse back.
			tbHour.Text = sHour + ":" + sMin;
			// SelectedValue must match an existing item value; otherwise ASP.NET throws
			// ArgumentOutOfRangeException.
			ddlDuration.SelectedValue = objEvent.HourDuration.ToString();
			rblBackColor.SelectedValue = objEvent.BackColor;
			
			// Pattern Panel
			cldEndDate.SelectedDate	= objEvent.EndDate;
			// MinValue marks an endless event, so the calendar's displayed month is moved only
			// when there is a real end date.
			if (objEvent.EndDate != DateTime.MinValue)
				cldEndDate.TodaysDate = objEvent.EndDate;

			tbRepeatPattern.Text	= objEvent.RepeatEvery.ToString();

			ddlPeriodicity.SelectedIndex = GetPeriodicityIndex(objEvent.PeriodicityType);
			SetMonthsValues(cblMonths, objEvent.Months);
			SetDayOfWeekOrder(cblDayOfWeekOrder, objEvent.DayOfWeekOrder);
			SetDayOfWeek(cblDayOfWeek, objEvent.DayOfWeek);

			// Annual and monthly events choose their scheme from the stored ordinal. When
			// DayOfWeekOrder.None is set, the day-of-month scheme is shown.
			switch(objEvent.PeriodicityType)
			{
				case PeriodicityType.NonPeriodic:
				{
					this.SetNonPeriodicOrDailyForm();
					break;
				}
				case PeriodicityType.Daily:
				{
					this.SetNonPeriodicOrDailyForm();
					break;
				}
				case PeriodicityType.Weekly:
				{
					this.SetWeeklyForm();
					break;
				}
				default:
				{
					this.SetMonthlyOrAnnualForm(objEvent.DayOfWeekOrder.None);
					break;
				}
			}

			// Written for every periodicity, so an event without a day shows "0" rather than an
			// empty box.
			tbDay.Text = objEvent.Day.ToString();

			btOk.Visible = false;
			btConfirmEdit.Visible = true;
			// The id stays with the button across postbacks, where btConfirmEdit_Click reads it
			// from the sender.
			btConfirmEdit.Attributes.Add("eventId", iEventId.ToString());
		}

		/// <summary>
		/// Fills only the title, start date, start time and back color from objDate. Other inputs
		/// keep their current values.
		/// </summary>
		public void PrepareAddForm(DateTime objDate)
		{
			lbTitle.Text				= ADD_TITLE;
			cldBeginDate.TodaysDate		= objDate;
			cldBeginDate.SelectedDate	= objDate;

			// Calculates time
			int iMinutes = objDate.Minute;
			int iHours	 = objDate.Hour;

			string sHour = (iHours < 10) ? "0" + iHours.ToString() : iHours.ToString();
			string sMin  = (iMinutes < 10) ? "0" + iMinutes.ToString() : iMinutes.ToString();
			// Example: an objDate at 8:05 gives "08:05", and one at 14:30 gives "14:30".
			tbHour.Text = sHour + ":" + sMin;
			rblBackColor.SelectedIndex = 0;
		}
		#endregion
	
		#region ControlListField Methods
		/// <summary>
		/// Executa o reset do Control List informado
		/// </summary>
		/// <param name="objListControl">Control List</param>
		private void ResetListControl(ListControl objListControl)
		{
			// Clears the Selected flag of every item without removing any item.
			foreach( ListItem objItem in objListControl.Items )
				objItem.Selected = false;
		}
		#endregion

		#region RadioGroup Methods
		/// <summary>
		/// Maps a periodicity to its drop-down position. Any value other than the four named cases
		/// falls to the non-periodic index 0.
		/// </summary>
		private int GetPeriodicityIndex( PeriodicityType objPeriodicity )
		{
			switch(objPeriodicity)
			{
				case PeriodicityType.Annual:
				{
					return ANNUAL_PERIODICITY_INDEX;
				}
				case PeriodicityType.Monthly:
				{
					return MONTHLY_PERIODICITY_INDEX;
				}
				case PeriodicityType.Weekly:
				{
					return WEEKLY_PERIODICITY_INDEX;
				}
				case PeriodicityType.Daily:
				{
					return DAILY_PERIODICITY_INDEX;
				}
				default:	// Neste caso, NonPeriodic
				{
					return NON_PERIODICITY_INDEX;
				}
			}
		}

		/// <summary>
		/// Inverse of GetPeriodicityIndex. Any index outside 1 to 4, such as 0 or -1 for no
		/// selection, yields NonPeriodic.
		/// </summary>
		private PeriodicityType GetPeriodicityType(int iIndex)
		{
			switch(iIndex)
			{
				case ANNUAL_PERIODICITY_INDEX:
				{
					return PeriodicityType.Annual;
				}
				case MONTHLY_PERIODICITY_INDEX:
				{
					return PeriodicityType.Monthly;
				}
				case WEEKLY_PERIODICITY_INDEX:
				{
					return PeriodicityType.Weekly;
				}
				case DAILY_PERIODICITY_INDEX:
				{
					return PeriodicityType.Daily;
				}
				default:	// Neste caso, NonPeriodic
				{
					return PeriodicityType.NonPeriodic;
				}
			}
		}
		#endregion

		#region DatesComponents Methods
        /// <summary>
        /// Matches by position: the list needs at least five items, in the order first, second,
        /// third, fourth and last. A shorter list throws.
        /// </summary>
        private void SetDayOfWeekOrder(ListControl objListControl, DayOfWeekOrder objOrder)
        {
            objListControl.Items[0].Selected	= objOrder.First;
            objListControl.Items[1].Selected	= objOrder.Second;
            objListControl.Items[2].Selected	= objOrder.Third;
            objListControl.Items[3].Selected	= objOrder.Fourth;
            objListControl.Items[4].Selected	= objOrder.Last;
        }

		/// <summary>
		/// The list needs at least seven items starting with Sunday, which is the same order
		/// PrepareDayOfWeek reads them in.
		/// </summary>
		private void SetDayOfWeek(ListControl objListControl, AlvoVex.GoldenSchedule.Business.DayOfWeek objDayOfWeek)
		{
			objListControl.Items[0].Selected = objDayOfWeek.Sunday;
			objListControl.Items[1].Selected = objDayOfWeek.Monday;
			objListControl.Items[2].Selected = objDayOfWeek.Tuesday;
			objListControl.Items[3].Selected = objDayOfWeek.Wednesday;
			objListControl.Items[4].Selected = objDayOfWeek.Thursday;
			objListControl.Items[5].Selected = objDayOfWeek.Friday;
			objListControl.Items[6].Selected = objDayOfWeek.Saturday;
		}

		/// <summary>
		/// Bit i is the Selected state of the ordinal item at position i, for the first five items
		/// only.
		/// </summary>
		private DayOfWeekOrder PrepareDayOfWeekOrder()
		{
			System.Collections.BitArray objOrders = new System.Collections.BitArray(5);

			for(int i = 0; i < objOrders.Count; i++)
				objOrders[i] = cblDayOfWeekOrder.Items[i].Selected;

			return new DayOfWeekOrder(objOrders);
		}

		/// <summary>
		/// Reads the first seven weekday items into bits 0 (Sunday) to 6 (Saturday).
		/// </summary>
		private AlvoVex.GoldenSchedule.Business.DayOfWeek PrepareDayOfWeek()
		{
			System.Collections.BitArray objDaysOfWeek = new System.Collections.BitArray(7);

			for(int i = 0; i < objDaysOfWeek.Count; i++)
				objDaysOfWeek[i] = cblDayOfWeek.Items[i].Selected;

			return new AlvoVex.GoldenSchedule.Business.DayOfWeek(objDaysOfWeek);
		}

		/// <summary>
		/// An end date left at DateTime.MinValue means the event has no end.
		/// </summary>
		private bool IsEndLess()
		{
			return cldEndDate.SelectedDate.Equals(DateTime.MinValue);
		}

		/// <summary>
		/// Bit 0 is January and bit 11 is December, read from the first twelve month items.
		/// </summary>
		private AlvoVex.GoldenSchedule.Business.MonthStruct PrepareMonthStruct()
		{
			System.Collections.BitArray objMonths = new System.Collections.BitArray(12);

			for(int i = 0; i < objMonths.Count; i++)
				objMonths[i] = cblMonths.Items[i].Selected;

			return new MonthStruct(objMonths);
		}

		/// <summary>
		/// Writes the months back in the same January-first order that PrepareMonthStruct reads.
		/// </summary>
		private void SetMonthsValues(ListControl objListControl, MonthStruct objMonth)
		{
			objListControl.Items[0].Selected	= objMonth.January;
			objListControl.Items[1].Selected	= objMonth.February;
			objListControl.Items[2].Selected	= objMonth.March;
			objListControl.Items[3].Selected	= objMonth.April;
			objListControl.Items[4].Selected	= objMonth.May;
			objListControl.Items[5].Selected	= objMonth.June;
			objListControl.Items[6].Selected	= objMonth.July;
			objListControl.Items[7].Selected	= objMonth.August;
			objListControl.Items[8].Selected	= objMonth.September;
			objListControl.Items[9].Selected	= objMonth.October;
			objListControl.Items[10].Selected	= objMonth.November;
			objListControl.Items[11].Selected	= objMonth.December;
		}

		/// <summary>
		/// An empty box gives 0. Other text goes to int.Parse, which throws on non-numeric input.
		/// </summary>
		private int GetDay()
		{
			if (tbDay.Text == "")
				return (0);

			return int.Parse(tbDay.Text);
		}
		#endregion

		#region GetTime/GetDuration Methods
		/// <summary>
		/// The selected value is parsed with double.Parse under the current culture, so the item
		/// values must use that culture's number format.
		/// </summary>
		private double GetDuration()
		{
			return (double.Parse(ddlDuration.SelectedValue));
		}

		/// <summary>
		/// Parses the "hh:mm" text, so "14:30" becomes 14 hours 30 minutes. Invalid text throws to
		/// the calling handler's catch.
		/// </summary>
		private TimeSpan GetTime()
		{
			return TimeSpan.Parse(tbHour.Text);
		}
		#endregion

		#region ValidateForm Methods
		/// <summary>
		/// Returns true only when the periodicity-specific checks and the general validators all
		/// pass. Annual needs months plus either a required day or both ordinal and weekday.
		/// Monthly needs the same without months. Weekly needs at least one weekday. Non-periodic
		/// and daily skip these checks and disable vldScheme.
		/// </summary>
		protected bool ValidateForm()
		{
			bool isSchemeFormValid			= true;
			bool isOrderDayOfWeekFormValid	= true;
			bool isDayOfWeekFormValid		= true;
			bool isMonthFormValid			= true;
			bool isDayFormValid				= true;

			// Valiando o grupo Scheme
			if (GetPeriodicityType(this.ddlPeriodicity.SelectedIndex) != PeriodicityType.NonPeriodic && GetPeriodicityType(this.ddlPeriodicity.SelectedIndex) != PeriodicityType.Daily)
			{
				vldScheme.Enabled = true;
				 
				// The preservation of this comand is vital because the second + condictions 
				// inhibit the firsts validators to be executed
				isSchemeFormValid = vldScheme.IsValid;
 
				switch(GetPeriodicityType(this.ddlPeriodicity.SelectedIndex))
				{
					case PeriodicityType.Annual:
					{
						isMonthFormValid = ValidateMonth();
						
						if (rblScheme.SelectedValue == "liDaysOfWeek")					
						{
							isOrderDayOfWeekFormValid	= ValidateWeekOrder();
							isDayOfWeekFormValid		= ValidateWeek();
						}
						else
						{
							// vldRequiredDay is enabled and validated explicitly here, because its
							// result is needed only for the day-of-month scheme.
							vldRequiredDay.Enabled = true;
							vldRequiredDay.Validate();
							isDayFormValid = vldRequiredDay.IsValid;							
						}
						break;
					}
					case PeriodicityType.Monthly:
					{
						if (rblScheme.SelectedValue == "liDaysOfWeek")
						{
							isOrderDayOfWeekFormValid	= ValidateWeekOrder();
							isDayOfWeekFormValid		= ValidateWeek();
						}
						else
						{
							vldRequiredDay.Enabled = true;
							vldRequiredDay.Validate();
							isDayFormValid = vldRequiredDay.IsValid;
						}
						break;
					}
					case PeriodicityType.Weekly:
					{
						isDayOfWeekFormValid = ValidateWeek();
						break;
					}
				}
			}
			else
				vldScheme.Enabled = false;
                
			// Validated the other fields
			// We need this if because any condiction (&) will inhibit the execution
			// of the right parameter expression.
			if (vldName.IsValid && vldDay.IsValid && vldDayRange.IsValid &&
				vldRepeatPattern.IsValid && vldRepPatternInteger.IsValid)

				if (isMonthFormValid && isOrderDayOfWeekFormValid && isDayOfWeekFormValid && isDayFormValid)
					return isSchemeFormValid;
				else
					return (false);                

			// Reached when any of the name, day, day-range or repeat-pattern validators has
			// failed.
			return (false);
		}

		/// <summary>
		/// SelectedIndex is -1 when no month is checked; in that case the warning label is shown
		/// and false is returned.
		/// </summary>
		private bool ValidateMonth()
		{
			if (this.cblMonths.SelectedIndex != -1)
				return (true);

			lblValidMonths.Visible = true;
			return (false);
		}

		/// <summary>
		/// Fails, and shows its label, when no ordinal is checked.
		/// </summary>
		private bool ValidateWeekOrder()
		{
			if (this.cblDayOfWeekOrder.SelectedIndex != -1)
				return (true);

			lblValidDayOfWeekOrder.Visible = true;
			return (false);
		}

		/// <summary>
		/// Fails, and shows its label, when no weekday is checked.
		/// </summary>
		private bool ValidateWeek()
		{
			if (this.cblDayOfWeek.SelectedIndex != -1)
				return (true);

			lblValidDayOfWeek.Visible = true;
			return (false);
		}
		#endregion
	}
}
