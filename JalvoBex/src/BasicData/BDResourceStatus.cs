using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using HelperLibrary;

namespace JalvoBex.BasicData
{
    /// <summary>
    /// This class encapsulates the information for a Resource Status object.
    /// </summary>
    public class BDResourceStatus : IComparable, IComparable<BDResourceStatus>, IComparer, IComparer<BDResourceStatus>
    {
        /// <summary>
        /// One resource status defined for OrganizationSys. Sorting uses ResourceStatusSys only, so
        /// Sequence does not affect sort order.
        /// </summary>
        private int resourceStatusSys;
        private int resourceStatusTypeSys;
        private int organizationSys;
        private string resourceStatusName;
        private string backColorCode;
        private bool currentValue;
        /// <summary>
        /// Because the class has a member named System, a qualified name such as System.DateTime
        /// written inside this class resolves to that bool property and fails to compile; use
        /// global::System or rely on the using directives.
        /// </summary>
        private bool system;
        private DateTime dateCreated;
        /// <summary>
        /// Updated and deleted dates and user keys are nullable and start as null; DateCreated is
        /// not nullable and reads DateTime.MinValue until set.
        /// </summary>
        private DateTime? dateUpdated;
        private DateTime? dateDeleted;
        private int? createdByUserSys;
        private int? updatedByUserSys;
        private int? deletedByUserSys;
        /// <summary>
        /// Sequence is nullable and only stored; no member of this class orders by it.
        /// </summary>
        private int? sequence;

        /// <summary>
        /// Gets or sets the integer value of the resource status of members of this class.
        /// </summary>
        public int ResourceStatusSys
        {
            get { return this.resourceStatusSys; }
            set { this.resourceStatusSys = value; }
        }
        /// <summary>
        /// Gets or sets the integer value of the resource status type of members of this class.
        /// </summary>
        public int ResourceStatusTypeSys
        {
            get { return this.resourceStatusTypeSys; }
            set { this.resourceStatusTypeSys = value; }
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
        public string ResourceStatusName
        {
            get { return this.resourceStatusName; }
            set { this.resourceStatusName = value; }
        }
        /// <summary>
        /// Gets or sets the string value of the back color code text of members of this class.
        /// </summary>
        public string BackColorCode
        {
            get { return this.backColorCode; }
            set { this.backColorCode = value; }
        }
        /// <summary>
        /// Gets or sets the boolean value of the current value text of members of this class.
        /// </summary>
        public bool CurrentValue
        {
            get { return this.currentValue; }
            set { this.currentValue = value; }
        }
        /// <summary>
        /// Gets or sets the boolean value of the system text of members of this class.
        /// </summary>
        public bool System
        {
            get { return this.system; }
            set { this.system = value; }
        }
        /// <summary>
        /// Gets or sets the DateTime value of the date created text of members of this class.
        /// </summary>
        public DateTime DateCreated
        {
            get { return this.dateCreated; }
            set { this.dateCreated = value; }
        }
        /// <summary>
        /// Gets or sets the DateTime? value of the date updated text of members of this class.
        /// </summary>
        public DateTime? DateUpdated
        {
            get { return this.dateUpdated; }
            set { this.dateUpdated = value; }
        }
        /// <summary>
        /// Gets or sets the DateTime? value of the date deleted text of members of this class.
        /// </summary>
        public DateTime? DateDeleted
        {
            get { return this.dateDeleted; }
            set { this.dateDeleted = value; }
        }
        /// <summary>
        /// Gets or sets the integer? value of the created by user text of members of this class.
        /// </summary>
        public int? CreatedByUserSys
        {
            get { return this.createdByUserSys; }
            set { this.createdByUserSys = value; }
        }
        /// <summary>
        /// Gets or sets the integer? value of the updated by user text of members of this class.
        /// </summary>
        public int? UpdatedByUserSys
        {
            get { return this.updatedByUserSys; }
            set { this.updatedByUserSys = value; }
        }
        /// <summary>
        /// Gets or sets the integer? value of the deleted by user text of members of this class.
        /// </summary>
        public int? DeletedByUserSys
        {
            get { return this.deletedByUserSys; }
            set { this.deletedByUserSys = value; }
        }
        public int? Sequence
        {
            get { return this.sequence; }
            set { this.sequence = value; }
        }

        /// <summary>
        /// Parses BackColorCode through ExtendedGraphics.ParseColor with Color.White passed as the
        /// fallback; the color is recomputed on every read.
        /// </summary>
        public Color BackColor { get { return ExtendedGraphics.ParseColor(this.BackColorCode, Color.White); } }

        /// <summary>
        /// A ResourceStatusTypeSys that ResourceStatusTypes does not define maps to the enum's zero
        /// value rather than raising an error.
        /// </summary>
        public GlobalLibrary.ResourceStatusTypes ResourceStatusType { get { return Enum.IsDefined(typeof(GlobalLibrary.ResourceStatusTypes), this.ResourceStatusTypeSys) ? (GlobalLibrary.ResourceStatusTypes)this.ResourceStatusTypeSys : default(GlobalLibrary.ResourceStatusTypes); } }

        /// <summary>
        /// Constructs an instance of this type.
        /// </summary>
        public BDResourceStatus()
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
            // This instance is passed as x, so a null or DBNull argument yields 1.
            return this.Compare(this, obj);
        }

        /// <summary>
        /// Performs a comparison of this instance with a specified object and returns an integer which reflects the sort order of this instance relative to the other object.
        /// </summary>
        /// <param name="other">An object to compare with this instance.</param>
        /// <returns>An integer which reflects the sort order of this instance relative the specified object.</returns>
        public int CompareTo(BDResourceStatus other)
        {
            return this.Compare(this, other);
        }

        #endregion

        #region IComparer Members

        /// <summary>
        /// Called for comparison of objects. Both objects must be of same type.
        /// </summary>
        /// <param name="x">An object of type BDResourceStatus</param>
        /// <param name="y">An object of type BDResourceStatus</param>
        /// <returns>Returns an int that is less than 0 if x is less than y, greater than 0 if x is greater than y, and 0 if x equalss y.</returns>
        public int Compare(object x, object y)
        {
            // Null and DBNull compare equal and sort before every status. A non-null argument of
            // another type throws InvalidCastException at the cast.
            if (x is DBNull || x == null)
            {
                return (y is DBNull || y == null) ? 0 : -1;
            }
            if (y is DBNull || y == null)
            {
                return 1;
            }
            // Example: statuses 2 and 9 give -1; name, color and Sequence are ignored.
            return ((BDResourceStatus)x).ResourceStatusSys.CompareTo(((BDResourceStatus)y).ResourceStatusSys);
        }

        /// <summary>
        /// Performs a comparison of this instance with a specified object and returns an integer which reflects the sort order of this instance relative to the other object.
        /// </summary>
        /// <param name="x">The object to compare x instance.</param>
        /// <param name="y">The object to compare x instance.</param>
        /// <returns>An integer which reflects the sort order of x instance relative the specified object.</returns>
        public int Compare(BDResourceStatus x, BDResourceStatus y)
        {
            // Forwards to the object overload so both share the null rules.
            return this.Compare((object)x, (object)y);
        }

        #endregion
    }
}
