using System;

namespace JalvoBex
{
    /// <summary>
    /// Marked serializable so it can cross a remoting boundary together with the protected
    /// serialization constructor.
    /// </summary>
    [Serializable]
    public class SettingException : Exception
    {
        // Constructors
        public SettingException()
        {
        }

        public SettingException(string message)
            : base(message)
        {
        }

        public SettingException(string message, Exception inner)
            : base(message, inner)
        {
        }

        // A constructor is needed for serialization when an
        // exception propagates from a remoting server to the client.
        protected SettingException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
