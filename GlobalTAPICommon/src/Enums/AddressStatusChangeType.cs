/*
 * Kinds of address status change, each on its own bit.
 */
using System;

namespace GlobalTAPICommon.Enums
{
 [Serializable]
	public enum AddressStatusChangeType
	{
		NoChange = 0,
		StatusChanged = 1 << 0,
		RemotePartyChanged = 1 << 1,
		CallState = 1 << 2
		
	}
}
