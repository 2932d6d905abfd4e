using System;
using System.Collections.Generic;
using System.Collections;

namespace JalvoBex.BasicData
{
    /// <summary>
    /// BdCalendarEvents Object
    /// </summary>
    public class BDCalendarEvents : IComparable, IComparable<BDCalendarEvents>, IComparer, IComparer<BDCalendarEvents>
    {
        /// <summary>
        /// Gets or sets the CalendarEventSys
        /// </summary>
        public string CalendarEventSys { get; set; }
        /// <summary>
        /// Gets or Sets the VisitorGroup
        /// </summary>
        public string VisitorGroupSys { get; set; }
        /// <summary>
        /// Gets or sets the OrganizationSys
        /// </summary>
        public int OrganizationSys { get; set; }
        /// <summary>
        /// Gets or sets the EntryID
        /// </summary>
        public string EntryID { get; set; }
        /// <summary>
        /// Gets or sets the GlobalApppointmentID
        /// </summary>
        public string GlobalAppointmentID { get; set; }
        /// <summary>
        /// Gets or sets the CalendarID
        /// </summary>
        public string CalendarID { get; set; }
        /// <summary>
        /// Gets or Sets the CalendarName
        /// </summary>
        public string CalendarName { get; set; }
        /// <summary>
        /// Gets or sets the Subject
        /// </summary>
        public string Subject { get; set; }
        /// <summary>
        /// Gets or sets the location
        /// </summary>
        public string Location { get; set; }
        /// <summary>
        /// Gets or sets the RequiredAttendees
        /// </summary>
        public string RequiredAttendees { get; set; }
        /// <summary>
        /// Gets or sets the OptionalAttendees
        /// </summary>
        public string OptionalAttendees { get; set; }
        /// <summary>
        /// Gets or sets the Resources
        /// </summary>
        public string Resources { get; set; }
        /// <summary>
        /// gets or sets the AllDayEvent
        /// </summary>
        public bool? AllDayEvent { get; set; }
        /// <summary>
        /// Gets or sets the IsRecurring
        /// </summary>
        public bool? IsRecurring { get; set; }
        /// <summary>
        /// Gets or sets the RecurrenceState
        /// </summary>
        public int? RecurrenceState { get; set; }
        /// <summary>
        /// Get or sets the RecurrenceType
        /// </summary>
        public int? RecurrenceType { get; set; }
        /// <summary>
        /// Gets or Sets the NoOfRecurrences
        /// </summary>
        public int? NoOfRecurrences { get; set; }
        /// <summary>
        /// Gets or sets the StartUTC
        /// </summary>
        public DateTime? StartUTC { get; set; }
        /// <summary>
        /// Gets or Sets the EndUTC
        /// </summary>
        public DateTime? EndUTC { get; set; }
        /// <summary>
        /// Gets or sets the duration of the Event in Minutes
        /// </summary>
        public long? Duration { get; set; }
        /// <summary>
        /// Gets or sets whether the Event is flagged as deleted
        /// </summary>
        public bool CurrentValue { get; set; }
        /// <summary>
        /// Gets or sets when the Event was Created
        /// </summary>
        public DateTime? DateCreated { get; set; }
        /// <summary>
        /// Gets or sets which Organization Staff User Created the Event
        /// </summary>
        public int? CreatedByUserSys { get; set; }
        /// <summary>
        /// Gets or sets when the Event was Updated
        /// </summary>
        public DateTime? DateUpdated { get; set; }
        /// <summary>
        /// Gets or sets which Organization Staff Updated the Event
        /// </summary>
        public int? UpdatedByUserSys { get; set; }
        /// <summary>
        /// Gets or sets when the Event was deleted
        /// </summary>
        public DateTime? DateDeleted { get; set; }
        /// <summary>
        /// Gets or sets which Organization Staff deleted the event
        /// </summary>
        public int? DeletedByUserSys { get; set; }

        /// <summary>
        /// BDCalendarEvents Constructor
        /// </summary>
        public BDCalendarEvents()
        { }
        /// <summary>
        /// Compares an object
        /// </summary>
        /// <param name="obj">Object to Copare</param>
        /// <returns>0 if x=y 1 if x>y -1 if x&lt;y</returns>
        public int CompareTo(object obj)
        {
            // Ordering is by CalendarEventSys as a string, so "10" comes before "9".
            return this.Compare(this, obj);
        }
        /// <summary>
        /// Compares two BDCalendarEvent Objects
        /// </summary>
        /// <param name="other">BDCalendarEvents Object to Compare this instance to</param>
        /// <returns>0 if x=y 1 if x>y -1 if x&lt;y</returns>
        public int CompareTo(BDCalendarEvents other)
        {
            return Compare(this, other);
        }
        /// <summary>
        /// Compares two objects
        /// </summary>
        /// <param name="x">Object 1 to Compare</param>
        /// <param name="y">Object 2 to Compare</param>
        /// <returns>0 if x=y 1 if x>y -1 if x&lt;y</returns>
        public int Compare(object x, object y)
        {
            if (x == null || x is DBNull)
            {
                if (y == null || y is DBNull)
                {
                    return 0;
                }
                return -1;
            }
            else
            {
                if (y == null || y is DBNull)
                {
                    return 1;
                }
                // A null CalendarEventSys on x throws NullReferenceException. A null one on y
                // sorts first.
                return ((BDCalendarEvents)x).CalendarEventSys.CompareTo(((BDCalendarEvents)y).CalendarEventSys);
            }
        }
        /// <summary>
        /// Compares two BDCalendarEvents Objects
        /// </summary>
        /// <param name="x">BDCalendarEvents 1 to Compare this instance to</param>
        /// <param name="y">BDCalendarEvents 2 to Compare this instance to</param>
        /// <returns>0 if x=y 1 if x>y -1 if x&lt;y</returns>
        public int Compare(BDCalendarEvents x, BDCalendarEvents y)
        {
            return Compare((object)x, (object)y);
        }
        public override string ToString()
        {
            // Returns the type name, because no field is used.
            return base.ToString();
        }
    }
}
