/*
 * Checks the holder types that fill themselves from DataSet rows, export column ordering and
 * binary round trip, extended property enums, Globals paths, culture date format and image search,
 * and running delegates on another apartment. Set builds the one-table DataSets that Create and
 * ToList read. Tests that change the thread culture or write image files restore or delete them in
 * finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;
using HelperLibrary;
using JalvoBex;
using JalvoBex.BasicData;
using Xunit;

namespace Tests.JalvoBexTests
{
	public class HolderTests
	{
		/// <summary>
		/// One table named by its columns ("A,B"); each column takes the type of its first non-null
		/// value, and null is DBNull.
		/// </summary>
		internal static DataSet Set(string columns, params object[][] rows)
		{
			DataTable table = new DataTable();
			string[] names = columns.Split(',');
			for (int i = 0; i < names.Length; i++)
				table.Columns.Add(names[i], rows.Select(r => r[i]).FirstOrDefault(v => v != null)?.GetType() ?? typeof(string));
			foreach (object[] row in rows)
				table.Rows.Add(row.Select(v => v ?? DBNull.Value).ToArray());
			DataSet ds = new DataSet();
			ds.Tables.Add(table);
			return ds;
		}

		[Fact]
		public void DaysHoursAndOfflineMessagesLoadFromRows()
		{
			var days = Days.Create(Set("DaySys,DayLongName,DayShortName", new object[] { 3, "Tuesday", "Tue" }, new object[] { 1, "Sunday", null }));
			// Days come back ordered by key (1 before 3), not in row order, and a DBNull short
			// name reads as null.
			Assert.Equal(new[] { "Sunday", "Tuesday" }, days.Cast<Days>().Select(d => d.DayLongName));
			Assert.Equal(new[] { null, "Tue" }, days.Cast<Days>().Select(d => d.DayShortName));

			DateTime nine = new DateTime(1900, 1, 1, 9, 0, 0);
			var hours = HoursOfOperation.Create(Set("OrganizationOperationHourSys,OrganizationSys,DaySys,StartTime,EndTime",
				new object[] { 12, 1, 3, nine, nine.AddHours(8) }, new object[] { 11, 1, 2, nine, null }));
			Assert.Equal(new[] { 2, 3 }, hours.Cast<HoursOfOperation>().Select(h => h.DaySys));
			// A null EndTime reads as DateTime.MinValue.
			Assert.Equal(new[] { DateTime.MinValue, nine.AddHours(8) }, hours.Cast<HoursOfOperation>().Select(h => h.EndTime));

			var messages = ChatOfflineMessages.Create(Set("ChatOfflineMessageSys,RecipientContactSys,RawMessage",
				new object[] { 9, 100, "<b>Call me</b>" }, new object[] { 4, 101, null }));
			// Offline messages keep row order (9 before 4), unlike days and hours.
			Assert.Equal(new[] { "<b>Call me</b>", null }, messages.Cast<ChatOfflineMessages>().Select(m => m.RawMessage));
			// A null DataSet gives an empty collection rather than throwing.
			Assert.Empty(ChatOfflineMessages.Create(null));
		}

		[Fact]
		public void HoldersWithoutALoaderFillFromRowsThroughTheMapper()
		{
			BDTemplate template = BDTemplate.Create(Set("PrintTemplateSys,Name,TemplateData", new object[] { 2, "Visitor badge", new byte[] { 1, 2 } })).Single();
			Assert.Equal(new object[] { 2, "Visitor badge", new byte[] { 1, 2 } }, new object[] { template.PrintTemplateSys, template.Name, template.TemplateData });
			BDFiles file = BDFiles.Create(Set("FileSys,FileName,FileLength,CurrentValue", new object[] { 5, "map.pdf", 2048, 1 })).Single();
			// The mapper widens the int FileLength to long and reads CurrentValue 1 as true.
			Assert.Equal(new object[] { 5, "map.pdf", 2048L, true }, new object[] { file.FileSys, file.FileName, file.FileLength, file.CurrentValue });
			Assert.Empty(BDFiles.Create(null));

			BDTimecardTemplate timecard = Set("TimecardTemplateSys,TimecardTemplateName,IsVertical", new object[] { 3, "Payroll", false }).ToList<BDTimecardTemplate>().Single();
			// ToString returns the template name, and IsTemplatePayrollQB is true with no column
			// for it in the row.
			Assert.Equal(new object[] { 3, "Payroll", false, true }, new object[] { timecard.Sys, timecard.ToString(), timecard.IsVertical, timecard.IsTemplatePayrollQB });

			BDSettings setting = Set("SettingSys,SettingName,Position,Visible", new object[] { 8, "ShowLocation", 4, true }).ToList<BDSettings>().Single();
			Assert.Equal(new object[] { 8, "ShowLocation", 4, true }, new object[] { setting.SettingSys, setting.SettingName, setting.Position, setting.Visible });
		}

		[Fact]
		public void ExportColumnsSortUnorderedLastAndSerialise()
		{
			// The last argument is the order; Note and Pay are built without one.
			BDExportColumn hours = new BDExportColumn("Hours", BDExportColumn.BDExportColumnType.CALCULATED_COLUMN, 1, 2);
			BDExportColumn name = new BDExportColumn("Name", BDExportColumn.BDExportColumnType.CUSTOM_COLUMN, 4, 1);
			BDExportColumn note = new BDExportColumn("Note", BDExportColumn.BDExportColumnType.CUSTOM_COLUMN, 5);
			BDExportColumn pay = new BDExportColumn("Pay", BDExportColumn.BDExportColumnType.PAYROLL_TYPE, 6);
			foreach (BDExportColumn[] input in new[] { new[] { note, hours, pay, name }, new[] { hours, name, note, pay } })
			{
				List<BDExportColumn> columns = input.ToList();
				columns.Sort();
				// Both input orders give the same result: ordered columns first by order (Name 1,
				// Hours 2), then the unordered ones.
				Assert.Equal(new[] { "Name", "Hours" }, columns.Take(2).Select(c => c.Name));
				// Two unordered columns compare as equal, so they may sit in any order after the
				// ordered ones.
				Assert.Equal(0, note.CompareTo(pay));
			}

			BinaryFormatter formatter = new BinaryFormatter();
			MemoryStream stream = new MemoryStream();
			formatter.Serialize(stream, hours);
			stream.Position = 0;
			BDExportColumn copy = (BDExportColumn)formatter.Deserialize(stream);
			// Order is not carried through serialisation: the copy reads −1, yet Equals still
			// matches it with the original's 2.
			Assert.True(copy.Equals(hours));
			Assert.Equal(new object[] { "Hours", BDExportColumn.BDExportColumnType.CALCULATED_COLUMN, 1, -1 },
				new object[] { copy.Name, copy.ExportColumnType, copy.ExportColumnTargetSys, copy.Order });
		}

		[Fact]
		public void ExtendedPropertiesReadUnknownNumbersAsUnknownAndTheUrlModeDefault()
		{
			List<BDQuestionExtendedProperty> properties = new List<BDQuestionExtendedProperty>();
			properties.AddUpdateRawValue(1, ExtendedProperties.WebPageViewerUrlMode, null);
			// A null stored value reads as CustomerUrlFromCustomField, not the caller's CustomUrl,
			// so the built-in default wins here.
			Assert.Equal(WebPageViewerUrlModes.CustomerUrlFromCustomField, properties.GetValue(ExtendedProperties.WebPageViewerUrlMode, WebPageViewerUrlModes.CustomUrl));
			properties.AddUpdateValue(1, ExtendedProperties.WebPageViewerUrlMode, WebPageViewerUrlModes.CustomUrl);
			Assert.Equal(WebPageViewerUrlModes.CustomUrl, properties.GetValue(ExtendedProperties.WebPageViewerUrlMode, WebPageViewerUrlModes.CustomerUrlFromCustomField));
			Assert.Equal(ExtendedProperties.UNKNOWN, new BDQuestionExtendedProperty { ExtendedPropertySys = 99 }.ExtendedProperty);
		}

		[Fact]
		public void GlobalsNameTheAssemblyItsDataFolderAndTheCulturesDateFormat()
		{
			Assert.Equal(typeof(Globals).Assembly.GetName().Version.ToString(4), Globals.Version);
			Assert.Equal("JalvoBex", Globals.ExecutingAssemblyName);
			// AppDataPath is the parent of the WinForms LocalUserAppDataPath folder.
			Assert.Equal(Path.GetDirectoryName(Application.LocalUserAppDataPath), Globals.AppDataPath);

			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			try
			{
				Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
				// The format is the culture's short date pattern plus "HH:mm".
				Assert.Equal("MM/dd/yyyy HH:mm", Globals.DateTimeEBFormat);
				Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
				Assert.Equal("dd.MM.yyyy HH:mm", Globals.DateTimeEBFormat);
			}
			finally
			{
				// Restores the thread's culture so later tests on the same thread see the
				// original.
				Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		/// <summary>
		/// A rooted stem is searched where it points; LoadCustomLogos searches beside the program's
		/// folder (here the test host's, outside the repository), so it is left out.
		/// </summary>
		[Fact]
		public void LogosAreTheFirstListedImageThatLoads()
		{
			// A unique temp folder per run, so parallel or repeated runs do not collide.
			string folder = Path.Combine(Path.GetTempPath(), "logos-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			try
			{
				File.WriteAllText(Path.Combine(folder, "Logo.gif"), "not an image");
				using (Bitmap bitmap = new Bitmap(3, 2))
					bitmap.Save(Path.Combine(folder, "Logo.png"), ImageFormat.Png);
				// A file that is not an image gives null rather than an exception.
				Assert.Null(Globals.LoadImage(Path.Combine(folder, "Logo.gif")));
				// The stem "Logo" skips the unreadable .gif and returns the .png that loads.
				Assert.Equal(new Size(3, 2), Globals.SearchImages(Path.Combine(folder, "Logo")).Size);
				Assert.Null(Globals.SearchImages(Path.Combine(folder, "Missing")));
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void ExecuteMethodRunsInTheRequestedApartmentAndPassesBackResultOrError()
		{
			Func<int, int, string> work = (a, b) => (a + b) + " " + Thread.CurrentThread.GetApartmentState();
			// The opposite apartment is picked so the result proves the call really ran elsewhere.
			ApartmentState other = Thread.CurrentThread.GetApartmentState() == ApartmentState.STA ? ApartmentState.MTA : ApartmentState.STA;
			Assert.Equal("5 " + other, ExecuteMethod.Run(other, work, 2, 3));

			Func<int> threadId = () => Thread.CurrentThread.ManagedThreadId;
			// With the caller's own apartment, the instance Run stays on the calling thread.
			Assert.Equal(Thread.CurrentThread.ManagedThreadId, new ExecuteMethod(Thread.CurrentThread.GetApartmentState(), threadId).Run());

			Func<int> fails = () => { throw new InvalidOperationException("no line"); };
			Exception error = Assert.ThrowsAny<Exception>(() => ExecuteMethod.Run(ApartmentState.STA, fails));
			Assert.Equal("no line", error.Message);
			// The error passed back keeps the original message and carries the original exception
			// as InnerException.
			Assert.IsType<InvalidOperationException>(error.InnerException);

			// RunInNewThread pumps WinForms messages while it waits (an X display under Mono).
			Assert.Equal("5 " + other, ExecuteMethod.RunInNewThread(other, work, 2, 3));
			// RunInNewThread starts a thread even for the caller's own apartment.
			Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, ExecuteMethod.RunInNewThread(Thread.CurrentThread.GetApartmentState(), threadId));
			error = Assert.ThrowsAny<Exception>(() => ExecuteMethod.RunInNewThread(ApartmentState.STA, fails));
			Assert.IsType<InvalidOperationException>(error.InnerException);
		}
	}
}
