/*
 * Holds one status type of an organization: integer key, name, optional sequence and a current
 * flag. Ordering goes through the object Compare on StatusTypeSys, with null and DBNull first.
 * Equals uses a shared ObjectComparer built with reflection binding flags. GetHashCode returns the
 * key itself, so records hash alike whenever their keys match. Sys and Name are public and fulfil
 * IBasicData directly.
 */
#region Using Directives

using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

using HelperLibrary;

#endregion // Using Directives

namespace JalvoBex.BasicData
{
    [Serializable()]
    public class BDStatusTypes: 
        IComparable, IComparable<BDStatusTypes>, IComparer, IComparer<BDStatusTypes>, IBasicData, IEqualityComparer
    {
        #region Constants and Fields

        /// <summary>
        /// Static, so every instance's Equals shares this comparer. It is created with the Instance
        /// and NonPublic binding flags.
        /// </summary>
        private static ObjectComparer<BDStatusTypes>
            objectComparer = new ObjectComparer<BDStatusTypes>(BindingFlags.Instance | BindingFlags.NonPublic);

        #endregion // Constants and Fields

        #region Public Properties

        public int StatusTypeSys { get; set; }

        public Int32 OrganizationSys { get; set; }

        /// <summary>
        /// Nullable. Compare never reads it, so it has no effect on this class's ordering.
        /// </summary>
        public int? Sequence { get; set; }

        /// <summary>
        /// Public, so it fulfils IBasicData.CurrentValue implicitly. No constructor default sets
        /// it, so new items start with false.
        /// </summary>
        public bool CurrentValue { get; set; }

        public String StatusTypeName { get; set; }

        #endregion // Public Properties

        #region Constructors

        public BDStatusTypes()
        {
        }

        #endregion // Constructors

        #region IComparable Members

        public int CompareTo(object obj)
        {
            return Compare(this, obj);
        }

        public int CompareTo(BDStatusTypes other)
        {
            return Compare(this, other);
        }

        #endregion // IComparable Members

        #region IComparer Members

        public int Compare(object x, object y)
        {
            // Null and DBNull are equal to each other and sort before any item. For example,
            // Compare(DBNull.Value, item) is -1.
            if (x == null || x is DBNull)
                if (y == null || y is DBNull)
                    return 0;
                else
                    return -1;

            if (y == null || y is DBNull)
                return 1;

            var item1 = (BDStatusTypes)x; 
            var item2 = (BDStatusTypes)y;

            // Compares integer keys. For example, key 3 against key 7 gives -1, and equal keys
            // give 0.
            return item1.StatusTypeSys.CompareTo(item2.StatusTypeSys);
        }

        public int Compare(BDStatusTypes x, BDStatusTypes y)
        {
            // The casts to object pick the untyped overload, avoiding self-recursion.
            return Compare((object)x, (object)y); 
        }

        #endregion // IComparer Members

        #region IBasicData Members

        void IBasicData.Initialize(DataRow row)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Sys and Name are public members that satisfy IBasicData implicitly, so callers can reach
        /// them without an interface cast.
        /// </summary>
        public int Sys
        { get { return this.StatusTypeSys; } }

        public string Name
        { get { return this.StatusTypeName; } }

        #endregion

        #region IEqualityComparer Members

        public new bool Equals(object x, object y)
        {
            return objectComparer.AreIdentical(x, y);
        }

        /// <summary>
        /// Hash comes from the key, one of the fields Equals compares, so equal items hash alike.
        /// </summary>
        public int GetHashCode(object obj)
        {
            // The key is its own hash, so StatusTypeSys 12 hashes to 12. Null hashes to 0, the
            // same as key 0.
            if (obj != null)
                return ((BDStatusTypes)obj).StatusTypeSys;
            else
                return 0;
        }

        #endregion // IEqualityComparer Members

        #region Public Methods

        public override string ToString()
        {
            // Falls back to an empty string when the name is null.
            return this.StatusTypeName ?? String.Empty;
        }

        #endregion // Public Methods
    }
}
