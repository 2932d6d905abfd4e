/*
 * Holds one text value linked to a contact and a custom column by their keys. A Create helper
 * turns a DataSet into a list of these objects. A single comparison, by the ContactColumnValueSys
 * key, backs CompareTo, both Compare overloads and any sort that uses them. The IBasicData view
 * maps Sys to that key and Name to the text value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using JalvoBex.DataAccess;
using System.Collections;
using HelperLibrary;

namespace JalvoBex.BasicData
{
    public class BDContactColumnValues : IComparable, IComparable<BDContactColumnValues>, IComparer, IComparer<BDContactColumnValues> ,IBasicData
    {
        private int contactColumnValueSys;
        public int ContactColumnValueSys
        {
            set { contactColumnValueSys = value; }
            get { return contactColumnValueSys; }
        }
        private int contactSys;
        public int ContactSys
        {
            set { contactSys = value; }
            get { return contactSys; }
        }
        private int customColumnSys;
        public int CustomColumnSys
        {
            set { customColumnSys = value; }
            get { return customColumnSys; }
        }
        private string columnValue;
        public string ColumnValue
        {
            set { columnValue = value; }
            get { return columnValue; }
        }
        private bool isStatusValue;
        public bool IsStatusValue
        {
            set { isStatusValue = value; }
            get { return isStatusValue; }
        }
        public static ArrayList<BDContactColumnValues> Create(DataSet ds)
        {
            ArrayList<BDContactColumnValues> rv = new ArrayList<BDContactColumnValues>();
            // A null DataSet, or one with no tables, gives an empty list rather than null.
            // Otherwise DataAccessBase converts the rows and they are appended.
            if (ds == null || ds.Tables.Count == 0) { return rv; }
            rv.AddRange(DataAccessBase<BDContactColumnValues>.StaticListFromDataSet(ds));
            return rv;
        }
        public int CompareTo(object obj)
        {
            return this.Compare(this, obj);
        }
        public int CompareTo(BDContactColumnValues other)
        {
            return this.Compare(this, other);
        }
        public int Compare(object x, object y)
        {
            // Null and DBNull sort before any object and are equal to each other. For example,
            // Compare(null, item) is -1 and Compare(item, DBNull.Value) is 1.
            if (x == null || x is DBNull) { if (y == null || y is DBNull) return 0; else return -1; }
            else
            { if (y == null || y is DBNull) return 1; }
            // Both arguments must be BDContactColumnValues at this point, or the cast throws
            // InvalidCastException. Keys 3 and 7 give a negative result, so the object with key 3
            // sorts first.
            return ((BDContactColumnValues)x).ContactColumnValueSys.CompareTo(((BDContactColumnValues)y).ContactColumnValueSys);
        }
        public int Compare(BDContactColumnValues x, BDContactColumnValues y)
        {
            return Compare((object)x, (object)y);
        }

        void IBasicData.Initialize(System.Data.DataRow row)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        int IBasicData.Sys
        {
            get { return this.ContactColumnValueSys; }
        }

        string IBasicData.Name
        {
            get { return this.ColumnValue; }
        }

        bool IBasicData.CurrentValue
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }
        public override string ToString()
        {
            // A null ColumnValue becomes an empty string, so display code never receives null.
            return ColumnValue == null ? String.Empty : ColumnValue;
        }
    }
}
