/*
 * Holds a call's caller and called identifiers with its JulMar.Atapi call state.
 */
using JulMar.Atapi;

namespace GlobalTAPI
{
    public struct CallStateInfo
    {
        public string CallerId;
        public string CalledId;
        public CallState CallState;
    }
}
