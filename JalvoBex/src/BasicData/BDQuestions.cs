using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace JalvoBex.BasicData
{
    /// <summary>
    /// This class encapsulates the information for a Question.
    /// </summary>
    public class BDQuestions : IComparable, IComparable<BDQuestions>, IComparer, IComparer<BDQuestions>, IBasicData
    {
        /// <summary>
        /// One question in a visitor question flow. Ordering uses QuestionSys only; DisplayOrder is
        /// stored, but sorting a list of questions does not apply it.
        /// </summary>
        private int questionSys;
        private int displayOrder;
        private int customColumnSys;
        /// <summary>
        /// NextQuestionSys is nullable, so null is a distinct state from 0; CustomColumnSys has no
        /// such state and reads 0 when unset.
        /// </summary>
        private int? nextQuestionSys;
        private string questionText;
        private string optionsCaption;
        /// <summary>
        /// DefaultValue is free text; no conversion against the question's type is applied here.
        /// </summary>
        private string defaultValue;
        private bool required;
        private bool currentValue;
        private bool displayQuestion;
        private bool isSystem;
        /// <summary>
        /// DateCreated is non-nullable and reads DateTime.MinValue until set.
        /// </summary>
        private DateTime dateCreated;

        /// <summary>
        /// Gets or sets the integer value of the question text of members of this class.
        /// </summary>
        public int QuestionSys
        {
            get { return this.questionSys; }
            set { this.questionSys = value; }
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
        /// Gets or sets the string value of the default value text of members of this class.
        /// </summary>
        public string DefaultValue
        {
            get { return this.defaultValue; }
            set { this.defaultValue = value; }
        }

        public int CustomColumnSys
        {
            get { return this.customColumnSys; }
            set { this.customColumnSys = value; }
        }
        /// <summary>
        /// Gets or sets the string value of the question text of members of this class.
        /// </summary>
        public string QuestionText
        {
            get { return this.questionText; }
            set { this.questionText = value; }
        }
        public string OptionsCaption
        {
            get { return this.optionsCaption; }
            set { this.optionsCaption = value; }
        }
        /// <summary>
        /// Gets or sets the boolean value of the required text of members of this class.
        /// </summary>
        public bool Required
        {
            get { return this.required; }
            set { this.required = value; }
        }
        /// <summary>
        /// Gets or sets the boolean value of the current status text of members of this class.
        /// </summary>
        public bool CurrentValue
        {
            get { return this.currentValue; }
            set { this.currentValue = value; }
        }
        public bool DisplayQuestion
        {
            get { return this.displayQuestion; }
            set { this.displayQuestion = value; }
        }
        public bool IsSystem
        {
            get { return this.isSystem; }
            set { this.isSystem = value; }
        }
        /// <summary>
        /// Gets or sets the DateTime value of the date created text of members of this class.
        /// </summary>
        public DateTime DateCreated
        {
            get { return this.dateCreated; }
            set { this.dateCreated = value; }
        }

        public int? NextQuestionSys
        {
            get { return this.nextQuestionSys; }
            set { this.nextQuestionSys = value; }
        }

        /// <summary>
        /// Decisions is null until assigned; the constructor does not create a list, so callers
        /// check for null before iterating.
        /// </summary>
        public List<BDQuestionDecision> Decisions { get; set; }

        /// <summary>
        /// Constructs an instance of this type.
        /// </summary>
        public BDQuestions()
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
        public int CompareTo(BDQuestions other)
        {
            return this.Compare(this, other);
        }

        #endregion

        #region IComparer Members

        /// <summary>
        /// Called for comparison of objects. Both objects must be of same type.
        /// </summary>
        /// <param name="x">An object of type BDQuestions</param>
        /// <param name="y">An object of type BDQuestions</param>
        /// <returns>Returns an int that is less than 0 if x is less than y, greater than 0 if x is greater than y, and 0 if x equalss y.</returns>
        public int Compare(object x, object y)
        {
            // Null and DBNull compare equal and sort before every question. A non-null argument of
            // another type throws InvalidCastException at the cast.
            if (x is DBNull || x == null)
            {
                return (y is DBNull || y == null) ? 0 : -1;
            }
            if (y is DBNull || y == null)
            {
                return 1;
            }
            // Example: questions 8 and 15 give -1 regardless of DisplayOrder.
            return ((BDQuestions)x).QuestionSys.CompareTo(((BDQuestions)y).QuestionSys);
        }

        /// <summary>
        /// Performs a comparison of this instance with a specified object and returns an integer which reflects the sort order of this instance relative to the other object.
        /// </summary>
        /// <param name="x">The object to compare x instance.</param>
        /// <param name="y">The object to compare x instance.</param>
        /// <returns>An integer which reflects the sort order of x instance relative the specified object.</returns>
        public int Compare(BDQuestions x, BDQuestions y)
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
            // IBasicData.Sys is the question key.
            get { return this.QuestionSys; }
        }

        string IBasicData.Name
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        bool IBasicData.CurrentValue
        {
            // Reads the public CurrentValue property, not this interface member, so there is no
            // recursion.
            get { return this.CurrentValue; }
        }

        #endregion

    }
}
