/*
 * Holds one filter row of a roll call view: its own Guid key, a Guid naming the view, an integer
 * filter type and an entity number. Both CompareTo overloads and the typed Compare all funnel into
 * the object-based Compare. That method orders records by the filter's Guid and puts null and
 * DBNull first.
 */
#region Using Directives

using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

using GlobalLibrary;

#endregion

namespace JalvoBex.BasicData
{
    [Serializable()]
    public class BDRollCallViewFilters: 
        IComparable, IComparable<BDRollCallViewFilters>, IComparer, IComparer<BDRollCallViewFilters>, IBasicData
    {
        #region Public Properties

        public Guid RollCallViewFilterSys { get; set; }

        public Guid RollCallViewSys { get; set; }

        /// <summary>
        /// Raw integer behind RollCallFilterType. It may hold codes the enum does not define, and
        /// the getter reports those as None.
        /// </summary>
        public int RollCallFilterTypeSys { get; set; }

        public int EntitySys { get; set; }

        #endregion // Public Properties

        #region Properties

        public RollCallFilterTypes RollCallFilterType 
        { 
            get 
            {
                // Enum.IsDefined screens the stored code, so an undefined number yields None
                // instead of being cast to an unnamed enum value.
                return Enum.IsDefined(typeof(RollCallFilterTypes), RollCallFilterTypeSys) ? (RollCallFilterTypes)RollCallFilterTypeSys : RollCallFilterTypes.None; 
            } 
            set 
            { 
                // Stores the enum's integer unchanged, so a defined value reads back as itself.
                RollCallFilterTypeSys = (int)value; 
            } 
        }

        #endregion // Properties

        #region Constructors

        public BDRollCallViewFilters()
        {
            
        }

        #endregion // Constructors

        #region IComparable Members

        public int CompareTo(object obj)
        {
            // Routes through Compare, so obj must be null, DBNull or a BDRollCallViewFilters.
            return Compare(this, obj);
        }

        public int CompareTo(BDRollCallViewFilters other)
        {
            return Compare(this, other);
        }

        #endregion // IComparable Members

        #region IComparer Members

        public int Compare(object x, object y)
        {
            // Null and DBNull count as equal and sort before any record. For example,
            // Compare(null, DBNull.Value) is 0 and Compare(null, item) is -1.
            if (x == null || x is DBNull)
                if (y == null || y is DBNull)
                    return 0;
                else
                    return -1;

            if (y == null || y is DBNull)
                return 1;

            // A non-null argument of another type fails this cast with InvalidCastException.
            BDRollCallViewFilters item1 = (BDRollCallViewFilters)x;
            BDRollCallViewFilters item2 = (BDRollCallViewFilters)y;

            // Guid.CompareTo alone sets the order, so view, filter type and entity play no part in
            // sorting.
            return item1.RollCallViewFilterSys.CompareTo(item2.RollCallViewFilterSys);
        }

        public int Compare(BDRollCallViewFilters x, BDRollCallViewFilters y)
        {
            // The casts to object bind the call to the untyped overload instead of recursing into
            // this one.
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
            get { throw new NotImplementedException(); }
        }

        bool IBasicData.CurrentValue
        {
            get { throw new NotImplementedException(); }
        }

        #endregion
    }
}
