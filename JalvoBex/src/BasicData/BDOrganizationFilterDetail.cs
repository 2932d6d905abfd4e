using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace JalvoBex.BasicData
{
    /// <summary>
    /// This class encapsulates the information for an Organization Filter Detail object.
    /// </summary>
    public class BDOrganizationFilterDetail : IComparable, IComparable<BDOrganizationFilterDetail>, IComparer, IComparer<BDOrganizationFilterDetail>, IBasicData, ICloneable
    {
        /// <summary>
        /// Each instance is one row of an organization filter, linked to its parent through
        /// OrganizationFilterSys. Sorting and comparison use only OrganizationFilterDetailSys, so
        /// two details with the same key compare equal whatever their other fields hold.
        /// </summary>
        private int organizationFilterDetailSys;
        private int organizationFilterSys;
        private int filterDataTypeSys;
        private int dataSys;
        private int customColumnSys;

        /// <summary>
        /// Gets or sets the integer value of the organization filter detail of members of this class.
        /// </summary>
        public int OrganizationFilterDetailSys
        {
            get { return this.organizationFilterDetailSys; }
            set { this.organizationFilterDetailSys = value; }
        }
        /// <summary>
        /// Gets or sets the integer value of the organization filter of members of this class.
        /// </summary>
        public int OrganizationFilterSys
        {
            get { return this.organizationFilterSys; }
            set { this.organizationFilterSys = value; }
        }
        /// <summary>
        /// Gets or sets the integer value of the filter data type of members of this class.
        /// </summary>
        public int FilterDataTypeSys
        {
            get { return this.filterDataTypeSys; }
            set { this.filterDataTypeSys = value; }
        }
        /// <summary>
        /// Typed view over the same stored number. A value that FilterDataTypes does not define
        /// reads back as UNKNOWN, while FilterDataTypeSys keeps the raw number; assigning through
        /// this property stores the enum's number.
        /// </summary>
        public FilterDataTypes FilterDataTypes
        {
            get { return Enum.IsDefined(typeof(FilterDataTypes), this.filterDataTypeSys) ? (FilterDataTypes)this.filterDataTypeSys : FilterDataTypes.UNKNOWN; }
            set { this.filterDataTypeSys = (int)value; }
        }
        public int DataSys
        {
            get { return this.dataSys; }
            set { this.dataSys = value; }
        }
        /// <summary>
        /// Gets or sets the integer value of the custom column of members of this class.
        /// </summary>
        public int CustomColumnSys
        {
            get { return this.customColumnSys; }
            set { this.customColumnSys = value; }
        }

        /// <summary>
        /// Constructs an instance of this type.
        /// </summary>
        public BDOrganizationFilterDetail()
        {
        }

        /// <summary>
        /// Constructs an instance of this type.
        /// </summary>
        /// <param name="organizationFilterDetailSys"></param>
        /// <param name="organizationFilterSys"></param>
        /// <param name="filterDataTypeSys"></param>
        /// <param name="dataSys"></param>
        /// <param name="customColumnSys"></param>
        public BDOrganizationFilterDetail(int organizationFilterDetailSys, int organizationFilterSys, int filterDataTypeSys, int dataSys, int customColumnSys)
        {
            this.organizationFilterDetailSys = organizationFilterDetailSys;
            this.organizationFilterSys = organizationFilterSys;
            this.filterDataTypeSys = filterDataTypeSys;
            this.dataSys = dataSys;
            this.customColumnSys = customColumnSys;
        }

        /// <summary>
        /// Performs a comparison of this instance with a specified object and returns an integer which reflects the sort order of this instance relative to the other object.
        /// </summary>
        /// <param name="obj">An object to compare with this instance.</param>
        /// <returns>An integer which reflects the sort order of this instance relative the specified object.</returns>
        public int CompareTo(object obj)
        {
            // This instance is passed as x, so a null or DBNull argument makes the result 1.
            return this.Compare(this, obj);
        }

        /// <summary>
        /// Performs a comparison of this instance with a specified object and returns an integer which reflects the sort order of this instance relative to the other object.
        /// </summary>
        /// <param name="other">An object to compare with this instance.</param>
        /// <returns>An integer which reflects the sort order of this instance relative the specified object.</returns>
        public int CompareTo(BDOrganizationFilterDetail other)
        {
            return this.Compare(this, other);
        }

        /// <summary>
        /// Called for comparison of objects. Both objects must be of same type.
        /// </summary>
        /// <param name="x">An object of type BDOrganizationFilterDetail</param>
        /// <param name="y">An object of type BDOrganizationFilterDetail</param>
        /// <returns>Returns an int that is less than 0 if x is less than y, greater than 0 if x is greater than y, and 0 if x equalss y.</returns>
        public int Compare(object x, object y)
        {
            // Null and DBNull count as equal to each other and sort before every instance. Any
            // other argument is cast to this type, so an object of a different type throws
            // InvalidCastException.
            if (x is DBNull || x == null)
            {
                return (y is DBNull || y == null) ? 0 : -1;
            }
            if (y is DBNull || y == null)
            {
                return 1;
            }
            // Int32.CompareTo gives -1, 0 or 1, so the result cannot overflow; for example keys 3
            // and 12 give -1.
            return ((BDOrganizationFilterDetail)x).OrganizationFilterDetailSys.CompareTo(((BDOrganizationFilterDetail)y).OrganizationFilterDetailSys);
        }

        /// <summary>
        /// Performs a comparison of this instance with a specified object and returns an integer which reflects the sort order of this instance relative to the other object.
        /// </summary>
        /// <param name="x">The object to compare x instance.</param>
        /// <param name="y">The object to compare x instance.</param>
        /// <returns>An integer which reflects the sort order of x instance relative the specified object.</returns>
        public int Compare(BDOrganizationFilterDetail x, BDOrganizationFilterDetail y)
        {
            // The typed overload forwards to the object version so both apply the same null rules.
            return this.Compare((object)x, (object)y);
        }

        void IBasicData.Initialize(DataRow row)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        int IBasicData.Sys
        {
            // Sys exposes the detail key, the same value used for ordering.
            get { return this.OrganizationFilterDetailSys; }
        }

        string IBasicData.Name
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        bool IBasicData.CurrentValue
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }


        #region ICloneable Members

        public object Clone()
        {
            // Field-by-field copy of all five values; a field added to the class stays at its
            // default in clones unless it is listed here.
            return new BDOrganizationFilterDetail()
            {
                customColumnSys = this.customColumnSys,
                dataSys = this.dataSys,
                filterDataTypeSys = this.filterDataTypeSys,
                organizationFilterDetailSys = this.organizationFilterDetailSys,
                organizationFilterSys = this.organizationFilterSys
            };
        }

        #endregion
    }
}
