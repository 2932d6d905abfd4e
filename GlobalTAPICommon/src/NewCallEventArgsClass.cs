/*
 * Describes a newly reported call with its parties, origin, reason, state, privilege and allowed
 * operations. The constructor stores a clone of CallFeatures so the event keeps its own capability
 * object. The implicit conversion turns it into a CallStateChangedEventArgsClass, whose Equals
 * then matches it by CallId. Equals is not overridden here or in TAPIBaseEventArgs, so plain
 * Equals compares references, while ExactEquals compares every field.
 */
using System;
using GlobalTAPICommon.Enums;

namespace GlobalTAPICommon
{
	/// <summary>
	/// Summary description for NewCallEventArgsClass.
	/// </summary>
	[Serializable] 
	public class NewCallEventArgsClass : TAPIBaseEventArgs
	{
		public int CallId;
		public string CallerId;
		public string CallerName;
		public string CalledId;
		public string CalledName;
		public CallOrigins CallOrigin;
		public CallReasons CallReason;
		public CallState CallState;
		public Privilege Privilege;
		public CallCapability CallFeatures;
		public string Address;
		public int CallCount;


    public NewCallEventArgsClass()
    {
    }

        /// <summary>
        /// A null callFeatures leaves CallFeatures null; the other arguments are stored as given,
        /// without checks.
        /// </summary>
        public NewCallEventArgsClass(int callId, string callerId, string callerName,
			                         string calledId, string calledName, CallOrigins callOrigin,
									 CallReasons callReason, CallState callState, Privilege privilege,
									 CallCapability callFeatures, string address, int callCount) 
		{
			CallId = callId;
			CallerId = callerId;
			CallerName = callerName;
			CalledId = calledId;
			CalledName = calledName;
			CallOrigin = callOrigin;
			CallReason = callReason;
			CallState = callState;
			Privilege = privilege;
			if (callFeatures != null)
				CallFeatures = (CallCapability)callFeatures.Clone();
			Address = address;
			CallCount = callCount;
		}

		/// <summary>
		/// Old state is given as "Unknown"; the enums become names and are parsed back by the
		/// target constructor, e.g. CallState.Connected becomes "Connected" and then Connected
		/// again. Privilege has no field in the target and is dropped, and CallFeatures is cloned
		/// once more there.
		/// </summary>
		public static implicit operator CallStateChangedEventArgsClass(NewCallEventArgsClass e)
		{
            return new CallStateChangedEventArgsClass(e.CallId, "Unknown", e.CallState.ToString(), e.CallerId, 
                                                      e.CallerName, e.CalledId, e.CalledName, e.CallOrigin.ToString(),
                                                      e.CallReason.ToString(), e.CallFeatures, e.Address, e.CallCount);
        }

		public override string ToString()
		{
			return
				String.Format(
					"Call Id: {0}, Caller Id: {1}, Caller Name: {2}, Called Id: {3}, Called Name: {4}, Call Origin: {5}, Call Reason: {6}, Call State: {7}, Address: {8}, Privilege: {9}, Call Count: {10}",
					CallId, CallerId, CallerName, CalledId, CalledName, CallOrigin.ToString(),
					CallReason.ToString(), CallState.ToString(), Address, Privilege.ToString(), CallCount);
		}


		/// <summary>
		/// Null or another type gives false; otherwise all twelve fields must match, strings by
		/// value and CallFeatures by its seven flags through CallCapability's ==.
		/// </summary>
		public override bool ExactEquals(Object e)
		{
			if (e == null)
				return false;

			NewCallEventArgsClass o = e as NewCallEventArgsClass;
			
			if (o == null)
				return false;

			return (
				(CallId == o.CallId) && 
				(Address == o.Address) &&
				(CallCount == o.CallCount) &&
				(CallOrigin == o.CallOrigin) &&
				(CallReason == o.CallReason) &&
				(CallState == o.CallState) &&
				(Privilege == o.Privilege) &&
				(CalledId == o.CalledId) &&
				(CalledName == o.CalledName) &&
				(CallerId == o.CallerId) &&
				(CallerName == o.CallerName) &&
				(CallFeatures == o.CallFeatures)
				);
		}


	}
}
