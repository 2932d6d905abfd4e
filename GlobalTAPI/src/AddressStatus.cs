/*
 * Holds one address's mutable state (an active flag, a caller flag, the remote party name and a
 * TapiCall), set together by the constructor and changed through plain properties.
 */
using JulMar.Atapi;

namespace GlobalTAPI
{
	class AddressStatus
	{
		bool isActive = false;
		public bool IsActive { get { return isActive; } set { isActive = value; } }

		bool isCaller = false;
		public bool IsCaller { get { return isCaller; } set { isCaller = value; } }

		string remotePartyName;
		public string RemotePartyName { get { return remotePartyName; } set { remotePartyName = value; } }

		TapiCall call;
		public TapiCall Call { get { return call; } set { call = value; } }

		/// <summary>
		/// Arguments are stored without checks, so a null name or call is kept as is.
		/// </summary>
		public AddressStatus(bool isActive, bool isCaller, string remotePartyName, TapiCall call)
		{
			IsActive = isActive;
			IsCaller = isCaller;
			RemotePartyName = remotePartyName;
			Call = call;
		}
	}
}
