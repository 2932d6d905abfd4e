/*
 * Holds one mutable DateTime; without a constructor argument the value stays at new DateTime(),
 * which equals DateTime.MinValue.
 */
using System;

namespace JalvoBex
{
    public class EBTime
    {
        private DateTime dt = new DateTime();

        public DateTime Time
        {
            get
            {
                return dt;
            }
            set
            {
                dt = value;
            }
        }

        public EBTime()
        {
        }

        public EBTime(DateTime dt)
        {
            Time = dt;
        }

        
    }
}
