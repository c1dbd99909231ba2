// Stand-in for the Quickwebsoft event calendar, a third-party control that no registry serves:
// a plain month list of the items it is bound to, raising the events its callers handle.
using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Quickwebsoft.Web.UI.WebControls
{
	public delegate void CalendarCommandEventHandler(object source, CalendarCommandEventArgs e);
	public delegate void NeedRebindEventHandler(object sender, EventArgs e);
	public delegate void HourClickedEventHandler(object sender, DayClickedEventArgs e);
	public delegate void PrevNextClickedEventHandler(object sender, PrevNextClickedEventArgs e);

	/// <summary>
	/// One bound item; NavigateUrl is the value of ItemNavigateUrlField.
	/// </summary>
	public class CalendarItem : Control
	{
		public string Name = "";
		public string NavigateUrl = "";
		public string ForeColor = "";
		public string BackColor = "";
		public DateTime StartDate;
		public DateTime EndDate;
	}

	public class CalendarItemEventArgs : EventArgs
	{
		public CalendarItem Item;
	}

	public class CalendarCommandEventArgs : CalendarItemEventArgs
	{
		public string CommandName;
	}

	public class DayClickedEventArgs : EventArgs
	{
		public DateTime Date;
	}

	public class PrevNextClickedEventArgs : EventArgs
	{
		public DateTime NewDate;
	}

	/// <summary>
	/// Shows the month of VisibleDate. Its items come from ItemDataSource on DataBind, read through
	/// the Item...Field names; the other field names are kept but not used.
	/// </summary>
	public class EventCalendar : WebControl, IPostBackEventHandler
	{
		public bool IsAdmin;
		public bool SortItemsInTimeline;
		public object ItemDataSource;
		public string ItemNameField, ItemDescriptionField, ItemStartDateField, ItemEndDateField, ItemForeColorField, ItemBackColorField, ItemNavigateUrlField, ItemRepeatField, ItemRepeatModeField, ItemRepeatPeriodicField, ItemRepeatEndDateField, ItemSpanningField, ItemDataKeyField;
		public string HolidayDataNameField, HolidayDataDateField, HolidayDataRepeatField;

		private ArrayList objItems = new ArrayList();

		public event CalendarCommandEventHandler ItemCommand;
		public event NeedRebindEventHandler NeedRebind;
		public event HourClickedEventHandler HourClicked;
		public event PrevNextClickedEventHandler PrevNextClicked;

		public DateTime VisibleDate
		{
			get { return this.ViewState["VisibleDate"] == null ? DateTime.Today : (DateTime)this.ViewState["VisibleDate"]; }
			set { this.ViewState["VisibleDate"] = value; }
		}

		public DateTime FirstDay
		{
			get { return new DateTime(this.VisibleDate.Year, this.VisibleDate.Month, 1); }
		}

		public DateTime LastDay
		{
			get { return this.FirstDay.AddMonths(1).AddDays(-1); }
		}

		public override void DataBind()
		{
			this.objItems.Clear();
			if (this.ItemDataSource == null)
				return;

			foreach (object objData in (IEnumerable)this.ItemDataSource)
			{
				CalendarItem objItem = new CalendarItem();
				objItem.Name = DataBinder.Eval(objData, this.ItemNameField, "{0}");
				objItem.NavigateUrl = DataBinder.Eval(objData, this.ItemNavigateUrlField, "{0}");
				objItem.ForeColor = DataBinder.Eval(objData, this.ItemForeColorField, "{0}");
				objItem.BackColor = DataBinder.Eval(objData, this.ItemBackColorField, "{0}");
				objItem.StartDate = (DateTime)DataBinder.Eval(objData, this.ItemStartDateField);
				objItem.EndDate = (DateTime)DataBinder.Eval(objData, this.ItemEndDateField);
				this.objItems.Add(objItem);
			}

			if (this.SortItemsInTimeline)
				this.objItems.Sort(new TimelineComparer());
		}

		protected override void Render(HtmlTextWriter writer)
		{
			writer.Write("<table class=\"EventCalendar\"><tr><th>" + this.Link("prev", "&lt;") + "</th><th>" + this.FirstDay.ToString("MM/yyyy") + "</th><th>" + this.Link("next", "&gt;") + "</th></tr>");

			for (DateTime objDay = this.FirstDay; objDay <= this.LastDay; objDay = objDay.AddDays(1))
			{
				writer.Write("<tr><td>" + this.Link("hour:" + objDay.AddHours(8).Ticks, objDay.ToString("dd")) + "</td><td colspan=\"2\">");

				foreach (CalendarItem objItem in this.objItems)
				{
					if (objItem.StartDate.Date != objDay)
						continue;

					writer.Write("<div style=\"color:" + objItem.ForeColor + ";background-color:" + objItem.BackColor + "\">" + objItem.StartDate.ToString("HH:mm") + "-" + objItem.EndDate.ToString("HH:mm") + " " + System.Web.HttpUtility.HtmlEncode(objItem.Name));
					if (this.IsAdmin)
						writer.Write(" " + this.Link("EditEvent:" + objItem.NavigateUrl, "Editar") + " " + this.Link("Delete:" + objItem.NavigateUrl, "Excluir"));
					writer.Write("</div>");
				}

				writer.Write("</td></tr>");
			}

			writer.Write("</table>");
		}

		private string Link(string sArgument, string sText)
		{
			return "<a href=\"javascript:" + this.Page.ClientScript.GetPostBackEventReference(this, sArgument) + "\">" + sText + "</a>";
		}

		/// <summary>
		/// "prev" and "next" move a month, "hour:ticks" clicks an hour, "Command:url" commands the
		/// item of that url.
		/// </summary>
		public void RaisePostBackEvent(string eventArgument)
		{
			if (eventArgument == "prev" || eventArgument == "next")
			{
				this.VisibleDate = this.FirstDay.AddMonths(eventArgument == "prev" ? -1 : 1);
				PrevNextClickedEventArgs objArgs = new PrevNextClickedEventArgs();
				objArgs.NewDate = this.VisibleDate;
				if (this.PrevNextClicked != null)
					this.PrevNextClicked(this, objArgs);
				else if (this.NeedRebind != null)
					this.NeedRebind(this, EventArgs.Empty);
			}
			else if (eventArgument.StartsWith("hour:"))
			{
				DayClickedEventArgs objArgs = new DayClickedEventArgs();
				objArgs.Date = new DateTime(long.Parse(eventArgument.Substring(5)));
				if (this.HourClicked != null)
					this.HourClicked(this, objArgs);
			}
			else
			{
				int iColon = eventArgument.IndexOf(':');
				CalendarCommandEventArgs objArgs = new CalendarCommandEventArgs();
				objArgs.CommandName = eventArgument.Substring(0, iColon);
				objArgs.Item = new CalendarItem();
				objArgs.Item.NavigateUrl = eventArgument.Substring(iColon + 1);
				if (this.ItemCommand != null)
					this.ItemCommand(this, objArgs);
			}
		}

		private class TimelineComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				return ((CalendarItem)x).StartDate.CompareTo(((CalendarItem)y).StartDate);
			}
		}
	}
}
