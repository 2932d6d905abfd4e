using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace JalvoBex.BasicData
{
    /// <summary>
    /// A named group header belonging to OrganizationSys. DisplayOrder is stored, but Compare and
    /// CompareTo use QuestionGroupHeaderSys, so sorting a list yields key order, not display order.
    /// </summary>
    public class BDQuestionGroupHeaders : IComparable, IComparable<BDQuestionGroupHeaders>, IComparer, IComparer<BDQuestionGroupHeaders>, IBasicData
    {
        private int questionGroupHeaderSys;
        private int displayOrder;
        private int organizationSys;
        private string name;
        private bool currentValue;
        /// <summary>
        /// DateUpdated is non-nullable, so a header that never had it set holds DateTime.MinValue.
        /// </summary>
        private DateTime dateUpdated;

        /// <summary>
        /// Gets or sets the integer value of the Question Group text of members of this class.
        /// </summary>
        public int QuestionGroupHeaderSys
        {
            get { return this.questionGroupHeaderSys; }
            set { this.questionGroupHeaderSys = value; }
        }

        /// <summary>
        /// Gets or sets the integer value of the display order text of members of this class.
        /// </summary>
        public int DisplayOrder
        {
            get { return this.displayOrder; }
            set { this.displayOrder = value; }
        }

        /// <summary>
        /// Gets or sets the integer value of the organization of members of this class.
        /// </summary>
        public int OrganizationSys
        {
            get { return this.organizationSys; }
            set { this.organizationSys = value; }
        }

        /// <summary>
        /// Gets or sets the string value of the name text of members of this class.
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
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
        public BDQuestionGroupHeaders()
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
        public int CompareTo(BDQuestionGroupHeaders other)
        {
            return this.Compare(this, other);
        }

        #endregion

        #region IComparer Members

        /// <summary>
        /// Called for comparison of objects. Both objects must be of same type.
        /// </summary>
        /// <param name="x">An object of type BDQuestionGroupHeaders</param>
        /// <param name="y">An object of type BDQuestionGroupHeaders</param>
        /// <returns>Returns an int that is less than 0 if x is less than y, greater than 0 if x is greater than y, and 0 if x equalss y.</returns>
        public int Compare(object x, object y)
        {
            // Null and DBNull compare equal and sort first; any non-null argument must be a
            // BDQuestionGroupHeaders or the cast throws InvalidCastException.
            if (x is DBNull || x == null)
            {
                return (y is DBNull || y == null) ? 0 : -1;
            }
            if (y is DBNull || y == null)
            {
                return 1;
            }
            // Example: headers with keys 10 and 3 compare as 1 even if the first has DisplayOrder
            // 1 and the second DisplayOrder 2.
            return ((BDQuestionGroupHeaders)x).QuestionGroupHeaderSys.CompareTo(((BDQuestionGroupHeaders)y).QuestionGroupHeaderSys);
        }

        /// <summary>
        /// Performs a comparison of this instance with a specified object and returns an integer which reflects the sort order of this instance relative to the other object.
        /// </summary>
        /// <param name="x">The object to compare x instance.</param>
        /// <param name="y">The object to compare x instance.</param>
        /// <returns>An integer which reflects the sort order of x instance relative the specified object.</returns>
        public int Compare(BDQuestionGroupHeaders x, BDQuestionGroupHeaders y)
        {
            // Forwards to the object overload so both share the null rules.
            return this.Compare((object)x, (object)y);
        }

        #endregion

        #region IBasicData Members

        void IBasicData.Initialize(DataRow row)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        int IBasicData.Sys
        {
            get { return this.QuestionGroupHeaderSys; }
        }

        string IBasicData.Name
        {
            // Inside the class this.Name binds to the public Name property, not to this explicit
            // interface member, which is reachable only through IBasicData, so the call does not
            // recurse.
            get { return this.Name; }
        }

        bool IBasicData.CurrentValue
        {
            // Same binding as above: reads the public CurrentValue property.
            get { return this.CurrentValue; }
        }

        #endregion
    }
}
