/*
 * Reports a pair of byte counts, sent and received, to event handlers. The parameterless
 * constructor chains to the two-argument one with both counts at zero. Both setters are public, so
 * handlers can change the counts.
 */
using System;

namespace JalvoBex
{
    public class TrafficEventArgs : EventArgs
    {
        private long bytesSent;
        private long bytesReceived;

        public long BytesReceived
        {
            get
            {
                return bytesReceived;
            }
            set
            {
                bytesReceived = value;
            }
        }

        public long BytesSent
        {
            get
            {
                return bytesSent;
            }
            set
            {
                bytesSent = value;
            }
        }

        public TrafficEventArgs(long bytesSent, long bytesReceived)
        {
            this.BytesSent = bytesSent;
            this.BytesReceived = bytesReceived;
        }

        public TrafficEventArgs()
            : this(0, 0)
        {            
        }
    }
}
