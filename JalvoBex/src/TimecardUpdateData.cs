/*
 * Holds one timecard detail identifier with its paid hours, both freely settable and never
 * validated.
 */
namespace JalvoBex
{
    public class TimecardUpdateData
    {
        private int timecardDetailSys;
        /// <summary>
        /// A float, so fractional hours are allowed at single precision.
        /// </summary>
        private float paidHours;

        public int TimecardDetailSys
        {
            get { return timecardDetailSys; }
            set { timecardDetailSys = value; }
        }

        public float PaidHours
        {
            get { return paidHours; }
            set { paidHours = value; }
        }
    }
    
}
