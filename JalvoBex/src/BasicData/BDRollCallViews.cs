/*
 * Holds one roll call view's settings: organization, font, column limit, group, audit users and
 * dates, sync state and a user-type legend code. Ordering runs through the object Compare on the
 * Guid key, with null and DBNull first. Equals delegates to a shared ObjectComparer, and
 * GetHashCode hashes the same key, so records Equals matches land in the same bucket.
 * SortOrderMode and UserTypeBitLegendMode translate the stored bool and nullable int into enums.
 */
#region Using Directives

using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

using HelperLibrary;
using HelperLibrary.Attributes;

using GlobalLibrary;

#endregion

namespace JalvoBex.BasicData
{
    [Serializable()]
    public class BDRollCallViews:
        IComparable, IComparable<BDRollCallViews>, IComparer, IComparer<BDRollCallViews>, IBasicData, IBDSyncItem, IEqualityComparer
    {
        #region Constants and Fields

        /// <summary>
        /// Static, so every instance's Equals uses this one comparer. It is built with the Instance
        /// and NonPublic binding flags.
        /// </summary>
        private static ObjectComparer<BDRollCallViews>
            objectComparer = new ObjectComparer<BDRollCallViews>(BindingFlags.Instance | BindingFlags.NonPublic);

        #endregion // Constants and Fields

        #region Public Properties

        /// <summary>
        /// Unique primary key by which we will look up this record
        /// </summary>
        public Guid RollCallViewSys { get; set; }

        public Int32 OrganizationSys { get; set; }

        public Int32? FontSize { get; set; }

        public int? FilterGroupSys { get; set; }

        public int MaxNumOfColumns { get; set; }

        public int CreatedByUserSys { get; set; }

        public int UpdatedByUserSys { get; set; }

        /// <summary>
        /// Nullable raw code behind UserTypeBitLegendMode. Null or negative values read as
        /// Concatenate.
        /// </summary>
        public int? UserTypeBitLegend { get; set; }

        #endregion // Public Properties

        #region Properties

        public UserTypeBitLegendModes UserTypeBitLegendMode
        {
            get
            {
                // For example, null or -1 gives Concatenate, while 0 or more is cast straight to
                // the enum without checking that the enum defines it.
                return !this.UserTypeBitLegend.HasValue || this.UserTypeBitLegend.Value < 0 ? 
                    UserTypeBitLegendModes.Concatenate : (UserTypeBitLegendModes)this.UserTypeBitLegend;
            }
            set
            {
                // Every set stores a value, so after any assignment UserTypeBitLegend is no longer
                // null.
                this.UserTypeBitLegend = (int)value;
            }
        }

        public String RollCallViewName { get; set; }

        public String FontColor { get; set; }

        public Boolean AllowChangeGroupSys { get; set; }

        /// <summary>
        /// Date/time the entity was created
        /// </summary>
        public DateTime DateCreated { get; set; }

        /// <summary>
        /// Date/time the entity was updated
        /// </summary>
        public DateTime DateUpdated { get; set; }

        public DateTime? SyncedDate { get; set; }

        public bool CurrentValue { get; set; }

        /// <summary>
        /// Backing flag for SortOrderMode: true reads as LastNameFirst and false as FirstNameFirst.
        /// </summary>
        public bool SortOrder { get; set; }

        #endregion // Properties

        #region Properties (Not Represented in Database)

        /// <summary>
        /// Marked IgnoreEquality. It only mirrors SortOrder, which holds the same information.
        /// </summary>
        [IgnoreEquality]
        public UserNameSortOrderModes SortOrderMode
        {
            get { return this.SortOrder ? UserNameSortOrderModes.LastNameFirst : UserNameSortOrderModes.FirstNameFirst; }
            // Any value other than LastNameFirst stores false, which reads back as FirstNameFirst.
            set { this.SortOrder = value == UserNameSortOrderModes.LastNameFirst; }
        }

        /// <summary>
        /// Fulfils IBDSyncItem.SyncRequired and is also marked IgnoreEquality.
        /// </summary>
        [IgnoreEquality]
        public bool? SyncRequired { get; set; }

        #endregion // Properties (Not Represented in Database)

        #region Constructors

        /// <summary>
        /// Simple constructor sets various defaults.
        /// </summary>
        public BDRollCallViews()
        {
            // New views start with CurrentValue true; every other member keeps its type default.
            this.CurrentValue = true;
        }

        #endregion // Constructors

        #region IComparable Members

        public int CompareTo(object obj)
        {
            return Compare(this, obj);
        }

        public int CompareTo(BDRollCallViews other)
        {
            return Compare(this, other);
        }

        #endregion // IComparable Members

        #region IComparer Members

        public int Compare(object x, object y)
        {
            if (x == null || x is DBNull)
                if (y == null || y is DBNull)
                    return 0;
                else
                    return -1;

            // A present x against an absent y sorts after it. For example, Compare(item, null) is
            // 1.
            if (y == null || y is DBNull)
                return 1;

            var item1 = (BDRollCallViews)x;
            var item2 = (BDRollCallViews)y;

            // Orders by the Guid key only, so name, organization and dates never affect sort
            // position.
            return item1.RollCallViewSys.CompareTo(item2.RollCallViewSys);
        }

        public int Compare(BDRollCallViews x, BDRollCallViews y)
        {
            // The casts to object select the untyped overload rather than recursing into this one.
            return Compare((object)x, (object)y); 
        }

        #endregion // IComparer Members

        #region IBasicData Members

        void IBasicData.Initialize(DataRow row)
        {
            throw new NotImplementedException();
        }

        int IBasicData.Sys
        {
            get { throw new NotImplementedException(); }
        }

        string IBasicData.Name
        {
            // Returns RollCallViewName as is, which may be null.
            get { return this.RollCallViewName; }
        }

        bool IBasicData.CurrentValue
        {
            get { throw new NotImplementedException(); }
        }

        #endregion // IBasicData Members

        #region IEqualityComparer Members

        /// <summary>
        /// The new modifier hides the static object.Equals(object, object) with this instance
        /// method. The shared ObjectComparer decides whether x and y match.
        /// </summary>
        public new bool Equals(object x, object y)
        {
            return objectComparer.AreIdentical(x, y);
        }

        /// <summary>
        /// Hash of the key, one of the fields Equals compares, so records Equals treats as
        /// identical hash alike.
        /// </summary>
        public int GetHashCode(object obj)
        {
            // A null argument hashes to 0. Any other argument must be a BDRollCallViews, or the
            // cast throws.
            if (obj != null)
                return ((BDRollCallViews)obj).RollCallViewSys.GetHashCode();
            else
                return 0;
        }

        #endregion // IEqualityComparer Members

        #region Public Methods

        public override string ToString()
        {
            // Returns an empty string rather than null when no name is set.
            return this.RollCallViewName ?? String.Empty;
        }

        #endregion // Public Methods
    }
}
