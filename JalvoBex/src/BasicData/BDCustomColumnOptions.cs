/*
 * Describes one selectable option of a custom column, also keyed to an organization. A Create
 * helper builds a list of options from a DataSet. There are two orderings: the default comparison
 * by CustomColumnOptionSys, used by CompareTo and Compare, and the nested CompareByDisplayOrder
 * comparer, which sorts by DisplayOrder and breaks ties with the key. The IBasicData members
 * expose the key, OptionName and CurrentValue under the interface names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using JalvoBex.DataAccess;
using System.Collections;
using HelperLibrary;

namespace JalvoBex.BasicData
{
    public class BDCustomColumnOptions : IComparable, IComparable<BDCustomColumnOptions>, IComparer, IComparer<BDCustomColumnOptions>, IBasicData
    {
        private int customColumnOptionSys;
        public int CustomColumnOptionSys
        {
            set { customColumnOptionSys = value; }
            get { return customColumnOptionSys; }
        }
        private int customColumnSys;
        public int CustomColumnSys
        {
            set { customColumnSys = value; }
            get { return customColumnSys; }
        }
        private int organizationSys;
        public int OrganizationSys
        {
            set { organizationSys = value; }
            get { return organizationSys; }
        }
        private string optionName;
        public string OptionName
        {
            set { optionName = value; }
            get { return optionName; }
        }
        private string description;
        public string Description
        {
            set { description = value; }
            get { return description; }
        }
        private bool currentValue;
        public bool CurrentValue
        {
            set { currentValue = value; }
            get { return currentValue; }
        }

        private int displayOrder;
        public int DisplayOrder
        {
            set { displayOrder = value; }
            get { return displayOrder; }
        }
    
        public static ArrayList<BDCustomColumnOptions> Create(DataSet ds)
        {
            ArrayList<BDCustomColumnOptions> rv = new ArrayList<BDCustomColumnOptions>();
            // Input that is null or has no tables returns an empty list instead of null.
            if (ds == null || ds.Tables.Count == 0) { return rv; }
            rv.AddRange(DataAccessBase<BDCustomColumnOptions>.StaticListFromDataSet(ds));
            return rv;
        }
        public int CompareTo(object obj)
        {
            return this.Compare(this, obj);
        }
        public int CompareTo(BDCustomColumnOptions other)
        {
            return this.Compare(this, other);
        }
        public int Compare(object x, object y)
        {
            // Null and DBNull rank lowest and are equal to each other. Otherwise both arguments
            // must be BDCustomColumnOptions, or the casts below throw InvalidCastException.
            if (x == null || x is DBNull) { if (y == null || y is DBNull) return 0; else return -1; }
            else
            { if (y == null || y is DBNull) return 1; }
            return ((BDCustomColumnOptions)x).CustomColumnOptionSys.CompareTo(((BDCustomColumnOptions)y).CustomColumnOptionSys);
        }
        public int Compare(BDCustomColumnOptions x, BDCustomColumnOptions y)
        {
            return Compare((object)x, (object)y);
        }

        /// <summary>
        /// Pass an instance of this class to a sort to get display order. It holds no state, so one
        /// instance can be reused.
        /// </summary>
        public class CompareByDisplayOrder : IComparer<BDCustomColumnOptions>, IComparer
        {
            public int Compare(BDCustomColumnOptions x, BDCustomColumnOptions y)
            {
                return Compare((object)x, (object)y);
            }
            public int Compare(object x, object y)
            {
                if (x == null || x is DBNull) { if (y == null || y is DBNull) return 0; else return -1; }
                else
                { if (y == null || y is DBNull) return 1; }
                // Null handling matches the outer Compare. When DisplayOrder values are equal, the
                // key decides, so no two distinct keys compare as equal. For example, options with
                // (order 2, key 9) and (order 2, key 4) compare as 1, which places key 4 first.
                int rv = ((BDCustomColumnOptions)x).DisplayOrder.CompareTo(((BDCustomColumnOptions)y).DisplayOrder);
                // A nested class may read the outer class's private field directly. This field
                // holds the same value that CustomColumnOptionSys returns.
                if (rv == 0) rv = ((BDCustomColumnOptions)x).customColumnOptionSys.CompareTo(((BDCustomColumnOptions)y).customColumnOptionSys);
                return rv;
            }
        }


        void IBasicData.Initialize(System.Data.DataRow row)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        int IBasicData.Sys
        {
            get { return this.CustomColumnOptionSys; }
        }

        string IBasicData.Name
        {
            get { return this.OptionName; }
        }

        /// <summary>
        /// This explicit implementation forwards to the public CurrentValue property, so the
        /// interface and the class report the same stored flag.
        /// </summary>
        bool IBasicData.CurrentValue
        {
            get { return this.CurrentValue; }
        }
        public override string ToString()
        {
            // A null OptionName is shown as an empty string.
            return OptionName == null ? String.Empty : OptionName;
        }
   
    } 


}
