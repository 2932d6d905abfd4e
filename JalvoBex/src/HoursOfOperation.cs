/*
 * Turns the rows of a DataSet's first table into HoursOfOperation objects, each holding an
 * organization key, a day key and a start and end time. Create reads each column by name, copies
 * only non-null values and sorts the result. The three comparison members all funnel into
 * Compare(object, object), which orders items by OrganizationOperationHourSys.
 */
using System;
using HelperLibrary;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace JalvoBex
{
    /// <summary>
    /// Serves as its own comparer: CompareTo and both Compare overloads give the same ordering, so
    /// instances can be sorted directly or passed where a comparer is wanted.
    /// </summary>
    public class HoursOfOperation : IComparable, IComparer, IComparer<HoursOfOperation>
    {
        #region Private Variables

        private Int32 organizationOperationHourSys;
        private Int32 organizationSys;
        private Int32 daySys;
        /// <summary>
        /// Left at DateTime.MinValue when Create finds no StartTime column or a null value; EndTime
        /// behaves the same way.
        /// </summary>
        private DateTime startTime;
        private DateTime endTime;
        #endregion //Private Variables

        #region Public Properties

        public Int32 OrganizationOperationHourSys
        {
            set { organizationOperationHourSys = value; }
            get { return organizationOperationHourSys; }
        }

        public Int32 OrganizationSys
        {
            set { organizationSys = value; }
            get { return organizationSys; }
        }

        public Int32 DaySys
        {
            set { daySys = value; }
            get { return daySys; }
        }

        public DateTime StartTime
        {
            set { startTime = value; }
            get { return startTime; }
        }

        public DateTime EndTime
        {
            set { endTime = value; }
            get { return endTime; }
        }

        public HoursOfOperation() 
        {
        }
        #endregion //Public Properties

        #region Public Methods

        /// <summary>
        /// Returns null when the DataSet is null or has no tables, and an empty list when the first
        /// table has no rows; any table after the first is ignored.
        /// </summary>
        public static ArrayList<HoursOfOperation> Create(DataSet ds)
        {
            if (ds == null || ds.Tables.Count == 0)
            {
                return null;
            }
            DataTable dt = ds.Tables[0];
            ArrayList<HoursOfOperation> items = new ArrayList<HoursOfOperation>(dt.Rows.Count);
            HoursOfOperation item;
            // Column positions are looked up once, before the loop; IndexOf returns -1 for an
            // absent column, so that property keeps its default (0 or DateTime.MinValue) on every
            // item.
            Int32 organizationOperationHourSysPos = dt.Columns.IndexOf("OrganizationOperationHourSys");
            Int32 organizationSysPos = dt.Columns.IndexOf("OrganizationSys");
            Int32 daySysPos = dt.Columns.IndexOf("DaySys");
            Int32 startTimePos = dt.Columns.IndexOf("StartTime");
            Int32 endTimePos = dt.Columns.IndexOf("EndTime");

            foreach (DataRow dr in dt.Rows)
            {
                item = new HoursOfOperation();
                // DBNull values are skipped, leaving the default; a value that Convert cannot turn
                // into the target type throws and ends the whole Create call.
                if (organizationOperationHourSysPos >= 0 && dr[organizationOperationHourSysPos] != null && !(dr[organizationOperationHourSysPos] is DBNull))
                {
                    item.OrganizationOperationHourSys = Convert.ToInt32(dr[organizationOperationHourSysPos]);
                }
                if (organizationSysPos >= 0 && dr[organizationSysPos] != null && !(dr[organizationSysPos] is DBNull))
                {
                    item.OrganizationSys = Convert.ToInt32(dr[organizationSysPos]);
                }
                if (daySysPos >= 0 && dr[daySysPos] != null && !(dr[daySysPos] is DBNull))
                {
                    item.DaySys = Convert.ToInt32(dr[daySysPos]);
                }
                if (startTimePos >= 0 && dr[startTimePos] != null && !(dr[startTimePos] is DBNull))
                {
                    item.StartTime = Convert.ToDateTime(dr[startTimePos]);
                }
                if (endTimePos >= 0 && dr[endTimePos] != null && !(dr[endTimePos] is DBNull))
                {
                    item.EndTime = Convert.ToDateTime(dr[endTimePos]);
                }
                items.Add(item);
            }
            // Sorted before return; CompareTo below orders items by ascending
            // OrganizationOperationHourSys.
            items.Sort();
            return items;
        }

        public int CompareTo(object obj)
        {
            return Compare(this, obj);
        }

        public int Compare(HoursOfOperation x, HoursOfOperation y)
        {
            return Compare((object)x, (object)y);
        }

        /// <summary>
        /// Null and DBNull rank below any item and equal to each other, e.g. Compare(null, item) is
        /// -1 and Compare(item, DBNull.Value) is 1; otherwise both arguments are cast to
        /// HoursOfOperation, so any other type throws InvalidCastException.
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

            // Only OrganizationOperationHourSys is compared, so two entries with the same key rank
            // equal whatever their day or times; Int32.CompareTo avoids the overflow a subtraction
            // could hit.
            return ((HoursOfOperation)x).OrganizationOperationHourSys.CompareTo(((HoursOfOperation)y).OrganizationOperationHourSys);
        }

        #endregion //Public Methods
    }
}
