/*
 * Exercises custom columns end to end. Each test logs in against its own in-memory Server, then
 * loads formats, column categories and custom columns into the static CurrentObject loaders. The
 * static DACustomColumns, DACustomColumnOptions and filter helpers then read those loaded lists.
 * Any extra table a test seeds with AddTable must be added before LogIn or Load, because the
 * loaders read the server only when they reload. The loaders and SettingsManager.UserSettings are
 * process-wide state, and the xUnit "Board" collection keeps these tests from running in parallel
 * with others that share it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BoardServer;
using JalvoBex;
using JalvoBex.BasicData;
using JalvoBex.DataAccess;
using JalvoBex.Items;
using Xunit;

namespace Tests.JalvoBexTests
{
	/// <summary>
	/// Custom columns, their values and formats, and the view filters, loaded through a DABoard from
	/// the board server stand-in's seeds (organization 1: Ann is contact 100, Bob 101).
	/// </summary>
	[Collection("Board")]
	public class CustomColumnTests
	{
		/// <summary>
		/// xUnit builds a new class instance for every test, so each test gets its own server
		/// tables and its own Statements log, and tables one test adds never reach another.
		/// </summary>
		private readonly Server server = new Server();

		/// <summary>
		/// Healthcare has to be set before the custom columns load, because the column query's
		/// UserTypeBitLegend is built from it: 24 without healthcare and 56 with it.
		/// </summary>
		private DABoard LogIn(string userName, bool healthcare = false)
		{
			DABoard board = LoaderTests.LogIn(server, userName);
			board.CurrentUser.Healthcare = healthcare;
			Load(DADataTypeFormats.CurrentObject, board);
			Load(DAColumnCategories.CurrentObject, board);
			Load(DACustomColumns.CurrentObject, board);
			return board;
		}

		private static void Load<T>(DataAccessBase<T> loader, DABoard board)
		{
			loader.Init();
			loader.Reload(board, null);
		}

		/// <summary>
		/// Column names are comma-separated, and a trailing '?' marks a bool column whose name is
		/// stored without it; every other column is int. For example "CurrentValue?" becomes a bool
		/// column named CurrentValue. Row arrays must match the columns in count and type.
		/// </summary>
		private static DataTable Table(string columns, params object[][] rows)
		{
			DataTable table = new DataTable();
			foreach (string column in columns.Split(','))
				table.Columns.Add(column.TrimEnd('?'), column.EndsWith("?") ? typeof(bool) : typeof(int));
			foreach (object[] row in rows)
				table.Rows.Add(row);
			return table;
		}

		/// <summary>
		/// Keeps the list order, so every Assert.Equal on names also checks the order the code
		/// returned.
		/// </summary>
		private static string[] Names(IEnumerable<BDCustomColumns> columns)
		{
			return columns.Select(c => c.ColumnName).ToArray();
		}

		/// <summary>
		/// Reads the singleton loaded by LogIn, so a test must log in before it calls this.
		/// </summary>
		private static BDCustomColumns Column(int sys)
		{
			return DACustomColumns.CurrentObject.ItemBySys(sys);
		}

		[Fact]
		public void ColumnsLoadForTheUsersLegendBitsAndSplitIntoContactAndStatusColumns()
		{
			LogIn("ann");
			// The exact SQL text is asserted, so the organization and legend arguments of the
			// column query are pinned.
			Assert.Contains("EXEC dbo.eb_SearchCustomColumns @OrganizationSys=1, @CurrentValue=1, @UserTypeBitLegend=24", server.Statements);
			// A null legend mode gives the columns for the current user, split into contact
			// columns here and status columns on the next line.
			Assert.Equal(new[] { "Badge", "Mobile", "PIN code", "Parking spot", "First aider" }, Names(DACustomColumns.GetContactColumns((UserTypeBitLegendModes?)null)));
			Assert.Equal(new[] { "Temperature", "Start date", "Shift start", "Last visit", "Time on site" }, Names(DACustomColumns.GetStatusColumns((UserTypeBitLegendModes?)null)));
			Assert.Equal("Mobile", DACustomColumns.CurrentObject.FindByMappedColumn(CustomColumnMappedColumn.Cell).ColumnName);

			// A healthcare user adds the healthcare bit and gets the healthcare-only column.
			LogIn("ann", true);
			// Statements keeps growing across both logins, so the last column query is picked: a
			// Contains on the whole log would still find the first query with 24. The difference
			// 56 − 24 = 32 is the healthcare bit added to the legend.
			Assert.Contains("@UserTypeBitLegend=56", server.Statements.Last(s => s.Contains("eb_SearchCustomColumns")));
			Assert.Contains("Age", Names(DACustomColumns.GetContactColumns((UserTypeBitLegendModes?)null)));
		}

		[Fact]
		public void ColumnListsFollowCategoriesUserTypesAndLegendModes()
		{
			LogIn("ann", true);
			// Per user type the lists narrow: Client loses "Start date" and "Parking spot",
			// Employee loses "PIN code", and ADM gets only the healthcare "Age" column.
			Assert.Equal(new[] { "Temperature", "Shift start", "Last visit", "Time on site" }, Names(DACustomColumns.GetStatusColumns(UserTypes.Client)));
			Assert.Equal(new[] { "Temperature", "Start date", "Shift start", "Last visit", "Time on site" }, Names(DACustomColumns.GetStatusColumns(UserTypes.Employee)));
			Assert.Equal(new[] { "Badge", "Mobile", "PIN code", "First aider" }, Names(DACustomColumns.GetContactColumns(UserTypes.Client)));
			Assert.Equal(new[] { "Badge", "Mobile", "Parking spot", "First aider" }, Names(DACustomColumns.GetContactColumns(UserTypes.Employee)));
			Assert.Equal(new[] { "Age" }, Names(DACustomColumns.GetContactColumns(UserTypes.ADM)));
			Assert.Equal(6, DACustomColumns.GetContactColumns(UserTypes.Staff).Count);

			// The nearest category with a system decides the split; the recursive search climbs past it.
			List<BDColumnCategories> categories = DAColumnCategories.CurrentObject.List;
			List<BDCustomColumns> columns = DACustomColumns.CurrentObject.List;
			// From HomeInfo only "Parking spot" is found, and the same column also turns up when
			// the search starts from Contact, higher up the tree.
			Assert.Equal(new[] { "Parking spot" }, Names(DACustomColumns.GetColumnsRecursiveBeneathCategory(categories, columns, ColumnCategorySystems.HomeInfo)));
			Assert.Contains("Parking spot", Names(DACustomColumns.GetColumnsRecursiveBeneathCategory(categories, columns, ColumnCategorySystems.Contact)));
			List<BDCustomColumns> status, contact;
			DACustomColumns.DivideColumns(categories, columns, out status, out contact);
			// A column that hangs under no category ("Orphan") lands in neither list, and the two
			// counts add up to all columns but that one.
			Assert.DoesNotContain(status.Concat(contact), c => c.ColumnName == "Orphan");
			Assert.Equal(columns.Count - 1, status.Count + contact.Count);

			// With no filter and legend mode None, FilterList returns a new list holding the same
			// columns in the same order, so callers may change it without touching the loader's
			// list.
			List<BDCustomColumns> copy = DACustomColumns.FilterList(columns, null, UserTypeBitLegendModes.None);
			Assert.NotSame(columns, copy);
			Assert.Equal(columns, copy);
			// The lookup goes by mapping, not by name: a column named "Age" is loaded here, yet no
			// column is mapped to Age.
			Assert.Null(DACustomColumns.CurrentObject.FindByMappedColumn(CustomColumnMappedColumn.Age));
		}

		[Fact]
		public void MappedColumnsAndVisibilityInSettingsAndOnLabels()
		{
			DABoard board = LogIn("ann");
			BDCustomColumns cell = new BDCustomColumns { MappedColumnName = "Cell", IsSystem = true, IsVisible = true, SettingValueTypeSys = 1 };
			Assert.Equal(StandardColumns.Cell, cell.StandardColumn);
			// The mapping counts only for a system column; the same mapped name on a non-system
			// column reads as None.
			Assert.Equal(CustomColumnMappedColumn.None, new BDCustomColumns { MappedColumnName = "Cell" }.MappedColumn);
			BDCustomColumns home = new BDCustomColumns { MappedColumnName = "HomePhone", IsSystem = true, IsVisible = true, SettingValueTypeSys = 1 };
			Assert.Equal(CustomColumnMappedColumn.HomePhone, home.MappedColumn);
			// HomePhone is a known mapped column but has no StandardColumn counterpart, so
			// StandardColumn is null.
			Assert.Null(home.StandardColumn);

			Assert.True(cell.IsVisibleInSettingsForm());
			// HomePhone is hidden from the settings form by default and shown only when true is
			// passed.
			Assert.False(home.IsVisibleInSettingsForm());
			Assert.True(home.IsVisibleInSettingsForm(true));
			// Either an invisible column or an unknown value type (999) keeps a column out of the
			// settings form.
			Assert.False(new BDCustomColumns { IsVisible = false, SettingValueTypeSys = 1 }.IsVisibleInSettingsForm());
			Assert.False(new BDCustomColumns { IsVisible = true, SettingValueTypeSys = 999 }.IsVisibleInSettingsForm());
			BDCustomColumns password = new BDCustomColumns { DataTypeFormatSys = 3, IsVisible = true, SettingValueTypeSys = 1 };
			// Format 3 keeps a column out of the settings form even though no formats are passed
			// here.
			Assert.False(password.IsVisibleInSettingsForm());
			BDCustomColumns userType = new BDCustomColumns { MappedColumnName = "UserTypeSys", IsSystem = true, IsVisible = true, SettingValueTypeSys = 2 };
			Assert.False(userType.IsVisibleInSettingsForm());
			board.CurrentUser.Healthcare = true;
			// The check reads Healthcare when it is called, so a column mapped to UserTypeSys
			// appears as soon as the current user's flag flips, with no reload.
			Assert.True(userType.IsVisibleInSettingsForm());

			// Labels take the caller's formats; without them a password column is not recognised.
			List<BDDataTypeFormats> formats = DADataTypeFormats.CurrentObject.List;
			Assert.False(password.IsVisibleInPrintingLabels(formats));
			Assert.True(password.IsVisibleInPrintingLabels(null));
			Assert.True(Column(1).IsVisibleInPrintingLabels(formats));
			Assert.True(home.IsVisibleInPrintingLabels(formats));
			Assert.False(userType.IsVisibleInPrintingLabels(formats));
			// System columns mapped to Counter, non-system ResourceName columns and columns mapped
			// to the WorkItems table never go on labels, even when visible.
			Assert.False(new BDCustomColumns { MappedColumnName = "Counter", IsSystem = true, IsVisible = true, SettingValueTypeSys = 2 }.IsVisibleInPrintingLabels(formats));
			Assert.False(new BDCustomColumns { MappedColumnName = "ResourceName", IsVisible = true, SettingValueTypeSys = 1 }.IsVisibleInPrintingLabels(formats));
			Assert.False(new BDCustomColumns { MappedTableName = "WorkItems", IsVisible = true, SettingValueTypeSys = 1 }.IsVisibleInPrintingLabels(formats));
		}

		[Fact]
		public void ColumnOptionsComeByColumnInDisplayOrder()
		{
			// Column 20 has three current options in organization 1: 7 and 3 at display order 2
			// and 9 at order 1. Option 5 is not current and option 6 belongs to organization 2,
			// and neither comes back for column 20.
			server.AddTable("eb_SearchCustomColumnOptions", Table("CustomColumnOptionSys,CustomColumnSys,OrganizationSys,DisplayOrder,CurrentValue?",
				new object[] { 7, 20, 1, 2, true }, new object[] { 3, 20, 1, 2, true }, new object[] { 9, 20, 1, 1, true }, new object[] { 4, 21, 1, 1, true },
				new object[] { 5, 20, 1, 0, false }, new object[] { 6, 20, 2, 0, true }));
			DABoard board = LogIn("ann");
			Load(DACustomColumnOptions.CurrentObject, board);
			List<BDCustomColumnOptions> options = DACustomColumnOptions.CurrentObject.FindByCustomColumnSys(20);
			// Display order puts 9 (order 1) first, and the tie at order 2 comes out as 3 before
			// 7.
			options.Sort(new BDCustomColumnOptions.CompareByDisplayOrder());
			Assert.Equal(new[] { 9, 3, 7 }, options.Select(o => o.CustomColumnOptionSys));
			// The default comparison orders by option key alone, giving 3, 7, 9.
			options.Sort();
			Assert.Equal(new[] { 3, 7, 9 }, options.Select(o => o.CustomColumnOptionSys));
			// With no filter (null), FilterList keeps only the options of column 21.
			Assert.Equal(new[] { 4 }, DACustomColumnOptions.FilterList(null, 21, DACustomColumnOptions.CurrentObject.List).Select(o => o.CustomColumnOptionSys));
		}

		[Fact]
		public void ContactValuesMergeByContactAndColumnAndAutoTimezoneValuesMoveToClientTime()
		{
			// The server's clock runs two hours ahead of the client's.
			server.Table("LoginCheck", 0).Select("UserName = 'ann'")[0]["ServerTimeZoneOffset"] = (int)TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalMinutes + 120;
			DABoard board = LogIn("ann");
			try
			{
				// Users are loaded so that GetList can take a list of UserInfo, as the next
				// assertions do for contact 101.
				Load(DAUser.CurrentObject, board);
				DAContactColumnValues values = DAContactColumnValues.CurrentObject;
				Load(values, board);

				Assert.Equal(13, values.GetList().Count);
				// Ordering by length makes the check independent of the order the loader returns
				// values in.
				Assert.Equal(new[] { "b-2001", "0044 161 496 0000" }, values.GetList(new List<UserInfo> { DAUser.CurrentObject.FindByContactSys(101) }).Select(v => v.ColumnValue).OrderBy(v => v.Length));
				// The bool picks which half of the contact's values comes back: false gives the
				// contact columns and true gives the status columns.
				Assert.Equal(6, values.FindByContactSys(100, false).Count);
				List<BDContactColumnValues> status = values.FindByContactSys(100, true);
				// These status values come back in client time, after the two-hour shift set up
				// above.
				Assert.Equal("2024-03-05 12:07:09", status.Single(v => v.CustomColumnSys == 8).ColumnValue);
				Assert.Equal("2024-01-01 06:30:00", status.Single(v => v.CustomColumnSys == 7).ColumnValue);
				Assert.Equal("2019-04-01", status.Single(v => v.CustomColumnSys == 6).ColumnValue);

				// A later load replaces the value held for the same contact and column, whatever its
				// key, and keeps values the server no longer sends unless everything is reloaded.
				DataTable seeded = server.Table("eb_GetContactColumnValues", 0);
				// Row 0 gets a new key and a new value but keeps its contact and column, so the
				// reload has to match it by contact and column rather than by key.
				seeded.Rows[0]["ContactColumnValueSys"] = 15;
				seeded.Rows[0]["ColumnValue"] = "b-1043";
				// Deleting the row makes the server stop sending that value, which tests whether
				// the loader drops it.
				seeded.Rows[11].Delete();
				values.Reload(board, null);
				// Still 13: the changed row replaced the entry for its contact and column instead
				// of adding one, and the deleted value was kept.
				Assert.Equal(13, values.GetList().Count);
				Assert.Equal("b-1043", values.FindByContactSys(100, false).Single(v => v.CustomColumnSys == 1).ColumnValue);
				values.Reload(board, new DataAccessEventArgs { ReloadAll = true }, false);
				// Only a ReloadAll reload drops the value the server no longer sends, leaving 12.
				Assert.Equal(12, values.GetList().Count);
			}
			finally
			{
				// Runs even when an assertion fails, so this test's user, with its shifted server
				// offset, is not left as the board's current user.
				board.CurrentUser = null;
			}
		}

		[Fact]
		public void StoredValuesAreFormattedByTheirColumnTypes()
		{
			LogIn("ann", true);
			// Keyed by column so that each stored text can be formatted with its own column's
			// settings via Column(key).
			Dictionary<int, string> stored = server.Table("eb_GetContactColumnValues", 0).Select("ContactSys = 100").ToDictionary(r => (int)r["CustomColumnSys"], r => (string)r["ColumnValue"]);
			// Each column's type and format shape its value: text shown upper-cased, a phone
			// number rewritten in international form, a number with thousands separators, a time
			// span shown as "13 months" and a bool as "True".
			Assert.Equal(new[] { "B-1042", "+44 20 7946 0958", "4711", "1,250", "36.65", "01 Apr 2019", "08:30", "2024-03-05 14:07", "1:02:03", "13 months", "True" },
				stored.Select(v => DACustomColumns.GetColumnValueFormatted(Column(v.Key), v.Value)));
			// No stored value: the column's default is formatted.
			Assert.Equal("00:00", DACustomColumns.GetColumnValueFormatted(Column(9), (string)null));
		}

		[Fact]
		public void ValuesParseToTheirTypeAndFormattingFallsBackWhereTheyDoNotFit()
		{
			// Empty or unparsable text gives null for Int and Long, not zero, so callers can tell
			// "no value" from 0.
			Assert.Null(DACustomColumns.ParseColumnValue(SettingValueTypes.Int, ""));
			Assert.Null(DACustomColumns.ParseColumnValue(SettingValueTypes.Int, "x"));
			Assert.Null(DACustomColumns.ParseColumnValue(SettingValueTypes.Long, ""));
			// A null Bool reads as false rather than null.
			Assert.Equal(false, DACustomColumns.ParseColumnValue(SettingValueTypes.Bool, null));
			Assert.Equal(2.5, DACustomColumns.ParseColumnValue(SettingValueTypes.Double, "2.5"));
			Assert.Equal(new DateTime(2024, 3, 5, 14, 7, 9), DACustomColumns.ParseColumnValue(SettingValueTypes.DateTime, "2024-03-05 14:07:09"));
			// The TimeSpan text uses days.hours:minutes:seconds, so "1.02:03:04" is one day, 2 h,
			// 3 min and 4 s.
			Assert.Equal(new TimeSpan(1, 2, 3, 4), DACustomColumns.ParseColumnValue(SettingValueTypes.TimeSpan, "1.02:03:04"));
			Assert.Null(DACustomColumns.ParseColumnValue(SettingValueTypes.TimeSpan, ""));
			// Colors are not parsed into another type; the text comes back unchanged.
			Assert.Equal("#00FF00", DACustomColumns.ParseColumnValue(SettingValueTypes.Color, "#00FF00"));

			BDDataTypeFormats thousands = new BDDataTypeFormats { DataTypeFormatSys = 4, SettingValueTypeSys = 2, Format = "#,##0" };
			BDCustomColumns count = new BDCustomColumns { DataTypeFormatSys = 4, SettingValueTypeSys = 2, DefaultValue = "1000" };
			// With no value, the column's default "1000" is formatted, giving "1,000" under
			// "#,##0".
			Assert.Equal("1,000", DACustomColumns.GetColumnValueFormatted(count, thousands, (string)null));
			// Unparsable text gives null through both the string and the object overloads, rather
			// than the raw text.
			Assert.Null(DACustomColumns.GetColumnValueFormatted(count, thousands, "abc"));
			Assert.Null(DACustomColumns.GetColumnValueFormatted(count, thousands, (object)"abc"));
			// The column names no format (its format key is 0, not 4), so the thousands format is
			// not applied and "1234" stays as written.
			Assert.Equal("1234", DACustomColumns.GetColumnValueFormatted(new BDCustomColumns { SettingValueTypeSys = 2 }, thousands, "1234"));
			// Without a column there is nothing to format by, and the value comes back as given.
			Assert.Equal("abc", DACustomColumns.GetColumnValueFormatted(null, (object)"abc"));

			BDCustomColumns text = new BDCustomColumns { DataTypeFormatSys = 1, SettingValueTypeSys = 1, PhoneNumberFormatSys = (int)PhoneNumberFormats.E164 };
			Assert.Equal("mixed case", DACustomColumns.GetColumnValueFormatted(text, new BDDataTypeFormats { SettingValueTypeSys = 1, Format = "Lower" }, "Mixed Case"));
			// The Phone format uses the column's own phone setting (E164 here). The leading "00"
			// counts as the international prefix, so "0044 …" turns into "+44…" with no spaces.
			Assert.Equal("+442079460958", DACustomColumns.GetColumnValueFormatted(text, new BDDataTypeFormats { SettingValueTypeSys = 1, Format = "Phone" }, "0044 20 7946 0958"));
			// A Password format does not mask the value; the text comes back unchanged.
			Assert.Equal("4711", DACustomColumns.GetColumnValueFormatted(text, new BDDataTypeFormats { SettingValueTypeSys = 1, Format = "Password" }, "4711"));
		}

		[Fact]
		public void TimeSpansFormatUnitByUnitCarryingEachRemainder()
		{
			// Each unit takes what the larger units leave: 35 days give one month, then four days,
			// then zero hours.
			Assert.Equal("1:04:00", DACustomColumns.FormatTimeSpanValue(TimeSpan.FromDays(35), "[-]M:dd:hh"));
			// 400 days give one year, then one month, then four days.
			Assert.Equal("1:01:04", DACustomColumns.FormatTimeSpanValue(TimeSpan.FromDays(400), "[-]y:MM:dd"));
			// With no format, hours are not folded into days, so 50 h 5 min reads "50:05:00".
			Assert.Equal("50:05:00", DACustomColumns.FormatTimeSpanValue(new TimeSpan(50, 5, 0), null));
			// "[-]" writes the sign of a negative span: −90 s gives "-01:30".
			Assert.Equal("-01:30", DACustomColumns.FormatTimeSpanValue(TimeSpan.FromSeconds(-90), "[-]mm:ss"));
			// A bracketed unit is left out when zero.
			Assert.Equal("02:00", DACustomColumns.FormatTimeSpanValue(TimeSpan.FromHours(2), "[-][d:]hh:mm"));
			Assert.Equal("02:00", DACustomColumns.FormatTimeSpanValue(TimeSpan.FromHours(2), "[-]hh:mm[:ss]"));
			// "c" is treated as the standard TimeSpan format, not a unit pattern.
			Assert.Equal("1.02:03:04", DACustomColumns.FormatTimeSpanValue(new TimeSpan(1, 2, 3, 4), "c"));

			// "Age" shows one whole unit, rounded down: 0.001 day (86.4 s) is "1 min" and 0.05 day
			// (72 min) is "1 hour". Spans stay in months well past two years (800 days is "26
			// months"), while 1200 days become "3 years".
			string[] ages = new[] { 0.0001, 0.001, 0.05, 0.5, 1, 3, 40, 800, 1200 }.Select(d => DACustomColumns.FormatTimeSpanValue(TimeSpan.FromDays(d), "Age")).ToArray();
			Assert.Equal(new[] { "0 min", "1 min", "1 hour", "12 hours", "1 day", "3 days", "1 month", "26 months", "3 years" }, ages);
		}

		[Fact]
		public void PhoneNumbersFormatInEachFormatAndUnparsableOnesComeBackAsGiven()
		{
			string london = "+44 (20) 7946-0958";
			// AsIs returns the text untouched, parentheses and hyphens included.
			Assert.Equal(london, DACustomColumns.FormatPhoneNumber(london, PhoneNumberFormats.AsIs));
			Assert.Equal("+44 20 7946 0958", DACustomColumns.FormatPhoneNumber(london, PhoneNumberFormats.DefaultNoCode));
			// NationalCode drops the country code and writes the national trunk prefix 0 instead.
			Assert.Equal("020 7946 0958", DACustomColumns.FormatPhoneNumber(london, PhoneNumberFormats.NationalCode));
			// A "00" international prefix is read like "+".
			Assert.Equal("+44 20 7946 0958", DACustomColumns.FormatPhoneNumber("0044 20 7946 0958", PhoneNumberFormats.CountryCode));
			// RFC3966 gives a "tel:" URI with hyphen-separated groups.
			Assert.Equal("tel:+1-650-253-0000", DACustomColumns.FormatPhoneNumber("+1 650-253-0000", PhoneNumberFormats.RFC3966));
			Assert.Equal("+16502530000", DACustomColumns.FormatPhoneNumber("001 650 253 0000", PhoneNumberFormats.E164));
			// Without a country code there is no region to parse in; short and digit-less text is left alone.
			Assert.Equal("020 7946 0958", DACustomColumns.FormatPhoneNumber("020 7946 0958", PhoneNumberFormats.CountryCode));
			// Too short to be a number, so it comes back unchanged.
			Assert.Equal("+44 12", DACustomColumns.FormatPhoneNumber("+44 12", PhoneNumberFormats.CountryCode));
			Assert.Equal("ext. none", DACustomColumns.FormatPhoneNumber("ext. none", PhoneNumberFormats.CountryCode));

			// Parentheses, hyphens, slashes, backslashes and spaces are stripped, while "+" and
			// "." stay.
			Assert.Equal("+030123456.7", DACustomColumns.UnformatPhoneNumber("+(030) 12-34/5 \\6.7"));
			// Any digit counts, so "ext 5" contains a number; null counts as containing none.
			Assert.True(DACustomColumns.PhoneNumberContainsNumber("ext 5"));
			Assert.False(DACustomColumns.PhoneNumberContainsNumber("ext"));
			Assert.False(DACustomColumns.PhoneNumberContainsNumber(null));
		}

		[Fact]
		public void DateTimeFormatsSplitIntoDateAndTimePartsAndStringFormatsAreNamed()
		{
			// Gives "date|time|separator" when the format splits and "no" otherwise, so each case
			// fits in one string comparison.
			Func<int, string, string> split = (type, format) =>
			{
				string date, time, separator;
				return new BDDataTypeFormats { SettingValueTypeSys = type, Format = format }.TrySplitDateTimeFormat(out date, out time, out separator)
					? date + "|" + time + "|" + separator : "no";
			};
			Assert.Equal("dd.MM.yyyy|HH:mm| ", split(4, "dd.MM.yyyy HH:mm"));
			// A date-only format gives an empty time part and an empty separator.
			Assert.Equal("dd/MM/yy||", split(4, "dd/MM/yy"));
			Assert.Equal("|hh:mm tt|", split(4, "hh:mm tt"));
			// The standard "s" specifier is expanded to its custom pattern before it is split.
			Assert.Equal("yyyy'-'MM'-'dd'T'|HH':'mm':'ss| ", split(4, "s"));
			// "U" is refused, and so is a format with a weekday name before the comma; a value
			// type of 5 is refused even with a splittable format.
			Assert.Equal("no", split(4, "U"));
			Assert.Equal("no", split(4, "ddd, HH:mm"));
			Assert.Equal("no", split(5, "dd.MM.yyyy HH:mm"));

			string dateForControls, timeForControls;
			Assert.True(new BDDataTypeFormats { SettingValueTypeSys = 6, Format = "dd.MM.yyyy HH:mm:ss" }.TrySplitDateTimeFormatForDateTimeControls(true, out dateForControls, out timeForControls));
			// With true, the time part for the controls loses its seconds.
			Assert.Equal("dd.MM.yyyy HH:mm", dateForControls + " " + timeForControls);
			Assert.False(new BDDataTypeFormats { SettingValueTypeSys = 5, Format = "M" }.TrySplitDateTimeFormatForDateTimeControls(false, out dateForControls, out timeForControls));

			// The format name is matched without regard to case, but only for value type 1; other
			// types read as Default.
			Assert.Equal(StringDataFormats.Upper, new BDDataTypeFormats { SettingValueTypeSys = 1, Format = "upper" }.StringDataFormat);
			Assert.Equal(StringDataFormats.Default, new BDDataTypeFormats { SettingValueTypeSys = 2, Format = "Upper" }.StringDataFormat);
			// A name that is not a StringDataFormats member throws instead of falling back to
			// Default.
			Assert.Throws<ArgumentException>(() => new BDDataTypeFormats { SettingValueTypeSys = 1, Format = "Title" }.StringDataFormat);
		}

		private DABoard LoadFilters()
		{
			// Filter 7 restricts both groups and columns, while filter 8 allows all groups and all
			// custom columns.
			server.AddTable("eb_GetOrganizationFilters", Table("OrganizationFilterSys,OrganizationSys,CurrentValue?,AllGroups?,AllCustomColumns?",
				new object[] { 7, 1, true, false, false }, new object[] { 8, 1, true, true, true }));
			// Filter 7 names groups 3 and 1, custom fields 5 and 1, and option 9 of column 20 and
			// option 4 of column 21. Filter 8 names group 2, and the last row carries data type
			// 99, which is no known type.
			server.AddTable("eb_GetOrganizationFilterDetails", Table("OrganizationFilterDetailSys,OrganizationFilterSys,OrganizationSys,FilterDataTypeSys,DataSys,CustomColumnSys",
				new object[] { 1, 7, 1, (int)FilterDataTypes.Groups, 3, 0 }, new object[] { 2, 7, 1, (int)FilterDataTypes.Groups, 1, 0 },
				new object[] { 3, 7, 1, (int)FilterDataTypes.CustomFields, 5, 0 }, new object[] { 4, 7, 1, (int)FilterDataTypes.CustomFields, 1, 0 },
				new object[] { 5, 7, 1, (int)FilterDataTypes.CustomFieldOptions, 9, 20 }, new object[] { 6, 7, 1, (int)FilterDataTypes.CustomFieldOptions, 4, 21 },
				new object[] { 7, 8, 1, (int)FilterDataTypes.Groups, 2, 0 }, new object[] { 8, 7, 1, 99, 1, 0 }));
			// For filter 7, column 20's options are restricted and column 21 allows all of them.
			server.AddTable("eb_GetOrganizationFilterCustomColumns", Table("OrganizationFilterCustomColumnSys,OrganizationFilterSys,OrganizationSys,CustomColumnSys,AllCustomColumnOptions?",
				new object[] { 1, 7, 1, 20, false }, new object[] { 2, 7, 1, 21, true }));
			DABoard board = LogIn("ann");
			Load(DAOrganizationFilter.CurrentObject, board);
			Load(DAOrganizationFilterDetail.CurrentObject, board);
			Load(DAOrganizationFilterCustomColumn.CurrentObject, board);
			Load(DAGroup.CurrentObject, board);
			return board;
		}

		[Fact]
		public void LoadersKeepOnlyWhatTheSelectedViewFilterAllows()
		{
			DABoard board = LoadFilters();
			// The settings row is built by hand and registered in the static
			// SettingsManager.UserSettings, so that the group filter sees 7 as the selected
			// filter.
			DataTable setting = Table("SettingSys,SettingValueTypeSys");
			setting.Columns.Add("SettingName");
			setting.Columns.Add("UserSettingValue");
			setting.Rows.Add(1, (int)SettingValueTypes.Int, "SelectedFilter", "7");
			DataSet ds = new DataSet();
			ds.Tables.Add(setting);
			// BinaryAdd keeps the list searchable, which the removal in the finally block relies
			// on through BinarySearch.
			SettingsManager.UserSettings.BinaryAdd(SettingTypes.SelectedFilter, SettingItemDB.Create(ds)[0]);
			try
			{
				Assert.Equal(new[] { "Front Desk", "Warehouse" }, DAGroup.FilterList().Select(g => g.Name));
				board.DASettings.SelectedFilter = 8;
				// Changing the selected filter on the board applies at once: filter 8 allows every
				// group.
				Assert.Equal(3, DAGroup.FilterList().Count);
			}
			finally
			{
				// The setting is removed even on failure, because UserSettings is static and would
				// otherwise carry filter 7 into later tests.
				SettingsManager.UserSettings.RemoveAt(SettingsManager.UserSettings.BinarySearch(SettingTypes.SelectedFilter));
			}
			// With no selected filter, nothing is filtered.
			Assert.Equal(3, DAGroup.FilterList().Count);
		}

		[Fact]
		public void FilterDetailsSelectByDataTypeAndColumn()
		{
			LoadFilters();
			List<BDOrganizationFilterDetail> details = DAOrganizationFilterDetail.CurrentObject.List;
			// The two group rows were seeded as 3 then 1 and come back as 1, 3.
			Assert.Equal(new[] { 1, 3 }, DAOrganizationFilterDetail.FilterDataSys(7, FilterDataTypes.Groups, null, details));
			Assert.Equal(new[] { 9 }, DAOrganizationFilterDetail.FilterDataSys(7, FilterDataTypes.CustomFieldOptions, 20, details));
			// Group details carry no column (0), so asking for column 20 finds none, while null
			// ignores the column.
			Assert.Empty(DAOrganizationFilterDetail.FindBy(7, FilterDataTypes.Groups, 20));
			Assert.Equal(new[] { 1, 2 }, DAOrganizationFilterDetail.FindBy(7, FilterDataTypes.Groups, null).Select(d => d.OrganizationFilterDetailSys));
			// The unknown data type 99 reads as UNKNOWN rather than throwing.
			Assert.Equal(FilterDataTypes.UNKNOWN, details.Single(d => d.OrganizationFilterDetailSys == 8).FilterDataTypes);
			Assert.Equal(new[] { 21 }, DAOrganizationFilterCustomColumn.FilterList(7, 21).Select(c => c.CustomColumnSys));
			Assert.Equal(2, DAOrganizationFilterCustomColumn.FilterList(7, null).Count);

			// Custom columns: those the filter names, and required system columns.
			Assert.Equal(new[] { "Badge", "Mobile", "Temperature" }, Names(DACustomColumns.FilterList(DACustomColumns.CurrentObject.List, 7, null)));
			// Filter 8 has AllCustomColumns, so nothing is dropped.
			Assert.Equal(DACustomColumns.CurrentObject.List.Count, DACustomColumns.FilterList(DACustomColumns.CurrentObject.List, 8, null).Count);

			// Options: narrowed only for a column whose options are not all allowed.
			List<BDCustomColumnOptions> options = new List<BDCustomColumnOptions> { new BDCustomColumnOptions { CustomColumnOptionSys = 9, CustomColumnSys = 20 },
				new BDCustomColumnOptions { CustomColumnOptionSys = 10, CustomColumnSys = 20 }, new BDCustomColumnOptions { CustomColumnOptionSys = 4, CustomColumnSys = 21 },
				new BDCustomColumnOptions { CustomColumnOptionSys = 11, CustomColumnSys = 22 } };
			// Option 10 is dropped because column 20 allows only 9. Column 21 allows all options,
			// so 4 stays, and option 11's column 22 has no filter row at all, so it passes
			// unfiltered.
			Assert.Equal(new[] { 9, 4, 11 }, DACustomColumnOptions.FilterList(7, null, options).Select(o => o.CustomColumnOptionSys));
		}

		[Fact]
		public void ExtendedPropertiesReadAndWriteTypedValues()
		{
			List<BDCustomColumnExtendedProperty> properties = new List<BDCustomColumnExtendedProperty>();
			// The first argument is the owner key stored on a new entry. The value is typed, and
			// AddUpdateValue turns it into the stored text.
			properties.AddUpdateValue(5, ExtendedProperties.PictureCountdownPeriodInSeconds, 12);
			properties.AddUpdateValue(5, ExtendedProperties.PlayVideoFullscreen, true);
			Assert.Equal(12, properties.GetValue(ExtendedProperties.PictureCountdownPeriodInSeconds, 0));
			Assert.True(properties.GetValue<bool>(ExtendedProperties.PlayVideoFullscreen));
			// Values are held as text: true is stored as "True".
			Assert.Equal("True", properties[1].Value);
			// TrySetValue reports true when an entry for the property already exists.
			Assert.True(properties.TrySetValue(ExtendedProperties.PlayVideoFullscreen, false));
			Assert.False(properties.GetValue(ExtendedProperties.PlayVideoFullscreen, true));
		}

		[Fact]
		public void ExtendedPropertyValuesFallBackToTheDefinitionThenTheBuiltInDefault()
		{
			List<BDQuestionExtendedProperty> question = new List<BDQuestionExtendedProperty>();
			BDQuestionExtendedProperty folder = question.AddUpdateRawValue(3, ExtendedProperties.FolderName, "");
			// An empty raw value with no definition falls back to the caller's default.
			Assert.Equal("none", question.GetValue(ExtendedProperties.FolderName, "none"));
			folder.BDExtendedProperty = new BDExtendedProperty { DefaultValue = "Docs" };
			// Once a definition is attached, its default takes precedence over the caller's.
			Assert.Equal("Docs", question.GetValue(ExtendedProperties.FolderName, "none"));
			question.AddUpdateRawValue(3, ExtendedProperties.PlayVideoImmediately, null);
			// With a null value and no definition, the built-in default for this property is used,
			// which here is true.
			Assert.True(question.GetValue<bool>(ExtendedProperties.PlayVideoImmediately));
			Assert.Equal("none", question.GetValue(ExtendedProperties.Url, "none"));
			// TrySetValue does not add an entry, so it returns false for an absent property.
			Assert.False(question.TrySetValue(ExtendedProperties.Url, "x"));
			Assert.Equal(ExtendedProperties.UNKNOWN, new BDQuestionExtendedProperty { ExtendedPropertySys = 999 }.ExtendedProperty);

			// An existing entry keeps its own key; only the value changes.
			List<BDQuestionProfileExtendedProperty> profile = new List<BDQuestionProfileExtendedProperty>();
			profile.AddUpdateValue(1, ExtendedProperties.DoNotShowVideoIfWatchedWithInPeriod, TimeSpan.FromMinutes(90));
			BDQuestionProfileExtendedProperty period = profile.AddUpdateValue(2, ExtendedProperties.DoNotShowVideoIfWatchedWithInPeriod, TimeSpan.FromMinutes(30));
			Assert.Single(profile);
			Assert.Equal(1, period.QuestionProfileSys);
			Assert.Equal(TimeSpan.FromMinutes(30), profile.GetValue<TimeSpan>(ExtendedProperties.DoNotShowVideoIfWatchedWithInPeriod));
			period.Value = null;
			// With the value cleared and no definition attached, the int read gives 30, the
			// built-in default.
			Assert.Equal(30, profile.GetValue<int>(ExtendedProperties.DoNotShowVideoIfWatchedWithInPeriod));

			List<BDExtendedProperty> definitions = new List<BDExtendedProperty> { new BDExtendedProperty { ExtendedPropertySys = (int)ExtendedProperties.WebPageViewerUrlMode, DefaultValue = "1" } };
			// The definition's text "1" is converted to the enum member
			// CustomerUrlFromCustomField.
			Assert.Equal(WebPageViewerUrlModes.CustomerUrlFromCustomField, definitions.GetDefaultValue<WebPageViewerUrlModes>(ExtendedProperties.WebPageViewerUrlMode));
			// A property without a definition gets the caller's default, 4.
			Assert.Equal(4, definitions.GetDefaultValue(ExtendedProperties.PictureCountdownPeriodInSeconds, 4));
		}
	}
}
