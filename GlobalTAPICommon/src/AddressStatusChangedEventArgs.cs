/*
 * Carries one address's call situation as public fields, set all at once by the full constructor
 * or left at default values by the parameterless one. ToString gives a short readable summary of
 * some of the fields. ExactEquals is the full comparison: it checks every field, where the
 * inherited Equals gives only reference equality.
 */
using System;

using GlobalTAPICommon.Enums;

namespace GlobalTAPICommon
{
	/// <summary>
	/// Event arguments describing a change in the status of an address (extension).
	/// </summary>
	///
	[Serializable]
	public class AddressStatusChangedEventArgs : TAPIBaseEventArgs
	{
        /// <summary>
        /// Fields rather than properties; the parameterless constructor leaves strings null,
        /// numbers zero and enums at their zero value (NoChange or None).
        /// </summary>
        public string Extension;
		public AddressStatusChangeType ChangeType;
		public bool IsActive;
		public bool IsCaller;
		public string RemotePartyName;
		public int CallId;
		public CallOrigins CallOrigin;
		public string CallerId;
		public string CallerName;
		public string CalledId;
		public string CalledName;
		public CallReasons CallReason;
		public CallState CallState;
		public int CallCount;

		/// <summary>
		/// Initializers the AddressStatusChanged Event Arguments
		/// </summary>
		public AddressStatusChangedEventArgs(int callId, string extension, AddressStatusChangeType changeType,
			bool isActive, bool isCaller, string remotePartyName,CallOrigins callOrigin,
			CallReasons callReason, CallState callState,string callerId,
			string callerName, string calledId,  string calledName, int callCount)
			 
			
		{
			CallId = callId;
			Extension = extension;
			ChangeType = changeType;
			IsActive = isActive;
			IsCaller = isCaller;
			RemotePartyName = remotePartyName;
			CallOrigin = callOrigin;
			CallerId = callerId;
			CallerName = callerName;
			CalledId = calledId;
			CalledName = calledName;
			CallReason = callReason;
			CallState = callState;
			CallCount = callCount;
		}

        /// <summary>
        /// Default constructor.
        /// </summary>
        public AddressStatusChangedEventArgs()
        {
        }

		/// <summary>
		/// Prints only eight of the fourteen fields, leaving out caller and called ids and names,
		/// call reason and call state, so two events can print alike yet differ under ExactEquals.
		/// </summary>
		public override string ToString()
		{
			return
				String.Format(
					"Call Id: {0}, Extension: {1}, Change Type: {2}, Is Active: {3}, Is Caller: {4}, Remote Party Name: {5}, Call Origin: {6}, Call Count: {7}",
					CallId, Extension, ChangeType.ToString(), IsActive.ToString(),
					IsCaller.ToString(), RemotePartyName, CallOrigin.ToString(), CallCount);
		}

		/// <summary>
		/// Null or an object that isn't this type (or a subclass) gives false; otherwise all
		/// fourteen fields must match, and strings compare by value, so two null strings count as
		/// equal.
		/// </summary>
		public override bool ExactEquals(Object e)
		{
			if (e == null)
				return false;

			AddressStatusChangedEventArgs o = e as AddressStatusChangedEventArgs;
			
			if (o == null)
				return false;

			return (
				(CallId == o.CallId) && 
				(Extension == o.Extension) &&
				(IsCaller == o.IsCaller) &&
				(IsActive == o.IsActive) &&
				(CallCount == o.CallCount) &&
				(CallOrigin == o.CallOrigin) &&
				(CallReason == o.CallReason) &&
				(CallState == o.CallState) &&
				(ChangeType == o.ChangeType) &&
				(CalledId == o.CalledId) &&
				(CalledName == o.CalledName) &&
				(CallerId == o.CallerId) &&
				(CallerName == o.CallerName) &&
				(RemotePartyName == o.RemotePartyName)
				);
		}
		
		
	}
}
