// Stand-in for the JulMar.Atapi telephony wrapper and the phone system behind it: its enums and
// exception. CallState, CallOrigins and CallReasons carry the telephony API's bit values (the
// values GlobalTAPICommon's enums of the same names use); Privilege keeps the API's own numbers.
using System;

namespace JulMar.Atapi
{
	[Flags]
	public enum CallState
	{
		Idle = 1,
		Offering = 1 << 1,
		Accepted = 1 << 2,
		Dialtone = 1 << 3,
		Dialing = 1 << 4,
		Connected = 1 << 8,
		Proceeding = 1 << 9,
		OnHold = 1 << 10,
		Conferenced = 1 << 11,
		OnHoldPendingConference = 1 << 12,
		OnHoldPendingTransfer = 1 << 13,
		Disconnected = 1 << 14,
		Unknown = 1 << 15
	}

	[Flags]
	public enum CallOrigins
	{
		Outbound = 1,
		Internal = 1 << 1,
		External = 1 << 2
	}

	[Flags]
	public enum CallReasons
	{
		Direct = 1,
		Transfer = 1 << 8
	}

	public enum Privilege
	{
		None = 1,
		Monitor = 2,
		Owner = 4
	}

	[Flags]
	public enum MediaModes
	{
		InteractiveVoice = 1,
		DataModem = 1 << 1
	}

	public class TapiException : Exception
	{
		internal const int InvalidCallState = 1, NotOwner = 2, LineClosed = 3, InvalidMediaMode = 4, InvalidPrivilege = 5;

		public int Error { get; private set; }

		public TapiException(string message, int error) : this(message, error, null)
		{
		}

		public TapiException(string message, int error, Exception inner) : base(message, inner)
		{
			Error = error;
		}
	}
}
