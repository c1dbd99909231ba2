using System;

namespace AlvoVex.GoldenSchedule.Web.UI
{
	/// <summary>
	/// Member names match the HTML target keywords, leading underscore included, so ToString()
	/// gives the attribute value.
	/// </summary>
	public enum LinkTarget
	{
		_blank,
		_parent,
		_search,
		_self,
		_top
	}

	/// <summary>
	/// This is a separate type from Business.EventStatus, although the members are the same.
	/// </summary>
	public enum EventStatus
	{
		InProgress,
		Finished
	}

	/// <summary>
	/// Represents an Event.
	/// </summary>
	public class Event
	{
		private int 		eventId;
		private int 		eventheaderId;
		private string 		name;
		private string 		imageurl;
		private string 		description;
		private DateTime 	startdate;
		private DateTime 	enddate;
		private string 		foreColor;
		private string 		backColor;
		private string 		link;
		/// <summary>
		/// Links open in the same frame unless a target is set.
		/// </summary>
		private LinkTarget 	target = LinkTarget._self;
		/// <summary>
		/// Events span their day cell unless this is cleared.
		/// </summary>
		private bool 		spanning = true;
		private bool 		repeat;
		private int 		repeatmode;
		private int 		repeatperiodic;
		/// <summary>
		/// MinValue is the sentinel for a repeat sequence with no end date.
		/// </summary>
		private DateTime 	repeatenddate = DateTime.MinValue;
		private EventStatus 	status;

		/// <summary>
		/// EventId is the Id field 
		/// from tblevent table.
		/// </summary>
		public int EventId
		{
			get { return eventId; }
			set { eventId = value; }
		}

		/// <summary>
		/// EventHeaderId is the Id field
		/// from tbleventheader table.
		/// </summary>
		public int EventHeaderId
		{
			get { return eventheaderId; }
			set { eventheaderId = value; }
		}

		/// <summary>
		/// Name of the event.
		/// </summary>
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// Event Description.
		/// </summary>
		public string Description
		{
			get { return description; }
			set { description = value; }
		}

		/// <summary>
		/// Url of the event Image.
		/// </summary>
		public string ImageUrl
		{
			get { return imageurl; }
			set { imageurl = value; }
		}

		/// <summary>
		/// Start date of the event.
		/// </summary>
		public DateTime StartDate
		{
			get { return startdate; }
			set { startdate = value; }
		}

		/// <summary>
		/// End date of the event.
		/// </summary>
		public DateTime EndDate
		{
			get { return enddate; }
			set { enddate = value; }
		}

		/// <summary>
		/// Foreground Color of the event.
		/// </summary>
		public string ForeColor
		{
			get { return foreColor; }
			set { foreColor = value; }
		}

		/// <summary>
		/// Background Color field of the event.
		/// </summary>
		public string BackColor
		{
			get { return backColor; }
			set { backColor = value; }
		}

		/// <summary>
		/// Url of the event page link
		/// </summary>
		public string Link
		{
			get { return link; }
			set { link = value; }
		}

		/// <summary>
		/// Event page link target.
		/// </summary>
		public LinkTarget Target
		{
			get { return target; }
			set { target = value; }
		}

		/// <summary>
		/// Indicates if Event spans a day cell.
		/// </summary>
		public bool Spanning
		{
			get { return spanning; }
			set { spanning = value; }
		}

		/// <summary>
		/// Indicates wether Event is repeatable
		/// or not.
		/// </summary>
		public bool Repeat
		{
			get { return repeat; }
			set { repeat = value; }
		}

		/// <summary>
		/// Indicates Event Repeat mode.
		/// </summary>
		public int RepeatMode
		{
			get { return repeatmode; }
			set { repeatmode = value; }
		}

		/// <summary>
		/// Indicates Event Repeat periodic sequence.
		/// </summary>
		public int RepeatPeriodic
		{
			get { return repeatperiodic; }
			set { repeatperiodic = value; }
		}

		/// <summary>
		/// Indicates the finish date for Event repeat sequence.
		/// If this field has not value (DateTime.MinValue value)
		/// Event repeat sequence is indeterminate.
		/// </summary>
		public DateTime RepeatEndDate
		{
			get { return repeatenddate; }
			set { repeatenddate = value; }
		}

		/// <summary>
		/// Event Status
		/// </summary>
		public EventStatus Status
		{
			get { return status; }
			set { status = value; }
		}

	}

}
