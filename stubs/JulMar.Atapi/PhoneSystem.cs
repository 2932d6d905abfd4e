// Stand-in for the JulMar.Atapi telephony wrapper and the phone system behind it: an in-memory
// switch whose lines and addresses come from PhoneSystem.txt beside this assembly.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace JulMar.Atapi
{
	/// <summary>
	/// The phone system every session (TapiManager) of the process talks to. Call ids are the
	/// switch's, so a call has the same id in each session that sees it. Tests and the example play
	/// the far end through IncomingCall and RemoteHangUp.
	/// </summary>
	public static class PhoneSystem
	{
		private static readonly List<TapiManager> sessions = new List<TapiManager>();
		private static int lastCallId;

		/// <summary>
		/// Rings the address with a call from callerId; every session that has the address's line
		/// open gets it as a new offering call. Returns the call id.
		/// </summary>
		public static int IncomingCall(string address, string callerId, string callerName)
		{
			if (!ReadRows().Any(r => r[2] == address))
				throw new ArgumentException("The phone system has no address " + address + ".", "address");
			return Ring(address, callerId ?? "", callerName ?? "", CallReasons.Direct);
		}

		/// <summary>
		/// The far end hangs up: the call is disconnected, then cleared (idle).
		/// </summary>
		public static void RemoteHangUp(int callId)
		{
			SetState(callId, CallState.Disconnected);
			SetState(callId, CallState.Idle);
		}

		internal static int Ring(string address, string callerId, string callerName, CallReasons reason)
		{
			int id = NewCallId();
			CallOrigins origin = ReadRows().Any(r => r[2] == callerId) ? CallOrigins.Internal : CallOrigins.External;
			foreach (TapiAddress a in OpenAddresses().Where(a => a.Address == address))
				a.Offer(id, callerId, callerName, origin, reason);
			return id;
		}

		internal static void SetState(int callId, CallState state)
		{
			foreach (TapiCall call in OpenAddresses().SelectMany(a => a.Calls).Where(c => c.Id == callId))
				call.SetState(state);
		}

		internal static int NewCallId()
		{
			return Interlocked.Increment(ref lastCallId);
		}

		/// <summary>
		/// Rows of PhoneSystem.txt as provider, line name, address; blank lines and '#' comments skipped.
		/// </summary>
		internal static string[][] ReadRows()
		{
			string file = Path.Combine(Path.GetDirectoryName(typeof(PhoneSystem).Assembly.Location), "PhoneSystem.txt");
			return File.ReadAllLines(file).Where(l => l.Trim().Length > 0 && !l.TrimStart().StartsWith("#"))
				.Select(l => l.Split('|').Select(f => f.Trim()).ToArray()).ToArray();
		}

		internal static void Open(TapiManager session)
		{
			lock (sessions)
				sessions.Add(session);
		}

		internal static void Close(TapiManager session)
		{
			lock (sessions)
				sessions.Remove(session);
		}

		private static TapiAddress[] OpenAddresses()
		{
			lock (sessions)
				return sessions.SelectMany(s => s.Lines).Where(l => l.IsOpen).SelectMany(l => l.Addresses).ToArray();
		}
	}

	/// <summary>
	/// One session with the phone system: its lines, read when it is initialized.
	/// </summary>
	public class TapiManager : IDisposable
	{
		public TapiLine[] Lines { get; private set; } = new TapiLine[0];

		public TapiManager(string appName)
		{
		}

		/// <summary>
		/// False when the phone system's data file is missing or a row lacks a field.
		/// </summary>
		public bool Initialize()
		{
			try
			{
				Lines = PhoneSystem.ReadRows().GroupBy(r => r[0] + "|" + r[1])
					.Select(g => new TapiLine(g.First()[0], g.First()[1], g.Select(r => r[2]).ToArray())).ToArray();
			}
			catch (Exception)
			{
				return false;
			}
			PhoneSystem.Open(this);
			return true;
		}

		/// <summary>
		/// Closes every line; the session's calls are deallocated without events.
		/// </summary>
		public void Shutdown()
		{
			PhoneSystem.Close(this);
			foreach (TapiLine line in Lines)
				line.Close();
		}

		public void Dispose()
		{
			Shutdown();
		}
	}
}
