/*
 * Builds a list of day records from the first table of a DataSet and orders them by their numeric
 * DaySys value. Create reads each row by column name and leaves a property at its default when the
 * column is missing or the cell is null or DBNull. It then sorts the list before returning it.
 * CompareTo and the typed Compare both delegate to the object overload. That overload ranks null
 * and DBNull ahead of any day and otherwise compares DaySys.
 */
using System;
using System.Collections.Generic;
using System.Data;
using HelperLibrary;

using System.Collections;
using JalvoBex.DataAccess;

namespace JalvoBex
{
    public class Days : IComparable, IComparer, IComparer<Days>
    {
        private int daySys;
        private string dayLongName;
        private string dayShortName;

        public int DaySys
        {
            get
            {
                return daySys;
            }
            set
            {
                daySys = value;
            }
        }
        public string DayLongName
        {
            get
            {
                return dayLongName;
            }
            set
            {
                dayLongName = value;
            }
        }        
        public string DayShortName
        {
            get
            {
                return dayShortName;
            }
            set
            {
                dayShortName = value;
            }
        }

        public Days()
        {
        }

        /// <summary>
        /// Returns null, not an empty list, when the DataSet is null or has no tables; a first
        /// table with no rows yields an empty list.
        /// </summary>
        public static HelperLibrary.ArrayList<Days> Create(DataSet ds)
        {
            if (ds == null || ds.Tables.Count == 0)
            {
                return null;
            }
            DataTable dt = ds.Tables[0];
            HelperLibrary.ArrayList<Days> rList = new HelperLibrary.ArrayList<Days>(dt.Rows.Count);

            Days day;

            // Column positions are looked up once per table; IndexOf gives -1 for an absent
            // column, which the per-row checks below skip.
            int daySysIndex = dt.Columns.IndexOf("DaySys");
            int dayLongNameIndex = dt.Columns.IndexOf("DayLongName");
            int dayShortNameIndex = dt.Columns.IndexOf("DayShortName");
          
            foreach (DataRow dr in dt.Rows)
            {
                day = new Days();

                if (daySysIndex != -1 && dr[daySysIndex] != null && dr[daySysIndex] != DBNull.Value)
                {
                    day.DaySys = Convert.ToInt32(dr[daySysIndex]);
                }
                if (dayLongNameIndex != -1 && dr[dayLongNameIndex] != null && dr[dayLongNameIndex] != DBNull.Value)
                {
                    day.DayLongName = Convert.ToString(dr[dayLongNameIndex]);
                }
                if (dayShortNameIndex != -1 && dr[dayShortNameIndex] != null && dr[dayShortNameIndex] != DBNull.Value)
                {
                    day.DayShortName = Convert.ToString(dr[dayShortNameIndex]);
                }

                rList.Add(day);
            }
            rList.Sort();
            return rList;
        }

        #region IComparable, IComparer Members

        public int CompareTo(object obj)
        {
            return this.Compare(this, obj);
        }

        public int Compare(Days x, Days y)
        {
            return this.Compare((object)x, (object)y);
        }

        /// <summary>
        /// Null and DBNull tie with each other and come first: (null, day) gives -1 and (day,
        /// DBNull) gives 1; any other non-Days argument makes the cast throw InvalidCastException.
        /// </summary>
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
            if (y == null || y is DBNull)
            {
                return 1;
            }

            return ((Days)x).DaySys.CompareTo(((Days)y).DaySys);
        }

        #endregion
    }
}
