/*
 * Purges a local SQLite telephony log and writes three lines to it. It reads them back unfiltered,
 * then by mode, type, keyword and time window, and purges again to show an empty read. Print turns
 * each result DataSet into sorted TapiLog items.
 */
using System;
using System.Collections;
using System.IO;
using SQLiteLibrary;

namespace Example
{
	/// <summary>
	/// The local telephony event log (001): write lines, read them back through filters, purge.
	/// </summary>
	public static class TelephonyLogDemo
	{
		public static void Run(string folder)
		{
			using (DASQLite db = new DASQLite(Path.Combine(folder, "localDB.db3")))
			{
				// The database file sits in the given folder and can outlive a run, so it is
				// purged first and the counts cover only these three lines.
				db.PurgeAllLogs();
				db.InsertLogLine("Ext 200", LogTAPIModes.Client, LogTAPITypes.NewCall, "Incoming call from O'Neil (100)");
				db.InsertLogLine("Ext 200", LogTAPIModes.Client, LogTAPITypes.CallStateChanged, "Offering -> Connected");
				db.InsertLogLine("Ext 300", LogTAPIModes.Server, LogTAPITypes.Error, "Line 300 is not available");

				Print("All lines", db.GetLogs(null, null, null, null, null));
				Print("Client mode", db.GetLogs(null, null, null, (int)LogTAPIModes.Client, null));
				Print("Errors", db.GetLogs(null, null, null, null, (int)LogTAPITypes.Error));
				// The keyword has an apostrophe and a different case from the stored O'Neil.
				Print("Keyword \"o'neil\"", db.GetLogs(null, null, "o'neil", null, null));
				DateTime now = DateTime.UtcNow;
				// The window runs from one hour before to one minute after the current UTC time.
				Print("Last hour", db.GetLogs(now.AddHours(-1), now.AddMinutes(1), null, null, null));

				db.PurgeAllLogs();
				Print("After purge", db.GetLogs(null, null, null, null, null));
			}
		}

		public static void Print(string title, System.Data.DataSet rows)
		{
			ArrayList logs = TapiLog.Create(rows);
			// ArrayList.Sort orders the items by TapiLog's own comparison.
			logs.Sort();
			Console.WriteLine("== {0} ({1})", title, logs.Count);
			foreach (TapiLog log in logs)
				Console.WriteLine("  #{0} {1:u} {2,-7} {3,-8} {4,-22} {5}", log.TAPILogSys, log.Runtime, log.LogLineName, log.TapiMode, log.TapiLogTypeStr, log.Details);
		}
	}
}
