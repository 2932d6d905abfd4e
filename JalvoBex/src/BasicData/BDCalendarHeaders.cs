using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace JalvoBex.BasicData
{
    /// <summary>
    /// BdCalendarHeaders - Calendar object containing information on the calenar it's self
    /// </summary>
    public class BDCalendarHeaders : IComparable, IComparable<BDCalendarHeaders>, IComparer, IComparer<BDCalendarHeaders>, IBasicData
    {
        int calendarHeaderSys;
        int organizationSys;
        int createdByUserSys;
        int updatedByUserSys;
        int globalCalendar;
        /// <summary>
        /// Kept as an int. IBasicData.CurrentValue treats any positive value as current, so 0 or a
        /// negative value makes Merge drop the header.
        /// </summary>
        int currentValue;
        string calendarName;
        DateTime dateCreated;
        DateTime dateUpdated;

        /// <summary>
        /// Gets or Sets the CalendarHeaderSys
        /// </summary>
        public int CalendarHeaderSys
        {
            get
            {
                return calendarHeaderSys;
            }
            set
            {
                calendarHeaderSys = value;
            }
        }
        /// <summary>
        /// Gets or Sets the OrganiZationSys
        /// </summary>
        public int OrganizationSys
        {
            get
            {
                return organizationSys;
            }
            set
            {
                organizationSys = value;
            }
        }
        /// <summary>
        /// Gets or Sets the CreatedByUserSys
        /// </summary>
        public int CreatedByUserSys
        {
            get
            {
                return createdByUserSys;
            }
            set
            {
                createdByUserSys = value;
            }
        }
        /// <summary>
        /// Gets or Sets the UpdatedByUserSys
        /// </summary>
        public int UpdatedByUserSys
        {
            get
            {
                return updatedByUserSys;
            }
            set
            {
               updatedByUserSys = value;
            }
        }
        /// <summary>
        /// Gets or Sets the GlobalCalendar Bit Value
        /// </summary>
        public int GlobalCalendar
        {
            get
            {
                return globalCalendar;
            }
            set
            {
                globalCalendar = value;
            }
        }
        /// <summary>
        /// Currently Returns if the GlobalCalendar flag is set
        /// </summary>
        public bool IsGlobalCalendar
        {
            get
            {
                // Any positive value counts as global, but the setter only writes 1 or 0.
                return (globalCalendar > 0);
            }

            set
            {
                globalCalendar = (value) ? 1 : 0;
            }
        }
        /// <summary>
        /// Gets or Sets the CurrentValue
        /// </summary>
        public int CurrentValue
        {
            get
            {
                return currentValue;
            }
            set
            {
                currentValue = value;
            }
        }
        /// <summary>
        /// Gets or Sets the CalendarName
        /// </summary>
        public string CalendarName
        {
            get
            {
                return calendarName;
            }
            set
            {
                calendarName = value;
            }
        }
        /// <summary>
        /// Gets or Sets the DateCreated
        /// </summary>
        public DateTime DateCreated
        {
            get
            {
                return dateCreated;
            }
            set
            {
                dateCreated = value;
            }
        }
        /// <summary>
        /// Gets or Sets the DateUpdated
        /// </summary>
        public DateTime DateUpdated
        {
            get
            {
                return dateUpdated;
            }

            set
            {
                dateUpdated = value;
            }
        }
        /// <summary>
        /// Gets a √ if the GlobalCalendar Bit is set
        /// </summary>
        public string Global
        {
            get
            {
                if (!IsGlobalCalendar)
                {
                    return string.Empty;
                }
                // The trailing space is part of the value shown.
                return "√ ";
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public BDCalendarHeaders()
        { }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="calendarHeaderSys">Calendar Header Sys</param>
        public BDCalendarHeaders(int calendarHeaderSys)
        {
            this.CalendarHeaderSys = calendarHeaderSys;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="calendarHeaderSys">Calendar Header Sys</param>
        /// <param name="calendarName">Calendar Name</param>
        /// <param name="globalCalendar">Global Calendar Bit</param>
        public BDCalendarHeaders(int calendarHeaderSys, string calendarName, bool globalCalendar)
        {
            this.CalendarHeaderSys = calendarHeaderSys;
            this.CalendarName = calendarName;
            this.IsGlobalCalendar = globalCalendar;
        }

        /// <summary>
        /// Compares two objects
        /// </summary>
        /// <param name="obj">Object to Copare</param>
        /// <returns>0 if x=y 1 if x>y -1 if x&lt;y</returns>
        public int CompareTo(object obj)
        {
            return this.Compare(this, obj);
        }
        /// <summary>
        /// Compares two objects
        /// </summary>
        /// <param name="other">Object to Copare</param>
        /// <returns>0 if x=y 1 if x>y -1 if x&lt;y</returns>
        public int CompareTo(BDCalendarHeaders other)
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
                // Headers compare by sys, so CompareTo order differs from the name order that
                // DataAccessBase uses after a merge.
                return ((BDCalendarHeaders)x).CalendarHeaderSys.CompareTo(((BDCalendarHeaders)y).CalendarHeaderSys);
            }
        }
        public int Compare(BDCalendarHeaders x, BDCalendarHeaders y)
        {
            return Compare((object)x, (object)y);
        }
        #region IBasicData Members

        void IBasicData.Initialize(DataRow row)
        {
            // Calling this through IBasicData always throws.
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// These members are explicit implementations, so they are visible only through an
        /// IBasicData reference. The public CurrentValue here is the int.
        /// </summary>
        int IBasicData.Sys
        {
            get { return CalendarHeaderSys; }
        }

        string IBasicData.Name
        {
            get { return CalendarName; }
        }

        bool IBasicData.CurrentValue
        {
            get { return CurrentValue > 0; }
        }
        #endregion

        public override string ToString()
        {
            return this.CalendarName == null ? "" : this.CalendarName;
        }
    }
}
