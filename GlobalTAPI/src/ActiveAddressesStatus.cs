/*
 * Tracks call state per address string, creating AddressStatus entries on request and answering
 * presence, activity and count lookups.
 */
using JulMar.Atapi;
using System.Collections.Generic;

namespace GlobalTAPI
{
	class ActiveAddressesStatus
	{
		public Dictionary<string, AddressStatus> AddressesStatus = new Dictionary<string, AddressStatus>();

		/// <summary>
		/// Returns 1 after adding an inactive entry with no call, or 0 and leaves an existing entry
		/// untouched.
		/// </summary>
		public int AddAddress(string address)
		{
			if (AddressesStatus.ContainsKey(address))
				return 0;

			AddressesStatus.Add(address, new AddressStatus(false, false, "", null));
			return 1;
		}

		public int AddAddress(string address, bool status, bool iscaller, TapiCall call, string remotePartyName)
		{
			if (AddressesStatus.ContainsKey(address))
				return 0;

			AddressesStatus.Add(address, new AddressStatus(status, iscaller, remotePartyName, call));
			return 1;
		}

		/// <summary>
		/// Unknown addresses read as inactive rather than throwing.
		/// </summary>
		public bool GetAddressStatus(string address) => AddressesStatus.ContainsKey(address) && AddressesStatus[address].IsActive;
		public bool ContainsAddress(string address) => AddressesStatus.ContainsKey(address);
		public int GetAddressCount() => AddressesStatus.Count;
	}
}
