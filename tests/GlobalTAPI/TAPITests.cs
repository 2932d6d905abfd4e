/*
 * Drives GlobalTAPI's TAPI class against the in-memory JulMar.Atapi phone system. Each test builds
 * a TAPI, attaches an Events recorder, registers a provider or extensions, plays the far end with
 * PhoneSystem.IncomingCall and RemoteHangUp, then checks the recorded events and call states.
 * PhoneSystem keeps one static session list and call-id counter for the whole process, so tests
 * use separate extensions and compare against the id IncomingCall returns, never a fixed number.
 * The two restart tests build TAPI(1) and sleep 1.5 seconds so the restart has run before they go
 * on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using GlobalTAPI;
using GlobalTAPICommon;
using GlobalTAPICommon.Enums;
using JulMar.Atapi;
using Xunit;
using CallState = GlobalTAPICommon.Enums.CallState;
using Privilege = GlobalTAPICommon.Enums.Privilege;
using CallOrigins = GlobalTAPICommon.Enums.CallOrigins;
using CallReasons = GlobalTAPICommon.Enums.CallReasons;

namespace Tests.GlobalTAPITests
{
	/// <summary>
	/// TAPI on the JulMar.Atapi stand-in. The phone system is shared by the process, so each test
	/// uses its own addresses of stubs/JulMar.Atapi/PhoneSystem.txt.
	/// </summary>
	public class TAPITests
	{
		/// <summary>
		/// Caller is not an address in the phone system's rows, so PhoneSystem.Ring marks its calls
		/// External; a caller such as "401" is marked Internal.
		/// </summary>
		private const string Office = "Office PBX", Branch = "Branch PBX", Caller = "5551234567";

		/// <summary>
		/// Keeps every TAPI event in arrival order. The assertions read these lists right after
		/// each action, so they count on events arriving before the action returns.
		/// </summary>
		private class Events
		{
			public readonly List<NewCallEventArgsClass> NewCalls = new List<NewCallEventArgsClass>();
			public readonly List<CallStateChangedEventArgsClass> States = new List<CallStateChangedEventArgsClass>();
			public readonly List<AddressStatusChangedEventArgs> Statuses = new List<AddressStatusChangedEventArgs>();
			public readonly List<ErrorEventArgs> Errors = new List<ErrorEventArgs>();
			public readonly List<LogEventArgs> Logs = new List<LogEventArgs>();

			public Events(TAPI tapi)
			{
				tapi.NewCall += (s, e) => NewCalls.Add(e);
				tapi.CallStateChanged += (s, e) => States.Add(e);
				tapi.AddressStatusChanged += (s, e) => Statuses.Add(e);
				tapi.TAPIError += (s, e) => Errors.Add(e);
				tapi.TAPILog += (s, e) => Logs.Add(e);
			}
		}

		[Fact]
		public void DiscoveryListsProvidersLinesExtensionsAndCapabilities()
		{
			using (TAPI tapi = new TAPI())
			{
				// Providers and lines come back in the order they first appear in the phone
				// system's rows, so the expected arrays are ordered.
				Assert.Equal(new object[] { Office, Branch }, tapi.GetTAPIProvidersNames().Cast<object>());
				Assert.Equal(new[] { "Front desk", "Back office" }, tapi.GetTspLines(Branch).Cast<TapiLine>().Select(l => l.Name));
				Assert.Equal(new[] { "400", "401", "402" }, tapi.GetExtensions(Branch));
				Assert.Empty(tapi.GetExtensions("No such provider"));
				Assert.Equal(Branch, tapi.GetTAPILineCapabilities(Branch).ProviderInfo);
				Assert.Null(tapi.GetTAPILineCapabilities("No such provider"));
			}

			HelperLibrary.PropertyExpander expander = TAPI.GetPropertyExpanderOfTAPILineCapabilities(Office);
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(expander);
			// LineCapabilities also has AvailableDeviceClasses and DeviceSpecificData; getting
			// exactly these two sorted names shows the expander leaves them out.
			Assert.Equal(new[] { "MediaModes", "ProviderInfo" }, properties.Cast<PropertyDescriptor>().Select(p => p.Name).OrderBy(n => n));
			Assert.Equal(Office, properties["ProviderInfo"].GetValue(expander));
			Assert.Null(TAPI.GetPropertyExpanderOfTAPILineCapabilities("No such provider"));
		}

		[Fact]
		public void MonitoringRaisesCallAndAddressEventsForRegisteredExtensions()
		{
			using (TAPI tapi = new TAPI())
			{
				Events events = new Events(tapi);
				// The test expects the count of registered addresses: 1 for extension 200, 0 for
				// the unknown 999 (logged with "Log" in its message), and 3 for all of Branch
				// (400, 401, 402).
				Assert.Equal(1, tapi.RegisterTAPI(Office, "200"));
				Assert.Equal(0, tapi.RegisterTAPI(Office, "999"));
				Assert.Equal(3, tapi.RegisterTAPI(Branch));
				Assert.True(tapi.ContainsAddress("200") && tapi.ContainsAddress("402"));
				Assert.False(tapi.ContainsAddress("999"));
				Assert.Contains(events.Logs, l => l.Message == "Registered TAPI Log. Provider: Office PBX Extension: 999");
				Assert.Contains(events.Logs, l => l.Message == "Registered TAPI. Provider: Branch PBX");

				// The provider-wide Branch registration makes this call raise NewCall. Answering
				// moves it Offering to Connected, and RemoteHangUp adds Disconnected then Idle,
				// which gives the four states checked below.
				int id = PhoneSystem.IncomingCall("401", Caller, "Ann Lee");
				Assert.True(tapi.TryAnswerCall(Branch, "401", Caller));
				PhoneSystem.RemoteHangUp(id);

				NewCallEventArgsClass call = Assert.Single(events.NewCalls);
				Assert.Equal(new object[] { id, "401", CallState.Offering, Privilege.Owner, CallOrigins.External, CallReasons.Direct },
					new object[] { call.CallId, call.Address, call.CallState, call.Privilege, call.CallOrigin, call.CallReason });
				Assert.Equal(new[] { CallState.Offering, CallState.Connected, CallState.Disconnected, CallState.Idle }, events.States.Select(e => e.CallState).ToArray());
				Assert.Equal(CallState.Offering, events.States[1].OldState);
				Assert.Equal(new[] { true, false }, events.Statuses.Select(e => e.IsActive));
				// The caller number is split 3-3-4 after the name, so "5551234567" becomes
				// "555-123-4567".
				Assert.Equal("Ann Lee (555-123-4567)", events.Statuses[0].RemotePartyName);
				Assert.Equal(AddressStatusChangeType.CallState, events.Statuses[0].ChangeType);
				Assert.Equal(new[] { 1, 0 }, events.Statuses.Select(e => e.CallCount));
				Assert.Contains(events.Logs, l => l.ActionType == TapiActionType.AnsweringCall);

				// The extension overload reports call states but hooks no NewCall.
				id = PhoneSystem.IncomingCall("200", "401", "Front desk");
				// "401" is in the phone system's rows, so this call's origin is Internal.
				Assert.Single(events.NewCalls);
				Assert.Equal(CallOrigins.Internal, events.States.Last().CallOrigin);
				PhoneSystem.RemoteHangUp(id);
				Assert.Empty(events.Errors);
			}
		}

		[Fact]
		public void DuplicateEventsWithinTheWindowAreRaisedOnce()
		{
			using (TAPI tapi = new TAPI())
			{
				Events events = new Events(tapi);
				// Registered twice, the address reports every change twice.
				tapi.RegisterTAPI(Office, "201");
				// Registering the same extension twice doubles every change.
				tapi.RegisterTAPI(Office, "201");
				// Set after registering but before any call, so every change below is checked
				// against a 300 ms window.
				tapi.DuplicateEventsWindow = TimeSpan.FromMilliseconds(300);

				int id = PhoneSystem.IncomingCall("201", Caller, "Ann Lee");
				Assert.Single(events.States);
				Assert.Contains(events.Logs, l => l.Message.StartsWith("Warning: Ignoring redundent event"));

				tapi.TryAnswerCall(Office, "201", Caller);
				tapi.TryHoldCall(Office, "201", Caller);
				tapi.TryUnholdCall(Office, "201", Caller);
				tapi.TryHoldCall(Office, "201", Caller);   // same change as the first hold, within the window
				Thread.Sleep(400);
				tapi.TryUnholdCall(Office, "201", Caller); // same change as the first unhold, after the window
				// Five states instead of six: the second hold repeats the first hold's change
				// within 300 ms and is dropped. The unhold after the 400 ms sleep is reported even
				// though it matches the earlier unhold.
				Assert.Equal(new[] { CallState.Offering, CallState.Connected, CallState.OnHold, CallState.Connected, CallState.Connected },
					events.States.Select(e => e.CallState).ToArray());

				tapi.DetectDuplicateEvents = false;
				PhoneSystem.RemoteHangUp(id);
				// With detection off, each change of the doubled address arrives twice; Skip(5)
				// passes over the entries recorded above.
				Assert.Equal(new[] { CallState.Disconnected, CallState.Disconnected, CallState.Idle, CallState.Idle },
					events.States.Skip(5).Select(e => e.CallState).ToArray());
			}
		}

		[Fact]
		public void CallControlByProviderAndParties()
		{
			using (TAPI tapi = new TAPI())
			{
				Events events = new Events(tapi);
				tapi.RegisterTAPI(Office, "202");   // opens the Sales line: 201 and 202
				// Addresses[0] of the Sales line is 201; the call transferred there is read from
				// it later.
				TapiAddress sales201 = tapi.CurrentLine.Addresses[0];
				int id = PhoneSystem.IncomingCall("202", Caller, "Ann Lee");
				Func<CallState> state = () => tapi.GetCallState(Office, "202", id).CallState;

				Assert.True(tapi.TryAcceptCall(Office, "202", Caller));
				Assert.Equal(CallState.Accepted, state());
				Assert.True(tapi.TryAnswerCall(Office, "202", Caller));
				Assert.Equal(CallState.Connected, state());
				Assert.Equal(1, tapi.GetCallCount(Office, "202"));
				Assert.True(tapi.TryHoldCall(Office, "202", Caller));
				Assert.Equal(CallState.OnHold, state());
				Assert.True(tapi.TryUnholdCall(Office, "202", Caller));
				Assert.Equal(CallState.Connected, state());

				// BlindTransfer sees Caller differs from 202, so 201 is rung with Caller as the
				// caller and reason Transfer. The call on 202 goes Idle, and GetCallState then
				// reports Unknown privilege and no calls.
				Assert.True(tapi.TryTransferCall(Office, "202", Caller, "201"));
				NewCallEventArgsClass gone = tapi.GetCallState(Office, "202", id);
				Assert.Equal(new object[] { CallState.Idle, Privilege.Unknown, 0 }, new object[] { gone.CallState, gone.Privilege, gone.CallCount });
				TapiCall moved = Assert.Single(sales201.Calls);
				Assert.Equal(new object[] { Caller, JulMar.Atapi.CallReasons.Transfer }, new object[] { moved.CallerId, moved.CallReason });
				Assert.True(tapi.TryDropCall(Office, "201", Caller));
				Assert.Empty(sales201.Calls);

				// Dialing places a new call from 202; its called number is the dialed digits,
				// "300".
				Assert.True(tapi.TryDial(Office, "202", "300"));
				Assert.Equal("300", tapi.CurrentLine.Addresses[1].Calls.Single().CalledId);
				Assert.True(tapi.TryDropCall(Office, "202", "300"));

				// MakeCall with a number goes through Dialtone and Dialing to Proceeding and
				// becomes CurrentCall.
				TapiCall made = tapi.MakeCall("5550100");
				Assert.Same(made, tapi.CurrentCall);
				Assert.Equal(JulMar.Atapi.CallState.Proceeding, made.CallState);
				tapi.DropCall();
				Assert.Equal(JulMar.Atapi.CallState.Idle, made.CallState);
				made = tapi.MakeDial("5550101");
				Assert.Equal("5550101", made.CalledId);
				tapi.DropCall();

				PhoneSystem.IncomingCall("202", Caller, "Ann Lee");
				// The offered call is made current by hand so that AcceptCall and DropCall with no
				// arguments act on it.
				tapi.CurrentCall = tapi.CurrentLine.Addresses[1].Calls.Single();
				tapi.AcceptCall();
				Assert.Equal(JulMar.Atapi.CallState.Accepted, tapi.CurrentCall.CallState);
				tapi.DropCall();
				Assert.Equal(0, tapi.GetCallCount(Office, "202"));
				Assert.Empty(events.Errors);
			}
		}

		[Fact]
		public void FailedCallControlReturnsFalseAndRaisesTAPIError()
		{
			using (TAPI tapi = new TAPI())
			{
				Events events = new Events(tapi);
				tapi.RegisterTAPI(Office, "203");
				// No call from "000" exists on 203, so each of the first six fails. The dials fail
				// because the Warehouse line is closed (CanDial is false) or because 999 is no
				// address.
				Func<bool>[] tries =
				{
					() => tapi.TryAnswerCall(Office, "203", "000"),
					() => tapi.TryAcceptCall(Office, "203", "000"),
					() => tapi.TryHoldCall(Office, "203", "000"),
					() => tapi.TryUnholdCall(Office, "203", "000"),
					() => tapi.TryTransferCall(Office, "203", "000", "204"),
					() => tapi.TryDropCall(Office, "203", "000"),
					() => tapi.TryDial(Office, "300", "200"),   // the Warehouse line is not open
					() => tapi.TryDial(Office, "999", "200")
				};
				Assert.All(tries, t => Assert.False(t()));
				// Dropping is reported as RejectingCall, and both dial failures as DialingCall.
				Assert.Equal(new[] { TapiActionType.AnsweringCall, TapiActionType.AcceptingCall, TapiActionType.HoldingCall, TapiActionType.UnholdCall,
					TapiActionType.TransferCall, TapiActionType.RejectingCall, TapiActionType.DialingCall, TapiActionType.DialingCall },
					events.Errors.Select(e => e.ActionType).ToArray());
				Assert.StartsWith("Answer call is failed, could not find provider", events.Errors[0].Error.Message);
				Assert.StartsWith("Dial is not supported", events.Errors[6].Error.Message);
				// The non-Try forms throw instead of raising TAPIError: no matching call gives
				// ArgumentException, and a null caller gives NullReferenceException.
				Assert.Throws<ArgumentException>(() => tapi.DropCall(Office, "203", "000"));
				Assert.Throws<NullReferenceException>(() => tapi.AnswerCall(Office, "203", null));

				// Hold checks no feature, so an offering call is refused by the phone system; a failed
				// unhold is only reported through TAPIError and the Try form still returns true.
				int id = PhoneSystem.IncomingCall("203", Caller, "Ann Lee");
				// TapiCall.Hold needs Connected, so the offering call makes Change throw
				// TapiException, which is found two InnerException levels under the reported
				// error.
				Assert.False(tapi.TryHoldCall(Office, "203", Caller));
				Assert.IsType<TapiException>(events.Errors.Last().Error.InnerException.InnerException);
				tapi.TryAnswerCall(Office, "203", Caller);
				// The call is Connected, not held, so CanUnhold is false. The synchronously run
				// unhold task faults, EndUnhold rethrows, and only TAPIError sees it.
				Assert.True(tapi.TryUnholdCall(Office, "203", Caller));
				Assert.StartsWith("Failed to unhold a call", events.Errors.Last().Error.Message);
				PhoneSystem.RemoteHangUp(id);
				// IncomingCall rejects an address that is in none of the phone system's rows.
				Assert.Throws<ArgumentException>(() => PhoneSystem.IncomingCall("999", Caller, "Ann Lee"));
			}
		}

		[Fact]
		public void RestartReregistersExtensionsOnTheNewSessionAndDisposeStopsEvents()
		{
			TAPI tapi = new TAPI(1);
			Events events = new Events(tapi);
			Assert.Equal(1, tapi.RegisterTAPI(Office, "204"));
			TapiLine first = tapi.CurrentLine;
			Thread.Sleep(1500);   // the restart runs after one second
			Assert.NotSame(first, tapi.CurrentLine);
			// The restart shut the old session down, which closed its lines, so an address of the
			// old line can no longer dial.
			Assert.False(first.Addresses[1].Capabilities.CallFeatures.CanDial);

			int id = PhoneSystem.IncomingCall("204", Caller, "Ann Lee");
			// Only the new session's line is open, so the call is reported once, not once per
			// session.
			Assert.Equal(id, Assert.Single(events.States).CallId);
			Assert.Empty(events.NewCalls);   // a single extension's line raises no NewCall
			Assert.True(tapi.TryAnswerCall(Office, "204", Caller));
			Assert.True(events.Statuses.Single().IsActive);

			tapi.Dispose();
			PhoneSystem.RemoteHangUp(id);
			PhoneSystem.IncomingCall("204", Caller, "Ann Lee");
			// After Dispose, neither the hang-up nor the new ring is recorded; only Offering and
			// Connected remain.
			Assert.Equal(2, events.States.Count);
		}

		[Fact]
		public void RestartHooksNewCallAgainOnceForAProviderWideRegistration()
		{
			using (TAPI tapi = new TAPI(1))
			{
				// Duplicate detection would hide a doubled NewCall, so it is turned off to let one
				// show if the restart hooked NewCall twice.
				tapi.DetectDuplicateEvents = false;   // a doubled NewCall would otherwise be filtered
				Events events = new Events(tapi);
				Assert.Equal(3, tapi.RegisterTAPI(Branch));
				Thread.Sleep(1500);   // the restart runs after one second

				int id = PhoneSystem.IncomingCall("400", Caller, "Ann Lee");   // its line has two addresses
				// Exactly one NewCall after the restart shows the provider-wide hook was added
				// once on the new session.
				Assert.Equal(id, Assert.Single(events.NewCalls).CallId);
				PhoneSystem.RemoteHangUp(id);
			}
		}
	}
}
