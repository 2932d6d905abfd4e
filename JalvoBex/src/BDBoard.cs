using System;

namespace JalvoBex
{
    /// <summary>
    /// Board-wide values shared by the data-access classes.
    /// </summary>
    public static class BDBoard
    {
        /// <summary>
        /// The server's clock minus the client's: added to a client time it gives the server time.
        /// DABoard sets it when a user logs in.
        /// </summary>
        public static TimeSpan ServerMinusClient { get; set; }
    }
}
