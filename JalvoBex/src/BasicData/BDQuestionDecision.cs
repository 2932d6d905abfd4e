using System;
using System.Collections;
using System.Collections.Generic;

namespace JalvoBex.BasicData
{
    /// <summary>
    /// This class encapsulates the information for a Question Decision.
    /// </summary>
    public class BDQuestionDecision : IComparable, IComparable<BDQuestionDecision>, IComparer, IComparer<BDQuestionDecision>
    {
        /// <summary>
        /// Gets or sets the integer value of the question decision text of members of this class.
        /// </summary>
        public int QuestionDecisionSys { get; set; }

        /// <summary>
        /// Gets or sets the integer value of the question text of members of this class.
        /// </summary>
        public int? QuestionSys { get; set; }

        /// <summary>
        /// Gets or sets the integer value of the option text of members of this class.
        /// </summary>
        public int? OptionSys { get; set; }

        /// <summary>
        /// Gets or sets the integer value of the next question of members of this class.
        /// </summary>
        public int? NextQuestionSys { get; set; }

        /// <summary>
        /// OptionName and NextQuestionText are plain strings held beside OptionSys and
        /// NextQuestionSys; nothing here keeps them in step with those keys.
        /// </summary>
        public string OptionName { get; set; }

        public string NextQuestionText { get; set; }

        /// <summary>
        /// Constructs an instance of this type.
        /// </summary>
        public BDQuestionDecision()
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
        public int CompareTo(BDQuestionDecision other)
        {
            // Used by the generic IComparable path; the result is always -1, 0 or 1.
            return this.Compare(this, other);
        }
        #endregion

        #region IComparer Members

        /// <summary>
        /// Called for comparison of objects. Both objects must be of same type.
        /// </summary>
        /// <param name="x">An object of type BDQuestionDecision</param>
        /// <param name="y">An object of type BDQuestionDecision</param>
        /// <returns>Returns an int that is less than 0 if x is less than y, greater than 0 if x is greater than y, and 0 if x equalss y.</returns>
        public int Compare(object x, object y)
        {
            // Null and DBNull compare equal and sort before any decision; other types throw
            // InvalidCastException at the cast.
            if (x is DBNull || x == null)
            {
                return (y is DBNull || y == null) ? 0 : -1;
            }
            if (y is DBNull || y == null)
            {
                return 1;
            }
            // Ordered by QuestionDecisionSys alone. The nullable QuestionSys, OptionSys and
            // NextQuestionSys play no part, so a null NextQuestionSys has no effect on sort
            // position.
            return ((BDQuestionDecision)x).QuestionDecisionSys.CompareTo(((BDQuestionDecision)y).QuestionDecisionSys);
        }

        /// <summary>
        /// Performs a comparison of this instance with a specified object and returns an integer which reflects the sort order of this instance relative to the other object.
        /// </summary>
        /// <param name="x">The object to compare x instance.</param>
        /// <param name="y">The object to compare x instance.</param>
        /// <returns>An integer which reflects the sort order of x instance relative the specified object.</returns>
        public int Compare(BDQuestionDecision x, BDQuestionDecision y)
        {
            // Forwards to the object overload so both share the null rules.
            return this.Compare((object)x, (object)y);
        }
        #endregion
    }
}
