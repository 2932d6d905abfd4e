using System;
using System.Collections.Generic;

using System.Collections;

using HelperLibrary;

namespace JalvoBex.BasicData
{
    /// <summary>
    /// Provides a set of properties and method to control a board's Views.
    /// </summary>
    public class BDViews : IComparable, IComparable<BDViews>, IComparer, IComparer<BDViews>
    {
        #region Properties
        /// <summary>
        /// Returns or sets unique sys of the View.    
        /// </summary>
        public int ViewSys { get; set; }
        /// <summary>
        /// Returns or sets unique sys of the organization the View belongs to.   
        /// </summary>
        public int OrganizationSys { get; set; }
        /// <summary>
        /// Returns or sets unique sys of Board Type.
        /// </summary>
        public int BoardType { get; set; }
        /// <summary>
        /// Returns or sets whether the View scrolls automatically.    
        /// </summary>
        public bool AutoScroll { get; set; }
        /// <summary>
        /// Returns or sets whether enable grouping or not.  
        /// </summary>
        public bool EnableGrouping { get; set; }
        /// <summary>
        /// Returns or set whether display resources on the remaining columns.   
        /// </summary>
        public bool DisplayResources { get; set; }
        /// <summary>
        /// Returns or set name of the View.  
        /// </summary>
        public string ViewName { get; set; }
        /// <summary>
        /// Returns or sets active user sys. 
        /// </summary>
        public int? UserSys { get; set; }
        /// <summary>
        /// Returns or sets font color property setting.
        /// </summary>
        public string FontColor { get; set; }
        /// <summary>
        /// Returns or sets font size.
        /// </summary>
        public int? FontSize { get; set; }
        /// <summary>
        /// Returns or sets maximum number of columns.
        /// </summary>
        public int? MaxNumOfColumns { get; set; }
        /// <summary>
        /// Returns or sets page whether to display column header.
        /// </summary>
        public bool? ShowColumnsHeader { get; set; }
        /// <summary>
        /// Returns or sets whether to display 'Refreshing in:' text.
        /// </summary>
        public bool? ShowRefreshingIn { get; set; }
        /// <summary>
        /// Returns or sets sort column sys.
        /// </summary>
        public int? SortColumnSys { get; set; }
        /// <summary>
        /// Returns or sets refresh rates.
        /// </summary>
        public int? RefreshInterval { get; set; }
        /// <summary>
        /// Returns or sets filter Location sys.
        /// </summary>
        public int? FilterLocationSys { get; set; }
        /// <summary>
        /// Returns or sets filter Status sys.
        /// </summary>
        public int? FilterStatusSys { get; set; }
        /// <summary>
        /// Returns or sets filter status location.
        /// </summary>
        public int? FilterStatusLocationSys { get; set; }
        /// <summary>
        /// Returns or sets filter group sys.
        /// </summary>
        public int? FilterGroupSys { get; set; }
        /// <summary>
        /// Returns or sets display guests or not.
        /// </summary>
        public bool? DisplayGuests { get; set; }
        /// <summary>
        /// Returns or sets display users or not.
        /// </summary>
        public bool? DisplayUsers { get; set; }
        /// <summary>
        /// Returns or sets sort custom column sys.
        /// </summary>
        public int? SortCustomColumnSys { get; set; }
        /// <summary>
        /// Returns or sets display emtpy group or not.
        /// </summary>
        public bool? ShowEmptyGroup { get; set; }
        /// <summary>
        /// Returns or sets auto scroll interval value.
        /// </summary>
        public int? AutoScrollInterval { get; set; }
        /// <summary>
        /// Returns or sets view grouping type sys.
        /// </summary>
        public int? ViewGroupingTypeSys { get; set; }
        /// <summary>
        /// Returns or sets view grouping by type sys.
        /// </summary>
        public int? ViewGroupByTypeSys { get; set; }
        /// <summary>
        /// Returns or sets grouping scroll interval.
        /// </summary>
        public int? GroupingScrollInterval { get; set; }
        /// <summary>
        /// Returns or sets html status board sys.
        /// </summary>
        public int? HTMLStatusBoardSys { get; set; }
        #endregion Properties

        #region IComparable Members

        /// <summary>
        /// Compare objs.
        /// </summary>
        /// <param name="obj">comparison objs</param>
        /// <returns>Zero if the two objects have been compared</returns>
        public int CompareTo(object obj)
        {
            // Views are ordered by ViewSys; see Compare(object, object).
            return Compare(this, obj);
        }

        #endregion //IComparable Members

        #region IComparable<BDViews> Members

        /// <summary>
        /// Compare objects.
        /// </summary>
        /// <param name="other">comparison object</param>
        /// <returns>comparison value</returns>
        public int CompareTo(BDViews other)
        {
            return Compare(this, other);
        }

        #endregion //IComparable<BDViews> Members

        #region IComparer Members
        /// <summary>
        /// Compare objects.
        /// <param name="x">the first comparison object</param>
        /// <param name="y">the second comparison object</param>
        /// </summary>
        /// <returns>comparison value</returns>
        public int Compare(object x, object y)
        {
            // Null or DBNull sorts before any view, and two such values are equal.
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
            // Only ViewSys counts; a non-BDViews argument throws InvalidCastException.
            return ((BDViews)x).ViewSys.CompareTo(((BDViews)y).ViewSys);
        }

        #endregion //IComparer Members

        #region IComparer<BDViews> Members
        /// <summary>
        /// Compare objects.
        /// </summary>
        /// <param name="x">the first comparison object</param>
        /// <param name="y">the second comparison object</param>
        /// <returns>comparison value</returns>
        public int Compare(BDViews x, BDViews y)
        {
            return Compare((object)x, (object)y);
        }

        #endregion

    }
}
