/*
 * Checks how FutureStatusItem turns future-status rows and event rows into items ordered by their
 * status key. It checks how those items fill location, account and status names from the loaded
 * lists, and how they render appointment descriptions and recurrence summaries. It also checks how
 * the calendar and custom-column basic-data classes read their rows. The first test logs in
 * through the Server and LoaderTests helpers and reloads the DAStatus, DALocation and DAAccount
 * singletons before creating any item, because items look up names and ids in those lists. Tests
 * that compare formatted dates and times switch the thread culture to invariant and restore it in
 * finally, which fixes the month/day order and the 24-hour clock.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using BoardServer;
using HelperLibrary;
using HelperLibrary.ScheduleEngine;
using JalvoBex;
using JalvoBex.BasicData;
using JalvoBex.DataAccess;
using JalvoBex.Items;
using Xunit;

namespace Tests.JalvoBexTests
{
	/// <summary>
	/// Belongs to the xUnit "Board" collection, so xUnit runs it one test class at a time with the
	/// other members of that collection; the tests reload static CurrentObject singletons that
	/// those classes share.
	/// </summary>
	[Collection("Board")]
	public class ScheduleTests
	{
		/// <summary>
		/// Fixed day used as the start date of every schedule and row here, so the expected
		/// summaries contain one known date text.
		/// </summary>
		private static readonly DateTime March1 = new DateTime(2027, 3, 1);

		[Fact]
		public void FutureStatusAndEventRowsLoadSortedAndDescribeThemselves()
		{
			Server server = new Server();
			// One account row with id 1 is added before login, so DAAccount.Reload has an account
			// whose name matches the braced customer part of the comment below.
			server.AddTable("eb_GetAccounts", HolderTests.Set("AccountSys,OrganizationSys,AccountName,CurrentValue,LastUpdated",
				new object[] { 1, 1, "Acme", true, March1 }).Tables[0]);
			DABoard board = LoaderTests.LogIn(server, "ann");
			// Each list is initialised and then reloaded from this board, so the lookups below
			// resolve against rows from this server.
			DAStatus.CurrentObject.Init();
			DAStatus.CurrentObject.Reload(board, null);
			DALocation.CurrentObject.Init();
			DALocation.CurrentObject.Reload(board, null);
			DAAccount.CurrentObject.Init();
			DAAccount.CurrentObject.Reload(board, null);

			// Future-status rows: the key column orders them; location and customer named only in
			// the comment are looked up.
			var statuses = FutureStatusItem.Create(HolderTests.Set("FutureStatusSys,StatusSys,Status,Comment,FirstName,LastName",
				new object[] { 7, 2, "Out", "[Dock Road] Visit {Acme} (call first)", "Ann", "Archer" },
				new object[] { 3, 1, "In", "Back", null, null }));
			// The rows were given with keys 7 then 3 and come back as 3, 7, ordered by
			// FutureStatusSys ascending.
			Assert.Equal(new[] { 3, 7 }, statuses.Cast<FutureStatusItem>().Select(f => f.FutureStatusSys));
			FutureStatusItem visit = statuses[1];
			// The bracketed location name and the braced customer name inside the comment are
			// looked up, giving location 2 and account 1.
			Assert.Equal(new[] { 2, 1 }, new[] { visit.LocationSys, visit.AccountSys });
			// Only the status word is replaced; the bracketed location, braced customer and
			// parenthesised note are kept as they stood.
			Assert.Equal("[Dock Road] Lunch {Acme} (call first)", visit.GenerateFormatedStatusComment("Lunch"));
			// With true, the text is "LastName, FirstName - Status" followed by Location and
			// Customer lines; the row with no names and false gives just the status.
			Assert.Equal("Archer, Ann - Out" + Environment.NewLine + "Location: Dock Road" + Environment.NewLine + "Customer: Acme",
				visit.GetFutureStatusAppointmentDescription(true));
			Assert.Equal("In", statuses[0].GetFutureStatusAppointmentDescription(false));

			// Event rows: the event's status is the key, its name comes from the status list, the
			// AutoReturnStatus column also gives the return status, names are split at ";".
			var events = FutureStatusItem.Create(HolderTests.Set("EventSys,EventDescription,FutureStatus,AutoReturnStatus,ResourceNameString,ContactNameString,Recurrence,RecurringTypeSys,RecursEveryPeriod,SelectedDayCode,DurationStartDate,DailyOccursOnceTime",
				new object[] { 50, "Stand-up", 3, 1, "Room A ; Projector", "Ann Archer;Bob Baker", true, 3, 1, 2, March1, new DateTime(1900, 1, 1, 9, 0, 0) },
				new object[] { 51, null, 2, 0, "", null, false, null, null, null, null, null }));
			// Event rows come back ordered by their FutureStatus value, 2 then 3, so the row given
			// second is first; both names come from the DAStatus list.
			Assert.Equal(new[] { "Out", "Lunch, back soon" }, events.Cast<FutureStatusItem>().Select(f => f.Status));
			FutureStatusItem standUp = events[1];
			// ReturnStatusSys is taken from the AutoReturnStatus column, here 1.
			Assert.Equal(new[] { 3, 1 }, new[] { standUp.FutureStatusSys, standUp.ReturnStatusSys });
			// The resource text is split at ";" and each part trimmed, so "Room A ; Projector"
			// gives two clean names.
			Assert.Equal(new[] { "Room A", "Projector" }, standUp.ResourceNameString);
			// RecurringTypeSys 3 maps to the Weekly type.
			Assert.Equal(ScheduleRecurrentType.Weekly, standUp.RecurringType);
			Assert.Equal(string.Empty, events[0].ResourceNameStringEx);
			// An AutoReturnStatus of 0 reads as the previous-status text instead of a status name.
			Assert.Equal("[Previous Status]", events[0].ReturnStatus);

			// The current culture is kept so finally can put it back even when an assertion
			// throws.
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			try
			{
				string nl = Environment.NewLine;
				// Resources and contacts are rejoined with "; ", SelectedDayCode 2 yields Monday,
				// and only the time part of DailyOccursOnceTime is used, so its 1900 date never
				// shows.
				Assert.Equal("Stand-up" + nl + "Resources: Room A; Projector" + nl + "Contacts: Ann Archer; Bob Baker" + nl
					+ "Occurs every week on Monday at 09:00. The event starts on 03/01/2027.", standUp.GetEventAppointmentDescription());
				// A set ScheduleDescription replaces the generated summary as the last line.
				standUp.ScheduleDescription = "Mondays";
				Assert.EndsWith(nl + "Mondays", standUp.GetEventAppointmentDescription());
				// A row with no description, resources, contacts or recurrence gives an empty
				// string.
				Assert.Equal(string.Empty, events[0].GetEventAppointmentDescription());
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		/// <summary>
		/// Builds a schedule with the given type and interval, the fixed start day, an optional end
		/// date and a 09:30 once-time; the 1900 date only carries the time of day.
		/// </summary>
		private static FutureStatusItem Schedule(ScheduleRecurrentType type, int every, DateTime? end = null)
		{
			return new FutureStatusItem { RecurringType = type, RecursEveryPeriod = every, DurationStartDate = March1, DurationEndDate = end,
				DailyOccursOnceTime = new DateTime(1900, 1, 1, 9, 30, 0) };
		}

		[Fact]
		public void ScheduleSummaryReadsOneTimeDailyWeeklyAndMonthlySchedules()
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			try
			{
				FutureStatusItem once = Schedule(ScheduleRecurrentType.OneTime, 0);
				// 5400 seconds is 90 minutes, which the summary writes as "1 hour 30 minutes".
				once.OccurrenceDurationInSeconds = 5400;
				Assert.Equal("Occurs once on 03/01/2027 at 09:30 for 1 hour 30 minutes.", once.GenerateScheduleSummary());
				// Without a once-time, the time is read from the start date itself, so adding 14
				// hours shows 14:00.
				once.DailyOccursOnceTime = null;
				once.DurationStartDate = March1.AddHours(14);
				Assert.StartsWith("Occurs once on 03/01/2027 at 14:00", once.GenerateScheduleSummary());

				FutureStatusItem daily = Schedule(ScheduleRecurrentType.Daily, 2, new DateTime(2027, 3, 31));
				// Every 3 hours between 08:00 and 17:00; because an end date is set, the summary
				// adds "and ends on".
				daily.DailyFrequencyType = ScheduleDailyFrequencyType.EveryHours;
				daily.DailyOccursEvery = 3;
				daily.DailyStartTime = new DateTime(1900, 1, 1, 8, 0, 0);
				daily.DailyEndTime = new DateTime(1900, 1, 1, 17, 0, 0);
				Assert.Equal("Occurs every 2 days every 3 hour(s) between 08:00 and 17:00. The event starts on 03/01/2027 and ends on 03/31/2027.",
					daily.GenerateScheduleSummary());

				FutureStatusItem weekly = Schedule(ScheduleRecurrentType.Weekly, 2);
				// SelectedDayCode is a flag set, so three days OR'ed together are listed as
				// "Monday, Wednesday and Friday".
				weekly.SelectedDayCode = (int)(ScheduleDayOfWeekEx.Monday | ScheduleDayOfWeekEx.Wednesday | ScheduleDayOfWeekEx.Friday);
				Assert.Equal("Occurs every 2 weeks on Monday, Wednesday and Friday at 09:30. The event starts on 03/01/2027.", weekly.GenerateScheduleSummary());

				FutureStatusItem monthly = Schedule(ScheduleRecurrentType.Monthly, 1);
				// With the default monthly frequency type, MonthlyDay 15 reads "on day 15".
				monthly.MonthlyDay = 15;
				Assert.StartsWith("Occurs every month on day 15 at 09:30.", monthly.GenerateScheduleSummary());
				// OnWeekDay switches the summary to the week order and weekday, here the second
				// Tuesday.
				monthly.MonthlyFrequencyType = ScheduleMonthlyFrequencyType.OnWeekDay;
				monthly.MonthlyWeekOrder = ScheduleWeekOrder.Second;
				monthly.SelectedDay = ScheduleDayOfWeekEx.Tuesday;
				Assert.StartsWith("Occurs every month on the second Tuesday at 09:30.", monthly.GenerateScheduleSummary());
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		[Fact]
		public void CalendarRowsAndColumnValuesBuildFromTheirRows()
		{
			// GlobalCalendar 1 shows as a tick mark in Global, and CurrentValue 1 reads as true
			// through IBasicData.
			BDCalendarHeaders header = HolderTests.Set("CalendarHeaderSys,CalendarName,GlobalCalendar,CurrentValue",
				new object[] { 4, "Holidays", 1, 1 }).ToList<BDCalendarHeaders>().Single();
			Assert.Equal("Holidays", header.ToString());
			Assert.Equal("√ ", header.Global);
			Assert.True(((IBasicData)header).CurrentValue);

			// The int Duration 90 is read back as the long 90L, and a null DateDeleted stays null.
			BDCalendarEvents calendarEvent = HolderTests.Set("CalendarEventSys,Subject,AllDayEvent,RecurrenceType,Duration,StartUTC,DateDeleted",
				new object[] { "E1", "Audit", true, 2, 90, March1, null }).ToList<BDCalendarEvents>().Single();
			Assert.Equal(new object[] { "Audit", true, 2, 90L, March1, null },
				new object[] { calendarEvent.Subject, calendarEvent.AllDayEvent, calendarEvent.RecurrenceType, calendarEvent.Duration, calendarEvent.StartUTC, calendarEvent.DateDeleted });

			// A null end date stays null rather than becoming a default date.
			BDScheduleOccurrence occurrence = HolderTests.Set("OccurrenceStartDate,OccurrenceEndDate",
				new object[] { March1, null }).ToList<BDScheduleOccurrence>().Single();
			Assert.Equal(March1, occurrence.OccurrenceStartDate);
			Assert.Null(occurrence.OccurrenceEndDate);

			BDFutureStatusColumnValues futureValue = BDFutureStatusColumnValues.Create(HolderTests.Set("FutureStatusColumnValueSys,FutureStatusSys,CustomColumnSys,ColumnValue",
				new object[] { 5, 7, 2, "Badge 12" }))[0];
			Assert.Equal(new object[] { 5, 7, 2, "Badge 12" }, new object[] { futureValue.FutureStatusColumnValueSys, futureValue.FutureStatusSys, futureValue.CustomColumnSys, futureValue.ToString() });
			// A null ColumnValue prints as an empty string, and Create on a null set gives an
			// empty list.
			BDStatusHistoryColumnValues historyValue = BDStatusHistoryColumnValues.Create(HolderTests.Set("StatusHistoryColumnValueSys,StatusHistorySys,CustomColumnSys,ColumnValue",
				new object[] { 6, 8, 2, null }))[0];
			Assert.Equal(new object[] { 6, 8, 2, "" }, new object[] { historyValue.StatusHistoryColumnValueSys, historyValue.StatusHistorySys, historyValue.CustomColumnSys, historyValue.ToString() });
			Assert.Empty(BDStatusHistoryColumnValues.Create(null));
		}
	}
}
