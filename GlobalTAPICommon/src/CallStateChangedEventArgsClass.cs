/*
 * Describes a change in a call's state, built from enum names given as strings, copied from
 * another instance, or converted from a NewCallEventArgsClass. Each way of building it clones
 * CallFeatures, so the event never shares a capability object with its source. Equals and
 * GetHashCode look only at CallId, matching new-call events as well, while ExactEquals compares
 * every field.
 */
using System;
using GlobalTAPICommon.Enums;


namespace GlobalTAPICommon
{
	/// <summary>
	/// Summary description for CallStateChangedEventArgs.
	/// </summary>
	[Serializable]
	public class CallStateChangedEventArgsClass : TAPIBaseEventArgs
	{
		public int CallId;
		public string CallerId;
		public string CallerName;
		public string CalledId;
        public string CalledName;
        public CallOrigins CallOrigin;
		public CallReasons CallReason;
		public CallState OldState;
		public CallState CallState;
		public CallCapability CallFeatures;
		public string Address;
		public int CallCount;
    public CallStateChangedEventArgsClass()
    {
    }

    /// <summary>
    /// Enum arguments arrive as names and go through Enum.Parse, which is case-sensitive and throws
    /// ArgumentException on an unknown name. Null or the literal "null" stands for None, or Unknown
    /// for oldState. Example: callState "Connected" with oldState null gives CallState Connected
    /// and OldState Unknown; a flags list such as "Direct, Transfer" parses to both bits.
    /// </summary>
    public CallStateChangedEventArgsClass(int callId, string oldState, string callState, string callerId,
			                              string callerName, string calledId, string calledName, 
			                              string callOrigin, string callReason, 
			                              CallCapability callFeatures, string address, int callCount) 
		{
			CallId = callId;
			CallerId = callerId;
			CallerName = callerName;
			CalledId = calledId;
			CalledName = calledName;
			CallOrigin = (CallOrigins)Enum.Parse(typeof(CallOrigins), callOrigin == null || callOrigin == "null" ? "None" : callOrigin);
			CallReason = (CallReasons)Enum.Parse(typeof(CallReasons), callReason == null || callReason == "null" ? "None" : callReason);
			CallState = (CallState)Enum.Parse(typeof(CallState), callState == null || callState == "null" ? "None" : callState);
			OldState = (CallState)Enum.Parse(typeof(CallState), oldState == null || oldState == "null" ? "Unknown" : oldState);
			// A null callFeatures leaves CallFeatures null; otherwise the event keeps its own
			// copy, untouched by later changes to the argument.
			if (callFeatures != null)
				CallFeatures = (CallCapability)callFeatures.Clone();
			Address = address;
			CallCount = callCount;
		}

        /// <summary>
        /// e must not be null, since its fields are read without a check.
        /// </summary>
        public CallStateChangedEventArgsClass(CallStateChangedEventArgsClass e)
        {
            CallId = e.CallId;
            CallerId = e.CallerId;
            CallerName = e.CallerName;
            CalledId = e.CalledId;
            CalledName = e.CalledName;
            CallOrigin = e.CallOrigin;
            CallReason = e.CallReason;
            CallState = e.CallState;
            OldState = e.OldState;
            if (e.CallFeatures != null)
                CallFeatures = (CallCapability) e.CallFeatures.Clone();
            Address = e.Address;
            CallCount = e.CallCount;
        }
        /// <summary>
        /// Only CallId counts, so two different transitions of the same call are equal here;
        /// ExactEquals is the all-field comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
          if (obj == null)
            return false;

          if (obj is CallStateChangedEventArgsClass)
          {
            return (((CallStateChangedEventArgsClass)obj).CallId == this.CallId);
          }
          if (obj is NewCallEventArgsClass)
          {
            return (((NewCallEventArgsClass)obj).CallId == this.CallId);
          }
          return false;
        }

        /// <summary>
        /// The hash is the CallId that Equals compares, so equal events hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return CallId;
        }

        /// <summary>
        /// OldState and CallFeatures are not printed.
        /// </summary>
        public override String ToString()
		{
			return
				String.Format(
					"Call Id: {0}, Caller Id: {1}, Caller Name: {2}, Called Id: {3}, Called Name: {4}, Call Origin: {5}, Call Reason: {6}, Call State: {7}, Address: {8}, Call Count: {9}",
					CallId, CallerId, CallerName, CalledId, CalledName, CallOrigin.ToString(),
					CallReason.ToString(), CallState.ToString(), Address, CallCount);

        }

		/// <summary>
		/// Passes null as the old state, which the constructor turns into Unknown; the enums go out
		/// through ToString and back through Enum.Parse, where a combined flags value becomes a
		/// comma-separated name list that parses back to the same value. Privilege is not carried
		/// over.
		/// </summary>
		public static explicit operator CallStateChangedEventArgsClass(NewCallEventArgsClass e)
		{
            return new CallStateChangedEventArgsClass(e.CallId, null, e.CallState.ToString(), e.CallerId,
			                                          e.CallerName, e.CalledId, e.CalledName, e.CallOrigin.ToString(),
			                                          e.CallReason.ToString(),e.CallFeatures, e.Address, e.CallCount);
        }

		/// <summary>
		/// CallFeatures is compared with CallCapability's ==, so two nulls or two objects with the
		/// same seven flags count as equal.
		/// </summary>
		public override bool ExactEquals(Object e)
		{
			if (e == null)
				return false;

			CallStateChangedEventArgsClass o = e as CallStateChangedEventArgsClass;
			
			if (o == null)
				return false;

			return (
				(CallId == o.CallId) && 
				(Address == o.Address) &&
				(CallCount == o.CallCount) &&
				(CallOrigin == o.CallOrigin) &&
				(CallReason == o.CallReason) &&
				(CallState == o.CallState) &&
				(OldState == o.OldState) &&
				(CalledId == o.CalledId) &&
				(CalledName == o.CalledName) &&
				(CallerId == o.CallerId) &&
				(CallerName == o.CallerName) &&
				(CallFeatures == o.CallFeatures)
				);
		}


	}
}
