/*
 * Holds one user type: integer key, name and a bit-legend code exposed as UserTypeBitLegendModes.
 * Ordering goes through the object Compare on UserTypeSys, with null and DBNull first. Equals uses
 * the shared ObjectComparer, and GetHashCode returns the key, so records that match share a
 * bucket. IBasicData's Sys and Name are explicit implementations mapped to the key and the name.
 */
#region Using Directives

using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

using HelperLibrary;

using GlobalLibrary;

#endregion // Using Directives

namespace JalvoBex.BasicData
{
    [Serializable()]
    public class BDUserTypes: 
        IComparable, IComparable<BDUserTypes>, IComparer, IComparer<BDUserTypes>, IBasicData, IEqualityComparer
    {
        #region Constants and Fields

        /// <summary>
        /// Static, so one comparer serves Equals for every instance. It is built with the Instance
        /// and NonPublic binding flags.
        /// </summary>
        private static ObjectComparer<BDUserTypes> 
            objectComparer = new ObjectComparer<BDUserTypes>(BindingFlags.Instance | BindingFlags.NonPublic);

        #endregion

        #region Public Properties

        /// <summary>
        /// Unique primary key by which we will look up this record
        /// </summary>
        public int UserTypeSys { get; set; }

        /// <summary>
        /// Raw integer behind UserTypeBitLegendMode.
        /// </summary>
        public int BitLegend { get; set; }

        public string UserTypeName { get; set; }

        #endregion // Public Properties

        #region Properties

        /// <summary>
        /// A plain cast with no fallback, so every integer passes through as is. BDRollCallViews,
        /// by contrast, maps null or negative codes to Concatenate.
        /// </summary>
        public UserTypeBitLegendModes UserTypeBitLegendMode { get { return (UserTypeBitLegendModes)this.BitLegend; } }

        #endregion // Properties

        #region Constructors

        public BDUserTypes()
        {
        }

        #endregion // Constructors

        #region IComparable Members

        public int CompareTo(object obj)
        {
            return Compare(this, obj);
        }

        public int CompareTo(BDUserTypes other)
        {
            return Compare(this, other);
        }

        #endregion // IComparable Members

        #region IComparer Members

        public int Compare(object x, object y)
        {
            // A null or DBNull x equals a null or DBNull y and sorts before any real item. For
            // example, Compare(null, item) is -1.
            if (x == null || x is DBNull)
                if (y == null || y is DBNull)
                    return 0;
                else
                    return -1;

            if (y == null || y is DBNull)
                return 1;

            BDUserTypes item1 = (BDUserTypes)x;
            BDUserTypes item2 = (BDUserTypes)y;

            // Orders by key alone. For example, UserTypeSys 2 against 5 gives -1.
            return item1.UserTypeSys.CompareTo(item2.UserTypeSys);
        }

        public int Compare(BDUserTypes x, BDUserTypes y)
        {
            // The casts to object route the call to the untyped overload rather than back into
            // this method.
            return Compare((object)x, (object)y); 
        }

        #endregion // IComparer Members

        #region IBasicData Members

        void IBasicData.Initialize(DataRow row)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Explicit implementation, so Sys and Name are reachable only through an IBasicData
        /// reference.
        /// </summary>
        int IBasicData.Sys
        { get { return this.UserTypeSys; } }

        string IBasicData.Name
        { get { return this.UserTypeName; } }

        bool IBasicData.CurrentValue
        { get { throw new NotImplementedException(); } }

        #endregion // IBasicData Members

        #region IEqualityComparer Members

        public new bool Equals(object x, object y)
        {
            return objectComparer.AreIdentical(x, y);
        }

        /// <summary>
        /// Hash of the key, one of the fields Equals compares, so equal items hash alike.
        /// </summary>
        public int GetHashCode(object obj)
        {
            // Returns the key unchanged, so key 4 hashes to 4. Null gives 0, and a non-null object
            // of another type throws on the cast.
            if (obj != null)
                return ((BDUserTypes)obj).UserTypeSys;
            else
                return 0;
        }

        #endregion // IEqualityComparer Methods

        #region Public Methods

        public override string ToString()
        {
            // An empty string stands in for a null name.
            return this.UserTypeName ?? String.Empty;
        }

        #endregion // Public Methods
    }
}
