/*
 * Builds SettingGroupItem objects from the first table of a DataSet, each with a key, parent key,
 * position, name, visibility flag and a SettingGroupTypes value. Create copies each non-null
 * column into a new item, turns the text of the AltName column into the enum by name, and sorts
 * the list. Ordering comes from Compare(object, object), which the other comparison members call
 * and which ranks items by SettingGroupSys alone; ToString shows the group name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using HelperLibrary;

namespace JalvoBex
{
    public class SettingGroupItem : IComparable, IComparer, IComparer<SettingGroupItem>
    {
        #region Private Variables

        private Int32 settingGroupSys;
        private Int32 position;
        private Int32 parentSettingGroupSys;
        private String settingGroupName;
        private Boolean visible;
        /// <summary>
        /// Keeps the enum's default value unless Create finds a matching member name in the AltName
        /// column.
        /// </summary>
        private SettingGroupTypes settingGroupType;
        #endregion //Private Variables

        #region Public Properties
        public SettingGroupTypes SettingGroupType
        {
            set { settingGroupType = value; }
            get { return settingGroupType; }
        }

        public Boolean Visible
        {
            set { visible = value; }
            get { return visible; }
        }

        public Int32 SettingGroupSys
        {
            set { settingGroupSys = value; }
            get { return settingGroupSys; }
        }

        public Int32 Position
        {
            set { position = value; }
            get { return position; }
        }

        public Int32 ParentSettingGroupSys
        {
            set { parentSettingGroupSys = value; }
            get { return parentSettingGroupSys; }
        }

        public String SettingGroupName
        {
            set { settingGroupName = value; }
            get { return settingGroupName; }
        }

        public SettingGroupItem() 
        {
        }

        /// <summary>
        /// Sets only the key; every other property keeps its default, which is enough for
        /// comparisons since they look at SettingGroupSys alone.
        /// </summary>
        public SettingGroupItem(Int32 settingGroupSys)
        {
            this.SettingGroupSys = settingGroupSys;
        }
        #endregion //Public Properties

        #region Public Methods

        /// <summary>
        /// Returns null for a null DataSet or one with no tables, and an empty list for a table
        /// with no rows; only the first table is read.
        /// </summary>
        public static ArrayList<SettingGroupItem> Create(DataSet ds)
        {
            if (ds == null || ds.Tables.Count == 0)
            {
                return null;
            }
            DataTable dt = ds.Tables[0];
            ArrayList<SettingGroupItem> objs = new ArrayList<SettingGroupItem>(dt.Rows.Count);
            SettingGroupItem obj;
            Int32 settingGroupSysPos = dt.Columns.IndexOf("SettingGroupSys");
            Int32 positionPos = dt.Columns.IndexOf("Position");
            Int32 parentSettingGroupSysPos = dt.Columns.IndexOf("ParentSettingGroupSys");
            Int32 settingGroupNamePos = dt.Columns.IndexOf("SettingGroupName");
            Int32 visiblePos = dt.Columns.IndexOf("Visible");
            // The type is read from a column named AltName, not SettingGroupType; when that column
            // is absent the position is -1 and every item keeps the default type.
            Int32 settingGroupTypePos = dt.Columns.IndexOf("AltName");

            foreach (DataRow dr in dt.Rows)
            {
                obj = new SettingGroupItem();
                if (settingGroupSysPos >= 0 && dr[settingGroupSysPos] != null && !(dr[settingGroupSysPos] is DBNull))
                {
                    obj.SettingGroupSys = Convert.ToInt32(dr[settingGroupSysPos]);
                }
                if (positionPos >= 0 && dr[positionPos] != null && !(dr[positionPos] is DBNull))
                {
                    obj.Position = Convert.ToInt32(dr[positionPos]);
                }
                if (parentSettingGroupSysPos >= 0 && dr[parentSettingGroupSysPos] != null && !(dr[parentSettingGroupSysPos] is DBNull))
                {
                    obj.ParentSettingGroupSys = Convert.ToInt32(dr[parentSettingGroupSysPos]);
                }
                if (settingGroupNamePos >= 0 && dr[settingGroupNamePos] != null && !(dr[settingGroupNamePos] is DBNull))
                {
                    obj.SettingGroupName = Convert.ToString(dr[settingGroupNamePos]);
                }
                if (visiblePos >= 0 && dr[visiblePos] != null && !(dr[visiblePos] is DBNull))
                {
                    // Convert.ToBoolean accepts a bool, a number (nonzero is true) or the text
                    // True or False in any case; other text throws and ends the Create call.
                    obj.Visible = Convert.ToBoolean(dr[visiblePos]);
                }
                if (settingGroupTypePos >= 0 && dr[settingGroupTypePos] != null && !(dr[settingGroupTypePos] is DBNull))
                {
                    String settingGroupType = Convert.ToString(dr[settingGroupTypePos]);
                    // Enum.IsDefined with a string matches member names exactly, including case,
                    // so a number or a differently cased name is ignored and the default type
                    // stays; the check also keeps Enum.Parse from throwing on unknown text.
                    if (Enum.IsDefined(typeof(SettingGroupTypes), settingGroupType))
                    {
                        obj.SettingGroupType = (SettingGroupTypes)Enum.Parse(typeof(SettingGroupTypes), settingGroupType);
                    }
                }
                objs.Add(obj);
            }
            // Sorted before return into ascending SettingGroupSys order as set by Compare below,
            // not by Position.
            objs.Sort();
            return objs;
        }

        public int CompareTo(object obj)
        {
            return Compare(this, obj);
        }

        public int Compare(SettingGroupItem x, SettingGroupItem y)
        {
            return Compare((object)x, (object)y);
        }

        /// <summary>
        /// Null and DBNull rank below any item and equal to each other; two items compare by
        /// SettingGroupSys, e.g. keys 7 and 3 give a positive result, and an argument of any other
        /// type makes the cast throw InvalidCastException.
        /// </summary>
        public int Compare(object x, object y)
        {
            if (x == null || x is DBNull)
            {
                if (y == null || y is DBNull)
                {
                    return 0;
                }
                return -1;
            }
            if (y == null || y is DBNull)
            {
                return 1;
            }

            return ((SettingGroupItem)x).SettingGroupSys.CompareTo(((SettingGroupItem)y).SettingGroupSys);
        }

        /// <summary>
        /// Convert.ToString on a string returns that same reference, so an item whose name was
        /// never set yields null here.
        /// </summary>
        public override string ToString()
        {
            return Convert.ToString(this.SettingGroupName);
        }
        #endregion //Public Methods
    }
}
