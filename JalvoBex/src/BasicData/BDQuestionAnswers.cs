using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace JalvoBex.BasicData
{
    /// <summary>
    /// This class encapsulates the information for a Question Answer.
    /// </summary>
    public class BDQuestionAnswers : IComparable, IComparable<BDQuestionAnswers>, IComparer, IComparer<BDQuestionAnswers>, IBasicData
    {
        /// <summary>
        /// Holds a free-text Answer alongside CustomColumnOptionSys; nothing in this class requires
        /// either to be filled, and unset int keys read 0.
        /// </summary>
        private int questionAnswerSys;
        private int questionSys;
        private int guestLogSys;
        private int customColumnOptionSys;
        private int customColumnSys;
        private string answer;

        /// <summary>
        /// Gets or sets the integer value of the question answer of members of this class.
        /// </summary>
        public int QuestionAnswerSys
        {
            get { return this.questionAnswerSys; }
            set { this.questionAnswerSys = value; }
        }
        public int QuestionSys
        {
            get { return this.questionSys; }
            set { this.questionSys = value; }
        }
        public int CustomColumnSys
        {
            get { return this.customColumnSys; }
            set { this.customColumnSys = value; }
        }
        public int GuestLogSys
        {
            get { return this.guestLogSys; }
            set { this.guestLogSys = value; }
        }
        public int CustomColumnOptionSys
        {
            get { return this.customColumnOptionSys; }
            set { this.customColumnOptionSys = value; }
        }
        /// <summary>
        /// Answer may be null; no default text is supplied.
        /// </summary>
        public string Answer
        {
            get { return this.answer; }
            set { this.answer = value; }
        }
        /// <summary>
        /// Constructs an instance of this type.
        /// </summary>
        public BDQuestionAnswers()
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
        public int CompareTo(BDQuestionAnswers other)
        {
            // The typed CompareTo shares the same path, so sorting gives the same order whether
            // the generic or non-generic interface is used.
            return this.Compare(this, other);
        }

        #endregion

        #region IComparer Members

        /// <summary>
        /// Called for comparison of objects. Both objects must be of same type.
        /// </summary>
        /// <param name="x">An object of type BDQuestionAnswers</param>
        /// <param name="y">An object of type BDQuestionAnswers</param>
        /// <returns>Returns an int that is less than 0 if x is less than y, greater than 0 if x is greater than y, and 0 if x equalss y.</returns>
        public int Compare(object x, object y)
        {
            // Null and DBNull compare equal and sort first. Any other non-matching type fails the
            // cast below with InvalidCastException.
            if (x is DBNull || x == null)
            {
                return (y is DBNull || y == null) ? 0 : -1;
            }
            if (y is DBNull || y == null)
            {
                return 1;
            }
            // Ordered by QuestionAnswerSys only, not by QuestionSys or GuestLogSys; answers with
            // keys 7 and 7 compare 0 even for different questions.
            return ((BDQuestionAnswers)x).QuestionAnswerSys.CompareTo(((BDQuestionAnswers)y).QuestionAnswerSys);
        }

        /// <summary>
        /// Performs a comparison of this instance with a specified object and returns an integer which reflects the sort order of this instance relative to the other object.
        /// </summary>
        /// <param name="x">The object to compare x instance.</param>
        /// <param name="y">The object to compare x instance.</param>
        /// <returns>An integer which reflects the sort order of x instance relative the specified object.</returns>
        public int Compare(BDQuestionAnswers x, BDQuestionAnswers y)
        {
            // Same null handling as the object overload.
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
            // IBasicData.Sys is the answer key.
            get { return this.QuestionAnswerSys; }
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
