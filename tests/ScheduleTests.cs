/*
 * Tests the schedule's event storage and occurrence expansion through Application on the LightBase
 * and MySQL providers, then checks the add/edit form's validation inside an in-process page. A
 * module initializer fixes the LightBase data folder and loads the schedule settings when the
 * assembly loads. Open then rewrites the shared settings dictionary for the chosen provider, logs
 * in as admin and deletes the admin's events, so each test starts from an empty schedule. Add and
 * Occurrences reduce each event to a sortable "title MM-dd HH:mm-HH:mm" line that the assertions
 * compare as whole arrays.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.WebControls;
using AlvoVex.GoldenAccess;
using AlvoVex.GoldenSchedule;
using AlvoVex.GoldenSchedule.Business;
using AlvoVex.GoldenControls.Web.UI;
using Xunit;
using DayOfWeek = AlvoVex.GoldenSchedule.Business.DayOfWeek;

namespace System.Runtime.CompilerServices
{
	/// <summary>
	/// The compiler matches this attribute by its full name, so this internal declaration is enough
	/// to mark Read below as a module initializer.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	internal sealed class ModuleInitializerAttribute : Attribute
	{
	}
}

namespace AlvoVex.Tests
{
	internal static class ScheduleSettings
	{
		// The settings are read once the test assembly loads, before a test sets up the ASP.NET
		// host data (WebPage.Context), after which the test assembly's .config is no longer read;
		// so the LightBase stand-in takes its data folder (bin/.../lightbase) from LIGHTBASE_DATA.
		[System.Runtime.CompilerServices.ModuleInitializer]
		internal static void Read()
		{
			// A LIGHTBASE_DATA already set outside the process is kept; only an unset one gets the
			// default folder.
			if (Environment.GetEnvironmentVariable("LIGHTBASE_DATA") == null)
				Environment.SetEnvironmentVariable("LIGHTBASE_DATA", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "lightbase"));
			// This forces GoldenScheduleSettings' static constructor to run now instead of at
			// first use, so its settings exist before Open reaches into them.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GoldenScheduleSettings).TypeHandle);
		}
	}

	/// <summary>
	/// The schedule (019) through Business.Application, on each provider: LightBase (a copy of the
	/// shipped events base) and MySQL (the MariaDB that .ci/run starts).
	/// </summary>
	public class ScheduleTests
	{
		private const string LIGHTBASE = "server=localhost;user=goldenschedule;password=goldenschedule;udb=goldenschedule;basename=goldenschedule";
		private const string MYSQL = "Server=127.0.0.1;Database=goldenschedule;User ID=goldenschedule;Password=goldenschedule";

		// The admin's schedule on the provider, emptied first.
		private static Application Open(string sProvider)
		{
			// This reads the private static dictionary without creating it, so it relies on the
			// static constructor having run. It is edited in place, so the provider chosen here
			// holds for every later call until the next Open.
			IDictionary objSettings = (IDictionary)typeof(GoldenScheduleSettings).GetField("objGoldenScheduleSettings", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			objSettings["Provider"] = sProvider;
			// Any provider name other than "LightBase" gets MYSQL, which is how the "MySQLByteFX"
			// rows connect.
			objSettings["ConnectionString"] = sProvider == "LightBase" ? LIGHTBASE : MYSQL;

			Application objApplication = new Application();
			objApplication.Authenticate(new Authentication(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schedule/GoldenAccess.xml")).Login("admin", "admin"), "127.0.0.1");
			// An empty search text lists all of this user's events; removing each one leaves the
			// schedule empty whatever earlier tests stored.
			foreach (DataRow objRow in objApplication.Search("", objApplication.UserName).Tables[0].Rows)
				objApplication.RemoveEvent((int)objRow["id"]);
			return objApplication;
		}

		/// <summary>
		/// Every event begins Monday 2027-01-04 at 09:30 and lasts 1.5 hours, so all its
		/// occurrences read 09:30-11:00. The true flag with DateTime.MinValue gives no end date;
		/// UpdateEvent below shows false with a date ending the series.
		/// </summary>
		private static void Add(Application objApplication, string sName, PeriodicityType ePeriodicity, int iRepeatEvery, string sMonths, string sOrders, string sWeekDays, int iDay)
		{
			objApplication.AddEvent(sName, "desc " + sName, "", new DateTime(2027, 1, 4), true, DateTime.MinValue, new TimeSpan(9, 30, 0), 1.5, iRepeatEvery, ePeriodicity, new MonthStruct(sMonths), new DayOfWeekOrder(sOrders), new DayOfWeek(sWeekDays), iDay, "Black", "Yellow");
		}

		/// <summary>
		/// The end time is printed without a date, and the ordinal sort orders lines by title and
		/// then by date. Either provider's row order therefore yields the same array.
		/// </summary>
		private static string[] Occurrences(Application objApplication, DateTime dFrom, DateTime dTo)
		{
			return objApplication.GetOccurrences(dFrom, dTo).Tables["event"].Rows.Cast<DataRow>()
				.Select(r => r["Title"] + " " + ((DateTime)r["StartDate"]).ToString("MM-dd HH:mm") + "-" + ((DateTime)r["EndDate"]).ToString("HH:mm"))
				.OrderBy(s => s, StringComparer.Ordinal).ToArray();
		}

		[Theory]
		[InlineData("LightBase")]
		[InlineData("MySQLByteFX")]
		public void EventsOfEachPeriodicityGiveTheirOccurrences(string sProvider)
		{
			Application objApplication = Open(sProvider);
			objApplication.AddEvent("once", "", "", new DateTime(2027, 3, 9), true, DateTime.MinValue, new TimeSpan(14, 0, 0), 1, 0, PeriodicityType.NonPeriodic, new MonthStruct(), new DayOfWeekOrder(), new DayOfWeek(), 0, "Black", "White");
			Add(objApplication, "daily", PeriodicityType.Daily, 10, "", "", "", 0);
			Add(objApplication, "weekly", PeriodicityType.Weekly, 2, "", "", "monday,friday", 0);
			Add(objApplication, "monthly", PeriodicityType.Monthly, 1, "", "", "", 15);
			Add(objApplication, "monthly31", PeriodicityType.Monthly, 1, "", "", "", 31);
			Add(objApplication, "monthlylast", PeriodicityType.Monthly, 2, "", "last", "wednesday", 0);
			Add(objApplication, "annual", PeriodicityType.Annual, 1, "march", "first", "monday", 0);

			// Traced from 01-04: every 10 days gives 02-23 and then 03-05, 03-15 and 03-25.
			// Mondays and Fridays of every other week give 03-01, 03-05, 03-15, 03-19 and 03-29.
			// The last Wednesday of every second month from January is 03-31, and the first Monday
			// of March is 03-01. Entries on 03-31 show that the range includes its last day.
			Assert.Equal(new[] {
				"annual 03-01 09:30-11:00", "daily 03-05 09:30-11:00", "daily 03-15 09:30-11:00", "daily 03-25 09:30-11:00",
				"monthly 03-15 09:30-11:00", "monthly31 03-31 09:30-11:00", "monthlylast 03-31 09:30-11:00", "once 03-09 14:00-15:00", "weekly 03-01 09:30-11:00",
				"weekly 03-05 09:30-11:00", "weekly 03-15 09:30-11:00", "weekly 03-19 09:30-11:00", "weekly 03-29 09:30-11:00" },
				Occurrences(objApplication, new DateTime(2027, 3, 1), new DateTime(2027, 3, 31)));
			// April has no 31st and gives no occurrence at all, rather than one on 04-30; only
			// 05-31 appears.
			Assert.Equal(new[] { "monthly31 05-31 09:30-11:00" }, Occurrences(objApplication, new DateTime(2027, 4, 1), new DateTime(2027, 5, 31)).Where(s => s.StartsWith("monthly31")));
		}

		[Theory]
		[InlineData("LightBase")]
		[InlineData("MySQLByteFX")]
		public void AnEventIsEditedAndDeleted(string sProvider)
		{
			Application objApplication = Open(sProvider);
			Add(objApplication, "weekly", PeriodicityType.Weekly, 1, "", "", "monday", 0);
			int iId = (int)objApplication.Search("weekly", objApplication.UserName).Tables[0].Rows[0]["id"];

			Event objEvent = objApplication.GetEvent(iId);
			// This checks that the weekday set survives storage and reading back.
			Assert.Equal(new DayOfWeek("monday").IntValue(), objEvent.DayOfWeek.IntValue());
			// From begin 2027-01-04, Tuesdays of every other week are 01-05 and 01-19. The next,
			// 02-02, falls past the 01-31 end date, so only two occurrences remain. The 8:00 start
			// and 2-hour duration give 08:00-10:00.
			objApplication.UpdateEvent(iId, "every other week", objEvent.Description, "moved", objEvent.BeginDate, false, new DateTime(2027, 1, 31), new TimeSpan(8, 0, 0), 2, 2, objEvent.PeriodicityType, objEvent.Months, objEvent.DayOfWeekOrder, new DayOfWeek("tuesday"), 0, "Black", "Pink");
			Assert.Equal(new[] { "every other week 01-05 08:00-10:00", "every other week 01-19 08:00-10:00" }, Occurrences(objApplication, new DateTime(2027, 1, 1), new DateTime(2027, 2, 28)));
			Assert.Equal("moved", objApplication.GetEvent(iId).Remark);

			objApplication.RemoveEvent(iId);
			// Once removed, the event leaves no occurrences in the range.
			Assert.Empty(Occurrences(objApplication, new DateTime(2027, 1, 1), new DateTime(2027, 2, 28)));
		}

		[Theory]
		[InlineData("LightBase")]
		[InlineData("MySQLByteFX")]
		public void SearchFindsTheUsersEventsByText(string sProvider)
		{
			Application objApplication = Open(sProvider);
			Add(objApplication, "dentist", PeriodicityType.NonPeriodic, 0, "", "", "", 0);
			Add(objApplication, "meeting", PeriodicityType.NonPeriodic, 0, "", "", "", 0);

			DataTable objFound = objApplication.Search("dentist", objApplication.UserName).Tables[0];
			Assert.Equal(new[] { "dentist" }, objFound.Rows.Cast<DataRow>().Select(r => (string)r["name"]).ToArray());
			// The same text searched under another user name finds nothing, so the search is
			// limited to the given user.
			Assert.Empty(objApplication.Search("dentist", "JOAO").Tables[0].Rows);
		}

		// The add/edit form's controls as its markup names them; the name and its validator (the
		// only one enabled, every validator watching the name) on "Geral".
		private class AddEditForm : AlvoVex.GoldenSchedule.Web.UI.AddEditFormControl
		{
			/// <summary>
			/// Each non-public Control field of the base form gets a fresh control whose ID is the
			/// field name, so FindControl reaches it by that name. This needs a public
			/// parameterless constructor on each field type.
			/// </summary>
			public AddEditForm()
			{
				foreach (System.Reflection.FieldInfo objField in typeof(AlvoVex.GoldenSchedule.Web.UI.AddEditFormControl).GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => typeof(Control).IsAssignableFrom(f.FieldType)))
				{
					Control objControl = (Control)Activator.CreateInstance(objField.FieldType);
					objControl.ID = objField.Name;
					objField.SetValue(this, objControl);
					Controls.Add(objControl);
					// Every validator watches tbName, but only vldName is enabled, so an empty
					// name fails on that validator alone.
					if (objControl is BaseValidator)
					{
						((BaseValidator)objControl).ControlToValidate = "tbName";
						((BaseValidator)objControl).Enabled = objControl == vldName;
					}
				}
				// This moves the name box and its validator into the panel that the "Geral" tab
				// shows.
				pnlGeneral.Controls.Add(tbName);
				pnlGeneral.Controls.Add(vldName);
				objTabs.Tabs.Add(new Tab { Text = "Geral", Control = "pnlGeneral" });
				objTabs.Tabs.Add(new Tab { Text = "Periodicidade", Control = "pnlPeriodicity" });
				// The form starts on "Periodicidade", index 1.
				objTabs.SelectedTabIndex = 1;
			}
		}

		[Fact]
		public void AnEmptyNameKeepsTheFormOnGeneralAndNothingIsSaved()
		{
			AddEditForm objForm = new AddEditForm();
			string sRaised = "";
			// Each handler appends a word, so an empty string at the end proves that neither event
			// fired.
			objForm.ConfirmAddEdit += (sender, e) => sRaised += "saved";
			objForm.Error += (sender, e) => sRaised += "error";
			WebPage.Run(form => form.Controls.Add(objForm), page =>
			{
				WebPage.Click(objForm.FindControl("objTabs").FindControl("2"));
				WebPage.Click(objForm.FindControl("btOk"));
			});
			// After clicking the tab control's child "2" and then btOk, the form is still on index
			// 1, the name validator is invalid, and nothing was saved or reported.
			Assert.Equal(1, ((TabControl)objForm.FindControl("objTabs")).SelectedTabIndex);
			Assert.False(((BaseValidator)objForm.FindControl("vldName")).IsValid);
			Assert.Equal("", sRaised);
		}
	}
}
