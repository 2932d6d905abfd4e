using System;
using System.Collections.Generic;
using System.Collections;
using HelperLibrary;
using System.Drawing;

namespace JalvoBex.BasicData
{
    /// <summary>
    /// Provides a set of properties and method to control a question.
    /// </summary>
    public class BDQuestion : IComparable, IComparable<BDQuestion>, IComparer, IComparer<BDQuestion>
    {
        #region Properties
        /// <summary>
        /// Returns or sets unique sys of the questions.
        /// </summary>
        public int QuestionSys { get; set; }
        /// <summary>
        /// Returns or sets unique sys of the custom column object.
        /// </summary>
        public int CustomColumnSys { get; set; }
        /// <summary>
        /// Returns or sets required field.
        /// </summary>
        public bool Required { get; set; }
        /// <summary>
        /// Returns or sets current value of the questions.
        /// </summary>
        public bool CurrentValue { get; set; }
        /// <summary>
        /// Returns or sets display question field.
        /// </summary>
        public bool DisplayQuestion { get; set; }
        /// <summary>
        /// Returns or sets autoProceed field.
        /// </summary>
        public bool AutoProceed { get; set; }
        /// <summary>
        /// Returns or sets autoPopulate field.
        /// </summary>
        public bool AutoPopulate { get; set; }
        /// <summary>
        /// Returns or sets skipAnswered field.
        /// </summary>
        public bool SkipAnswered { get; set; }
        /// <summary>
        /// Returns or sets displayOrder field.
        /// </summary>
        public int? DisplayOrder { get; set; }
        /// <summary>
        /// Returns or sets questionProfileSys field.
        /// </summary>
        public int? QuestionProfileSys { get; set; }
        /// <summary>
        /// Returns or sets the extended property of the question.
        /// </summary>
        public List<BDQuestionExtendedProperty> ExtendedProperties { get; set; }
        /// <summary>
        /// Returns or sets questionTextDefinedStringSys field.
        /// </summary>
        public int? QuestionTextDefinedStringSys { get; set; }
        /// <summary>
        /// Returns or sets optionCaptionDefinedStringSys field.
        /// </summary>
        public int? OptionCaptionDefinedStringSys { get; set; }
        /// <summary>
        /// Returns or sets showToFirstPreReg field.
        /// </summary>
        public bool ShowToFirstPreReg { get; set; }
        /// <summary>
        /// Returns or sets daysToSkip field.
        /// </summary>
        public int DaysToSkip { get; set; }
        /// <summary>
        /// Returns or sets hoursToSkip field.
        /// </summary>
        public int HoursToSkip { get; set; }
        /// <summary>
        /// Returns or sets questionShown field.
        /// </summary>
        public Boolean QuestionShown { get; set; }
        /// <summary>
        /// Returns or sets RequiresTemperature field.
        /// </summary>
        public Boolean RequiresTemperature { get; set; }
        /// <summary>
        /// Returns or sets hideOnPrereg field.
        /// </summary>
        public bool HideOnPrereg { get; set; }
        /// <summary>
        /// Returns or sets requireOnPrereg field.
        /// </summary>
        public bool RequireOnPrereg { get; set; }
        /// <summary>
        /// Returns or sets textAlignment field.
        /// </summary>
        public int TextAlignment { get; set; }
        /// <summary>
        /// Returns content alignment properties.
        /// </summary>
        public ContentAlignment TextContentAlignment
        {
            // TextAlignment holds the raw integer form of ContentAlignment. Any value that is not
            // a defined member, such as 0 or the sum of two flags, is read as TopLeft.
            get
            {
                if (Enum.IsDefined(typeof(System.Drawing.ContentAlignment), TextAlignment))
                {
                    return (ContentAlignment)TextAlignment;
                }
                return ContentAlignment.TopLeft;
            }
            set
            {
                // The setter stores the enum's integer as is, so a later read returns the same
                // value for every defined member.
                TextAlignment = (int)value;
            }
        }
        /// <summary>
        /// Returns Creation Date of the question.
        /// </summary>
        public DateTime DateCreated { get; set; }
        /// <summary>
        /// Returns or sets question text.
        /// </summary>
        public string QuestionText { get; set; }
        /// <summary>
        /// Returns or set options caption.
        /// </summary>
        public string OptionsCaption { get; set; }
        /// <summary>
        /// Returns or sets default answer.
        /// </summary>
        public string DefaultValue { get; set; }
        /// <summary>
        /// Returns or sets the next question sys.
        /// </summary>
        public Nullable<int> NextQuestionSys { get; set; }
        /// <summary>
        /// Returns or sets a boolean indicating whether the question is a system question.
        /// </summary>
        public bool IsSystem { get; set; }
        /// <summary>
        /// Returns all the decisions defined for this question.
        /// </summary>
        public List<BDQuestionDecision> Decisions { get; set; }
        /// <summary>
        /// Selector of Custom Column.
        /// </summary>
        public BDCustomColumns CustomColumn { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Creates an instance of this class or subclass and sets instance properties to default values.
        /// </summary>
        public BDQuestion()
        {
            // Both lists start empty, never null, so callers can add decisions and properties
            // without checking first.
            ExtendedProperties = new List<BDQuestionExtendedProperty>();
            Decisions = new List<BDQuestionDecision>();
        }
        #endregion

        #region IComparable Members
        /// <summary>
        /// Compare objects.
        /// </summary>
        /// <param name="obj">comparison object</param>
        /// <returns>comparison value</returns>
        public int CompareTo(object obj)
        {
            return Compare(this, obj);
        }

        /// <summary>
        /// Compare obj.
        /// </summary>
        /// <param name="other">comparison object</param>
        /// <returns>comparison value</returns>
        public int CompareTo(BDQuestion other)
        {
            return Compare(this, other);
        }
        #endregion //IComparable Members

        #region IComparer Members
        /// <summary>
        /// Compare objects.
        /// </summary>
        /// <param name="x">the first comparison object</param>
        /// <param name="y">the second comparison object</param>
        /// <returns>comparison value</returns>
        public int Compare(object x, object y)
        {
            // Null or DBNull sorts before any question, and two such values are equal.
            if (x == null || x is DBNull)
            {
                if (y == null || y is DBNull)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }

            if (y == null || y is DBNull)
            {
                return 1;
            }
            // Questions are ordered by QuestionSys, not by DisplayOrder; a non-BDQuestion argument
            // throws InvalidCastException.
            return ((BDQuestion)x).QuestionSys.CompareTo(((BDQuestion)y).QuestionSys);
        }
        #endregion //IComparer Members

        #region IComparer<BDQuestion> Members

        /// <summary>
        /// Compare objects.
        /// </summary>
        /// <param name="x">the first comparison object</param>
        /// <param name="y">the second comparison object</param>
        /// <returns>comparison value</returns>
        public int Compare(BDQuestion x, BDQuestion y)
        {
            return Compare((object)x, (object)y);
        }


        #endregion

        #region Additional Methods

        /// <summary>
        /// Returns the string representation of this instance. That is, the main settings of the question.
        /// </summary>
        /// <returns>A System.String containing the main settings of the question</returns>
        public override string ToString()
        {
            string newLine = System.Environment.NewLine;
            // Meant for logging. A null DisplayOrder prints as empty text, and QuestionText may be
            // null and then prints nothing.
            return "Loading Question: " + newLine +
                    "QuestionSys: " + QuestionSys.ToString() + newLine +
                    "CustomColumnSys: " + CustomColumnSys.ToString() + newLine +
                    "QuestionText: " + QuestionText + newLine +
                    "Required: " + Required.ToString() + newLine +
                    "AutoProceed: " + AutoProceed.ToString() + newLine +
                    "AutoPopulate: " + AutoPopulate.ToString() + newLine +
                    "SkipAnswered: " + SkipAnswered.ToString() + newLine +
                    "DisplayOrder: " + DisplayOrder.ToString() + newLine +
                    "ShowToFirstPreReg: " + ShowToFirstPreReg.ToString() + newLine +
                    "DaysToSkip: " + DaysToSkip.ToString() + newLine +
                    "HoursToSkip: " + HoursToSkip.ToString() + newLine +
                    "RequiresTemperature: " + RequiresTemperature.ToString();
        }
        #endregion
    }
}
