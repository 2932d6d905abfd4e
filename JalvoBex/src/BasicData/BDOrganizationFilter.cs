using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace JalvoBex.BasicData
{
    /// <summary>
    /// This class encapsulates the information for an Organization Filter object.
    /// </summary>
    public class BDOrganizationFilter : IComparable, IComparable<BDOrganizationFilter>, IComparer, IComparer<BDOrganizationFilter>, IBasicData, ICloneable
    {
        /// <summary>
        /// One saved filter belonging to OrganizationSys. Sort position depends only on
        /// OrganizationFilterSys, not on the name, description or flags.
        /// </summary>
        private int organizationFilterSys;
        private int organizationSys;
        private string organizationFilterName;
        private string description;
        private bool currentValue;
        private bool allStatuses;
        private bool allLocations;
        private bool allGroups;
        private bool allCustomColumns;
        private bool allResources;
        private bool allResourceTypes;
        private bool allCustomers;
        private bool allNoteOptions;
        /// <summary>
        /// DateUpdated is a non-nullable DateTime, so a filter that never had it set holds
        /// DateTime.MinValue.
        /// </summary>
        private DateTime dateUpdated;

        /// <summary>
        /// Gets or sets the integer value of the organization filter of members of this class.
        /// </summary>
        public int OrganizationFilterSys
        {
            get { return this.organizationFilterSys; }
            set { this.organizationFilterSys = value; }
        }
        /// <summary>
        /// Gets or sets the integer value of the organization text of members of this class.
        /// </summary>
        public int OrganizationSys
        {
            get { return this.organizationSys; }
            set { this.organizationSys = value; }
        }
        /// <summary>
        /// Gets or sets the string value of the name text of members of this class.
        /// </summary>
        public string OrganizationFilterName
        {
            get { return this.organizationFilterName; }
            set { this.organizationFilterName = value; }
        }
        /// <summary>
        /// Gets or sets the string value of the description text of members of this class.
        /// </summary>
        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }
        /// <summary>
        /// Gets or sets the boolean value of the current status text of members of this class.
        /// </summary>
        public bool CurrentValue
        {
            get { return this.currentValue; }
            set { this.currentValue = value; }
        }
        /// <summary>
        /// The All* flags are independent booleans that default to false; nothing in this class
        /// keeps them consistent with the filter's detail rows.
        /// </summary>
        public bool AllStatuses
        {
            get { return this.allStatuses; }
            set { this.allStatuses = value; }
        }
        public bool AllLocations
        {
            get { return this.allLocations; }
            set { this.allLocations = value; }
        }
        public bool AllGroups
        {
            get { return this.allGroups; }
            set { this.allGroups = value; }
        }
        public bool AllCustomColumns
        {
            get { return this.allCustomColumns; }
            set { this.allCustomColumns = value; }
        }
        public bool AllResources
        {
            get { return this.allResources; }
            set { this.allResources = value; }
        }
        public bool AllResourceTypes
        {
            get { return this.allResourceTypes; }
            set { this.allResourceTypes = value; }
        }
        /// <summary>
        /// Gets or sets the boolean value of the all customers flag of members of this class.
        /// </summary>
        public bool AllCustomers
        {
            get { return this.allCustomers; }
            set { this.allCustomers = value; }
        }
        public bool AllNoteOptions
        {
            get { return this.allNoteOptions; }
            set { this.allNoteOptions = value; }
        }
        /// <summary>
        /// Gets or sets the DateTime value of the date updated text of members of this class.
        /// </summary>
        public DateTime DateUpdated
        {
            get { return this.dateUpdated; }
            set { this.dateUpdated = value; }
        }

        /// <summary>
        /// Constructs an instance of this type.
        /// </summary>
        public BDOrganizationFilter()
        {
        }

        #region IComparable Members

        /// <summary>
        /// Performs a comparison of this instance with a specified object and returns an integer which reflects the sort order of this instance relative to the other object.
        /// </summary>
        /// <param name="obj">An object to compare with this instance.</param>
        /// <returns>An integer which reflects the sort order of this instance relative the specified object.</returns>
        public int CompareTo(object obj)
        {
            // This instance is passed as x, so a null or DBNull argument yields 1, placing this
            // filter after it.
            return this.Compare(this, obj);
        }

        /// <summary>
        /// Performs a comparison of this instance with a specified object and returns an integer which reflects the sort order of this instance relative to the other object.
        /// </summary>
        /// <param name="other">An object to compare with this instance.</param>
        /// <returns>An integer which reflects the sort order of this instance relative the specified object.</returns>
        public int CompareTo(BDOrganizationFilter other)
        {
            return this.Compare(this, other);
        }

        #endregion

        #region IComparer Members

        /// <summary>
        /// Called for comparison of objects. Both objects must be of same type.
        /// </summary>
        /// <param name="x">An object of type BDOrganizationFilter</param>
        /// <param name="y">An object of type BDOrganizationFilter</param>
        /// <returns>Returns an int that is less than 0 if x is less than y, greater than 0 if x is greater than y, and 0 if x equalss y.</returns>
        public int Compare(object x, object y)
        {
            // Null and DBNull are treated alike: both null gives 0, a null x alone gives -1.
            // Non-null arguments must be BDOrganizationFilter instances or the cast throws
            // InvalidCastException.
            if (x is DBNull || x == null)
            {
                return (y is DBNull || y == null) ? 0 : -1;
            }
            if (y is DBNull || y == null)
            {
                return 1;
            }
            // Key order only: two filters with keys 5 and 5 compare 0 even when their names
            // differ.
            return ((BDOrganizationFilter)x).OrganizationFilterSys.CompareTo(((BDOrganizationFilter)y).OrganizationFilterSys);
        }

        /// <summary>
        /// Performs a comparison of this instance with a specified object and returns an integer which reflects the sort order of this instance relative to the other object.
        /// </summary>
        /// <param name="x">The object to compare x instance.</param>
        /// <param name="y">The object to compare x instance.</param>
        /// <returns>An integer which reflects the sort order of x instance relative the specified object.</returns>
        public int Compare(BDOrganizationFilter x, BDOrganizationFilter y)
        {
            // Forwards to the object overload so typed and untyped comparisons agree.
            return this.Compare((object)x, (object)y);
        }

        #endregion

        void IBasicData.Initialize(DataRow row)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        int IBasicData.Sys
        {
            // IBasicData reads the key, name and current flag straight from the public properties.
            get { return this.OrganizationFilterSys; }
        }

        string IBasicData.Name
        {
            get { return this.OrganizationFilterName; }
        }

        bool IBasicData.CurrentValue
        {
            get { return this.CurrentValue; }
        }

        #region ToString Methods

        /// <summary>
        /// Returns a string representation of this instance.
        /// </summary>
        /// <returns>A string representation of this instance.</returns>
        public override string ToString()
        {
            // Never returns null; an unnamed filter displays as an empty string.
            return this.OrganizationFilterName ?? string.Empty;
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Clone returns object, so callers cast the result back to BDOrganizationFilter.
        /// </summary>
        public object Clone()
        {
            // Copies every field, including DateUpdated. The two strings are shared references,
            // and since strings are immutable the clone does not change with the source. A new
            // field must be added here or clones lose it.
            return new BDOrganizationFilter()
            {
                allCustomColumns = this.allCustomColumns,
                allCustomers = this.allCustomers,
                allGroups = this.allGroups,
                allLocations = this.allLocations,
                allNoteOptions = this.allNoteOptions,
                allResources = this.allResources,
                allResourceTypes = this.allResourceTypes,
                allStatuses = this.allStatuses,
                currentValue = this.currentValue,
                dateUpdated = this.dateUpdated,
                description = this.description,
                organizationFilterName = this.organizationFilterName,
                organizationFilterSys = this.organizationFilterSys,
                organizationSys = this.organizationSys
            };
        }

        #endregion
    }
}
