using System;
using System.IO;
using GlobalTAPI;
using JulMar.Atapi;
using SQLiteLibrary;

namespace Example
{
	/// <summary>
	/// Telephony (003) on the JulMar.Atapi stand-in, joined to the event log (001): register the
	/// provider's extensions, play an incoming call to one, answer and drop it, write every event
	/// TAPI raises into the log and print the log back.
	/// </summary>
	public static class TelephonyDemo
	{
		private const string Provider = "Office PBX", Extension = "200", Caller = "5551234567";

		public static void Run(string folder)
		{
			using (DASQLite db = new DASQLite(Path.Combine(folder, "localDB.db3")))
			using (TAPI tapi = new TAPI())
			{
				db.PurgeAllLogs();
				tapi.NewCall += (s, e) => db.InsertLogLine(e.Address, LogTAPIModes.Client, LogTAPITypes.NewCall,
					String.Format("Call {0} from {1} ({2}), {3}", e.CallId, e.CallerName, e.CallerId, e.CallOrigin));
				tapi.CallStateChanged += (s, e) => db.InsertLogLine(e.Address, LogTAPIModes.Client, LogTAPITypes.CallStateChanged,
					String.Format("Call {0}: {1} -> {2}", e.CallId, e.OldState, e.CallState));
				tapi.AddressStatusChanged += (s, e) => db.InsertLogLine(e.Extension, LogTAPIModes.Client, LogTAPITypes.AddressStatusChanged,
					String.Format("{0} with {1}, calls: {2}", e.IsActive ? "Busy" : "Idle", e.RemotePartyName, e.CallCount));
				tapi.TAPIError += (s, e) => db.InsertLogLine(Extension, LogTAPIModes.Client, LogTAPITypes.Error, e.ActionType + ": " + e);
				tapi.TAPILog += (s, e) => db.InsertLogLine(Extension, LogTAPIModes.Client, LogTAPITypes.Log, e.ActionType + ": " + e.Message);

				tapi.RegisterTAPI(Provider);
				PhoneSystem.IncomingCall(Extension, Caller, "Ann Lee");
				tapi.AnswerCall(Provider, Extension, Caller);
				tapi.DropCall(Provider, Extension, Caller);
				tapi.TryHoldCall(Provider, Extension, Caller);   // the call is gone: an error

				TelephonyLogDemo.Print("Telephony events", db.GetLogs(null, null, null, null, null));
			}
		}
	}
}
