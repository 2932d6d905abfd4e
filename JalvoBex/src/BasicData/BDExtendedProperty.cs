using System;
using JalvoBex.DataAccess;
using System.Data;
using HelperLibrary;
using System.Collections;
using System.Collections.Generic;

namespace JalvoBex.BasicData
{
	/// <summary>
	/// Custom setting
	/// </summary>
    public class BDExtendedProperty : IComparable, IComparable<BDExtendedProperty>, IComparer, IComparer<BDExtendedProperty>, IBasicData
	{
        /// <summary>
        /// Cached enum conversions are reset to null by the numeric setters, so each one is
        /// recomputed after a change.
        /// </summary>
        private SettingValueTypes? valueDataType = null;
        private ExtendedProperties? extendedProperty = null;

        /// <summary>
        /// Unique identifier of custom setting
        /// </summary>
        public int ExtendedPropertySys
        {
            get { return extendedPropertySys; }
            // Clearing the cache here keeps ExtendedProperty in step with the new identifier.
            set { extendedPropertySys = value; extendedProperty = null; }
        }

        /// <summary>
        /// Type of value in system format
        /// </summary>
        public int SettingValueTypeSys
        {
            get { return settingValueTypeSys; }
            set { settingValueTypeSys = value; valueDataType = null;  }
        }

        /// <summary>
        /// Name of custom setting
        /// </summary>
        public string ExtendedPropertyName
        {
            get;
            set;
        }

        /// <summary>
        /// Localized display name of custom setting
        /// </summary>
        public string DisplayName
        {
            get;
            set;
        }

        /// <summary>
        /// Some default value usable for validators, equals to mimimal value for Positive type
        /// </summary>
        public string DefaultValue
        {
            get;
            set;
        }

        /// <summary>
        /// Type of value in enum format
        /// </summary>
	    public SettingValueTypes ValueDataType
        {
            get 
            { 
                if (valueDataType == null)
                {
                    // Values that are not defined members map to UNKNOWN, so callers never receive
                    // an undefined enum value.
                    if (Enum.IsDefined(typeof(SettingValueTypes), SettingValueTypeSys))
                        valueDataType = (SettingValueTypes)SettingValueTypeSys;
                    else
                        valueDataType = SettingValueTypes.UNKNOWN;
                }
                
                return valueDataType.Value;
            }
        }

	    /// <summary>
	    /// Extended property in enum format
	    /// </summary>
	    public ExtendedProperties ExtendedProperty
	    {
	        get
	        {
                if (extendedProperty == null)
                {
                    if (Enum.IsDefined(typeof(ExtendedProperties), ExtendedPropertySys))
                        extendedProperty = (ExtendedProperties)ExtendedPropertySys;
                    else
                        extendedProperty = ExtendedProperties.UNKNOWN;
                }

                return extendedProperty.Value;
	        }
	    }

        private int extendedPropertySys;
        private int settingValueTypeSys;

        #region IComparable & IComparer Members

        /// <summary>
        /// IComparable interface implementation
        /// </summary>
        /// <param name="obj">Object to compare to</param>
        /// <returns>-1, 0 or 1, depends on comparison result</returns>
        public int CompareTo(object obj)
        {
            return this.Compare(this, obj);
        }

        /// <summary>
        /// IComparable interface implementation
        /// </summary>
        /// <param name="other">Object to compare to</param>
        /// <returns>-1, 0 or 1, depends on comparison result</returns>
        public int CompareTo(BDExtendedProperty other)
        {
            return this.Compare(this, other);
        }

        /// <summary>
        /// IComparer interface implementation 
        /// for Generics objects
        /// </summary>
        /// <param name="x">Object to compare to</param>
        /// <param name="y">Object to compare to</param>
        /// <returns>-1, 0 or 1, depends on comparison result</returns>
        public int Compare(object x, object y)
        {
            if (x == null || x is DBNull)
                if (y == null || y is DBNull)
                    return 0;
                else
                    return -1;
            if (y == null || y is DBNull)
                return 1;

            // Null and DBNull sort first; otherwise the order is by ExtendedPropertySys.
            return ((BDExtendedProperty)x).ExtendedPropertySys.CompareTo(((BDExtendedProperty)y).ExtendedPropertySys);
        }

        /// <summary>
        /// IComparer interface implementation
        /// for Generics objects
        /// </summary>
        /// <param name="x">Object to compare to</param>
        /// <param name="y">Object to compare to</param>
        /// <returns>-1, 0 or 1, depends on comparison result</returns>
        public int Compare(BDExtendedProperty x, BDExtendedProperty y)
        {
            return Compare((object)x, (object)y);
        }

        #endregion

	    #region IBasicData Members


	    void IBasicData.Initialize(DataRow row)
	    {
	        throw new NotImplementedException();
	    }

	    int IBasicData.Sys
	    {
            get { return ExtendedPropertySys; }
	    }

	    string IBasicData.Name
	    {
	        get { return ExtendedPropertyName; }
	    }

	    bool IBasicData.CurrentValue
	    {
	        // CurrentValue is not supported through IBasicData and always throws.
	        get { throw new NotImplementedException(); }
	    }

	    #endregion
	}
}
