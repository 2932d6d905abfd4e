/*
 * Flags for why a call reached an address, one bit each from Direct (1) to RouteRequest (1 << 15),
 * so several reasons combine into one value.
 */
using System;

namespace GlobalTAPICommon.Enums
{
	/// <summary>
	/// Summary description for CallReasons.
	/// </summary>
	[Serializable]
	[Flags()]
	public enum CallReasons
	{
		None = 0,
		Direct = 1,
		BusyForward = 1 << 1,
		NoAnswerForward = 1 << 2,
		UnconditionalForward = 1 << 3,
		Pickup = 1 << 4,
		Unpark = 1 << 5,
		Redirect = 1 << 6,
		CallCompletion = 1 << 7,
		Transfer = 1 << 8,
		Reminder = 1 << 9,
		Unknown = 1 << 10,
		Unavailable = 1 << 11,
		Intrude = 1 << 12,
		Parked = 1 << 13,
		CampedOn= 1 << 14,
		RouteRequest =1 << 15

  }
}
