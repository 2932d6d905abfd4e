/*
 * Flags for where a call comes from, combinable bitwise; None is zero and the value 8 has no name.
 */
using System;

namespace GlobalTAPICommon.Enums
{
	/// <summary>
	/// Summary description for CallOrigins.
	/// </summary>
    [Serializable]
    [Flags()]
	public enum CallOrigins
	{
		None = 0,
        Outbound = 1,
        Internal = 1 << 1,
        External = 1 << 2,
        Unknown = 1 << 4,
        Unavailable = 1 << 5,
        Conference = 1 << 6,
        Inbound = 1 << 7,
	}
}
