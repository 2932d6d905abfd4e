/*
 * Exercises DASQLite's log table from start to finish in a temporary folder unique to each test
 * instance. Three lines are written, read back through the Logs helper with each filter, checked
 * against UTC and local time ranges, purged, and the file is then reopened. The constructor
 * creates the folder and Dispose deletes it with its contents, so each test starts without a
 * database file.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using SQLiteLibrary;
using Xunit;

namespace Tests.SQLiteLibraryTests
{
	/// <summary>
	/// Runs apart from the other tests, as it changes the process's local time zone.
	/// </summary>
	[CollectionDefinition("Local time zone", DisableParallelization = true)]
	public class LocalTimeZoneCollection { }

	[Collection("Local time zone")]
	public class DASQLiteTests : IDisposable
	{
		/// <summary>
		/// A fresh GUID per instance keeps separate runs from sharing a database file.
		/// </summary>
		private readonly string folder = Path.Combine(Path.GetTempPath(), "sqlite-test-" + Guid.NewGuid().ToString("N"));

		public DASQLiteTests()
		{
			Directory.CreateDirectory(folder);
		}

		public void Dispose()
		{
			Directory.Delete(folder, true);
		}

		/// <summary>
		/// Casts the enum filters to nullable int for GetLogs, where null applies no filter, and
		/// sorts the wrapped rows so the index-based asserts below see a fixed order.
		/// </summary>
		private static TapiLog[] Logs(DASQLite db, DateTime? from, DateTime? to, string keywords, LogTAPIModes? mode, LogTAPITypes? type)
		{
			ArrayList list = TapiLog.Create(db.GetLogs(from, to, keywords, (int?)mode, (int?)type));
			list.Sort();
			return list.Cast<TapiLog>().ToArray();
		}

		[Fact]
		public void LogLinesAreWrittenFilteredAndPurged()
		{
			string path = Path.Combine(folder, "log.db3");
			using (DASQLite db = new DASQLite(path))
			{
				db.InsertLogLine("Line 1", LogTAPIModes.Client, LogTAPITypes.NewCall, "Call from O'Neil");
				db.InsertLogLine("Line 2", LogTAPIModes.Server, LogTAPITypes.CallStateChanged, "Connected");
				db.InsertLogLine("Line 1", LogTAPIModes.Client, LogTAPITypes.Error, "Dial failed");

				TapiLog[] all = Logs(db, null, null, null, null, null);
				Assert.Equal(3, all.Length);
				// After sorting, TAPILogSys strictly increases, so each insert got its own
				// distinct value.
				Assert.True(all[0].TAPILogSys < all[1].TAPILogSys && all[1].TAPILogSys < all[2].TAPILogSys);
				Assert.Equal("Call from O'Neil", all[0].Details);
				Assert.Equal("Call State Changed", all[1].TapiLogTypeStr);
				Assert.NotNull(all[0].Runtime);

				Assert.Equal(2, Logs(db, null, null, null, LogTAPIModes.Client, null).Length);
				Assert.Equal("Line 2", Logs(db, null, null, null, null, LogTAPITypes.CallStateChanged).Single().LogLineName);
				// The lower-case keyword with an apostrophe still finds the row, so the search
				// ignores case and copes with the quote.
				Assert.Equal("Call from O'Neil", Logs(db, null, null, "o'neil", null, null).Single().Details);
				Assert.Equal(2, Logs(db, null, null, "Line 1", null, null).Length);

				DateTime now = DateTime.UtcNow;
				Assert.Equal(3, Logs(db, now.AddMinutes(-5), now.AddMinutes(5), null, null, null).Length);
				// A window that ended an hour ago must exclude rows that were just written.
				Assert.Empty(Logs(db, now.AddHours(-2), now.AddHours(-1), null, null, null));

				// A date picker's range is in local time, while the rows are stored in UTC.
				string zone = Environment.GetEnvironmentVariable("TZ");
				// Tokyo is UTC+9 with no daylight saving, so a range of five minutes either side
				// of local now sits nine hours from the stored UTC times and finds the rows only
				// if GetLogs converts it; ClearCachedData makes .NET read TZ again.
				Environment.SetEnvironmentVariable("TZ", "Asia/Tokyo");
				TimeZoneInfo.ClearCachedData();
				try
				{
					DateTime local = DateTime.Now;
					Assert.Equal(3, Logs(db, local.AddMinutes(-5), local.AddMinutes(5), null, null, null).Length);
				}
				finally
				{
					// Restores the previous zone even when an assert fails, so later tests see the
					// original local time.
					Environment.SetEnvironmentVariable("TZ", zone);
					TimeZoneInfo.ClearCachedData();
				}

				db.PurgeAllLogs();
				Assert.Empty(Logs(db, null, null, null, null, null));
			}

			// Reopening the same file keeps the tables and finds the purged log empty.
			using (DASQLite db = new DASQLite(path))
			{
				Assert.True(db.IsConnectedToDatabase);
				Assert.Empty(Logs(db, null, null, null, null, null));
			}
		}
	}
}
