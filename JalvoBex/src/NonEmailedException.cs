using System;

namespace JalvoBex
{
    /// <summary>
    /// Marked serializable so it can cross a remoting boundary together with the protected
    /// serialization constructor.
    /// </summary>
    [Serializable]
    public class NonEmailedException : Exception
    {
        // Constructors
        public NonEmailedException()
        {
        }

        public NonEmailedException(string message)
            : base(message)
        {
        }

        public NonEmailedException(string message, Exception inner)
            : base(message, inner)
        {
        }

        // A constructor is needed for serialization when an
        // exception propagates from a remoting server to the client.
        protected NonEmailedException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
