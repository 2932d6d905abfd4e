using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace JalvoBex.BasicData
{
    /// <summary>
    /// Links one question (QuestionSys) to one group header (QuestionGroupHeaderSys). Ordering uses
    /// only QuestionGroupDetailSys, so sorting details does not group them by header or question.
    /// </summary>
    public class BDQuestionGroupDetails : IComparable, IComparable<BDQuestionGroupDetails>,
                                          IComparer, IComparer<BDQuestionGroupDetails>,
                                          IBasicData
    {
        private int questionGroupDetailSys;
        private int questionGroupHeaderSys;
        private int questionSys;

        public int QuestionGroupDetailSys
        {
            get { return this.questionGroupDetailSys; }
            set { this.questionGroupDetailSys = value; }
        }

        /// <summary>
        /// The three keys are independent ints defaulting to 0; no check ties them to existing
        /// rows.
        /// </summary>
        public int QuestionGroupHeaderSys
        {
            get { return this.questionGroupHeaderSys; }
            set { this.questionGroupHeaderSys = value; }
        }

        public int QuestionSys
        {
            get { return this.questionSys; }
            set { this.questionSys = value; }
        }

        /// <summary>
        /// Constructs an instance of this type.
        /// </summary>
        public BDQuestionGroupDetails()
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
        public int CompareTo(BDQuestionGroupDetails other)
        {
            return this.Compare(this, other);
        }

        #endregion

        #region IComparer Members

        /// <summary>
        /// Called for comparison of objects. Both objects must be of same type.
        /// </summary>
        /// <param name="x">An object of type BDQuestionGroupDetails</param>
        /// <param name="y">An object of type BDQuestionGroupDetails</param>
        /// <returns>Returns an int that is less than 0 if x is less than y, greater than 0 if x is greater than y, and 0 if x equalss y.</returns>
        public int Compare(object x, object y)
        {
            // Null and DBNull are equal to each other and sort before every detail. A non-null
            // argument of another type throws InvalidCastException at the cast.
            if (x is DBNull || x == null)
            {
                return (y is DBNull || y == null) ? 0 : -1;
            }
            if (y is DBNull || y == null)
            {
                return 1;
            }
            // Example: details with keys 4 and 2 give 1, so 4 sorts after 2.
            return ((BDQuestionGroupDetails)x).QuestionGroupDetailSys.CompareTo(((BDQuestionGroupDetails)y).QuestionGroupDetailSys);
        }

        /// <summary>
        /// Performs a comparison of this instance with a specified object and returns an integer which reflects the sort order of this instance relative to the other object.
        /// </summary>
        /// <param name="x">The object to compare x instance.</param>
        /// <param name="y">The object to compare x instance.</param>
        /// <returns>An integer which reflects the sort order of x instance relative the specified object.</returns>
        public int Compare(BDQuestionGroupDetails x, BDQuestionGroupDetails y)
        {
            // Forwards to the object overload so typed and untyped callers agree.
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
            // IBasicData.Sys reports the detail key, not the question or header key.
            get { return this.QuestionGroupDetailSys; }
        }

        string IBasicData.Name
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        bool IBasicData.CurrentValue
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        #endregion
    }
}
