/*
 * Flags for call states, one bit each; with the Flags attribute a combined value such as Connected
 * | OnHold prints as a comma-separated name list that Enum.Parse reads back.
 */
using System;

namespace GlobalTAPICommon.Enums
{
	/// <summary>
	/// Summary description for CallStates.
	/// </summary>
    [Serializable]
    [Flags()]
	public enum CallState
  {
    None = 0,
    Idle = 1,
    Offering = 1 << 1,
    Accepted = 1 << 2,
    Dialtone = 1 << 3,
    Dialing = 1 << 4,
    Ringback = 1 << 5,
    Busy = 1 << 6,
    SpecialInfo = 1 << 7,
    Connected = 1 << 8,
    Proceeding = 1 << 9,
    OnHold = 1 << 10,
    Conferenced = 1 << 11,
    OnHoldPendingConference = 1 << 12,
    OnHoldPendingTransfer = 1 << 13,
    Disconnected = 1 << 14,
    Unknown = 1 << 15
	}
}
