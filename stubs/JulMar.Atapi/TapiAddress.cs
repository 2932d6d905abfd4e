// Stand-in for the JulMar.Atapi telephony wrapper and the phone system behind it: an address
// (extension) of a line and the calls on it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace JulMar.Atapi
{
	public class TapiAddress
	{
		private readonly List<TapiCall> calls = new List<TapiCall>();

		public string Address { get; private set; }
		internal TapiLine Line { get; private set; }

		public event EventHandler<CallStateEventArgs> CallStateChanged;

		internal TapiAddress(TapiLine line, string address)
		{
			Line = line;
			Address = address;
		}

		/// <summary>
		/// Calls can be placed from the address while its line is open.
		/// </summary>
		public AddressCapabilities Capabilities
		{
			get { return new AddressCapabilities(new CallFeatureSet { CanDial = Line.IsOpen }); }
		}

		/// <summary>
		/// The calls on the address that are not idle yet.
		/// </summary>
		public TapiCall[] Calls
		{
			get { lock (calls) return calls.ToArray(); }
		}

		public TapiCall[] FindCallsByCallState(CallState states)
		{
			return Calls.Where(c => (c.CallState & states) != 0).ToArray();
		}

		/// <summary>
		/// Places a call: dial tone, then, for a number, dialing and proceeding. An empty number
		/// leaves the call at dial tone for TapiCall.Dial.
		/// </summary>
		public TapiCall MakeCall(string number)
		{
			if (!Line.IsOpen)
				throw new TapiException("Line " + Line.Name + " is not open.", TapiException.LineClosed);
			TapiCall call = new TapiCall(this, PhoneSystem.NewCallId(), CallState.Unknown, Address, Line.Name, "", "", CallOrigins.Outbound, CallReasons.Direct);
			lock (calls)
				calls.Add(call);
			call.SetState(CallState.Dialtone);
			if (!String.IsNullOrEmpty(number))
				call.Dial(number, 0);
			return call;
		}

		internal void Offer(int id, string callerId, string callerName, CallOrigins origin, CallReasons reason)
		{
			TapiCall call = new TapiCall(this, id, CallState.Offering, callerId, callerName, Address, Line.Name, origin, reason);
			lock (calls)
				calls.Add(call);
			Line.OnNewCall(call);
			OnCallStateChanged(new CallStateEventArgs(call, CallState.Offering, CallState.Unknown));
		}

		internal void Remove(TapiCall call)
		{
			lock (calls)
				calls.Remove(call);
		}

		internal void Clear()
		{
			foreach (TapiCall call in Calls)
				call.Deallocate();
			lock (calls)
				calls.Clear();
		}

		internal void OnCallStateChanged(CallStateEventArgs e)
		{
			CallStateChanged?.Invoke(this, e);
		}
	}

	public class AddressCapabilities
	{
		public CallFeatureSet CallFeatures { get; private set; }

		internal AddressCapabilities(CallFeatureSet callFeatures)
		{
			CallFeatures = callFeatures;
		}
	}

	public class CallStateEventArgs : EventArgs
	{
		public TapiCall Call { get; private set; }
		public CallState CallState { get; private set; }
		public CallState OldCallState { get; private set; }

		internal CallStateEventArgs(TapiCall call, CallState callState, CallState oldCallState)
		{
			Call = call;
			CallState = callState;
			OldCallState = oldCallState;
		}
	}
}
