/*
 * Holds one column category record (ids, parent links, organization, name, description, system
 * name, flags and position) and exposes it through IBasicData. Create builds a list of these from
 * a DataSet via the generic data-access helper. Instances order by ColumnCategorySys through a
 * single object-based Compare, which the typed comparer and both CompareTo overloads all route
 * into. System turns the free-text SystemName into a ColumnCategorySystems value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

using JalvoBex.DataAccess;
using HelperLibrary;

namespace JalvoBex.BasicData
{
	public  class BDColumnCategories : IComparable, IComparable<BDColumnCategories>, IComparer, IComparer<BDColumnCategories>, IBasicData
	{
        private int columnCategorySys;
		private int parentColumnCategorySys;
		private int organizationSys;
		private int position;
		private int topParentColumnCategorySys;
		private string columnCategoryName;
		private string description;
		private string systemName;
		private bool currentValue;
		private bool isSystem;
		private bool isVisible;

        #region props
        /// <summary>
        /// Gets or sets the int
        /// </summary>
		public int TopParentColumnCategorySys
		{
			get { return topParentColumnCategorySys; }
			set { topParentColumnCategorySys = value; }
		}
        /// <summary>
        /// Gets or sets the ColumnCategorySys
        /// </summary>
		public int ColumnCategorySys
		{
			get { return columnCategorySys; }
			set { columnCategorySys = value; }
		}
        /// <summary>
        /// Gets or sets the ParentColumnCategorySys
        /// </summary>
		public int ParentColumnCategorySys
		{
			get { return parentColumnCategorySys; }
			set { parentColumnCategorySys = value; }
		}
        /// <summary>
        /// Gets or sets the OrganizationSys
        /// </summary>
		public int OrganizationSys
		{
			get { return organizationSys; }
			set { organizationSys = value; }
		}
        /// <summary>
        /// Gets or sets the ColumnCategoryName
        /// </summary>
		public string ColumnCategoryName
		{
			get { return columnCategoryName; }
			set { columnCategoryName = value; }
		}
        /// <summary>
        /// Gets or sets the Description
        /// </summary>
		public string Description
		{
			get { return description; }
			set { description = value; }
		}
        /// <summary>
        /// e.g. TermAudits, etc.
        /// </summary>
		public string SystemName
		{
			get { return systemName; }
			set { systemName = value; }
		}
		/// <summary>
		/// Boolean - currently in term
		/// </summary>
		public bool CurrentValue
		{
			get{ return currentValue;}
			set{ currentValue = value;}
		}
		/// <summary>
		/// Boolean - is a system category?
		/// </summary>
		public bool IsSystem
		{
			get{ return isSystem;}
			set{ isSystem = value;}
		}
		/// <summary>
		///  Boolean - is IsVisible category?
		/// </summary>
		public bool IsVisible
		{
			get{ return isVisible;}
			set{ isVisible = value;}
		}
        /// <summary>
        /// int
        /// </summary>
		public int Position
		{
			get { return position; }
			set { position = value; }
		}
		#endregion

		#region initialization

		public BDColumnCategories()
		{
		}

        /// <summary>
        /// A null DataSet or one with no tables yields an empty list rather than null, so callers
        /// can enumerate the result without a null check.
        /// </summary>
        public static ArrayList<BDColumnCategories> Create( DataSet ds )
        {
            ArrayList<BDColumnCategories> bds = new ArrayList<BDColumnCategories>();
            if (ds == null || ds.Tables.Count == 0 )
                return bds;

            bds.AddRange( DataAccessBase< BDColumnCategories >.StaticListFromDataSet(ds));
            return bds;
        }

		#endregion

		#region BasicData intereface impl.

		#region additional props
		/// <summary>
		/// typed version of <see cref="SystemName"/>
		/// </summary>
		public ColumnCategorySystems System
		{
			get
			{
				// Enum.IsDefined with a string matches member names exactly, so a name that
				// differs only in case, or a numeric string such as "1", fails here and falls
				// through to None. The ignore-case flag on Parse therefore only ever sees exact
				// names.
				if (! string.IsNullOrEmpty(this.SystemName) && Enum.IsDefined(typeof(ColumnCategorySystems), this.SystemName))
				{
						return (ColumnCategorySystems)Enum.Parse(typeof(ColumnCategorySystems), this.SystemName, true);
				}

				return ColumnCategorySystems.None;
			}
		}
		#endregion

		#region implementation of IComparable

		/// <summary>
		/// Passes this as x, so x is never null here: a null or DBNull argument gives 1, and a
		/// non-category object throws at the cast in Compare.
		/// </summary>
		public int CompareTo( object obj )
		{
			return this.Compare(this, obj);
		}

		#endregion

		#region implementation of IComparable<BDColumnCategories>

		public int CompareTo( BDColumnCategories other )
		{
			return this.Compare(this, other); 
		}

		#endregion

		#region implementation of IComparer

		/// <summary>
		/// Uses no instance state, so any instance can serve as a comparer for sorting. Null and
		/// DBNull sort before everything and equal each other. Otherwise both arguments are cast to
		/// BDColumnCategories, so any other type throws InvalidCastException.
		/// </summary>
		public  int Compare( object x, object y )
		{
			if (x == null || x is DBNull)
			{
				if (y == null || y is DBNull)
					return 0;
				else
					return -1;
			}
			else
			{
				if (y == null || y is DBNull)
					return 1;
			}
	
			// Orders by id only: categories with ColumnCategorySys 3 and 7 give a negative result
			// whatever their names or positions, and two categories sharing an id compare as 0.
			return ((BDColumnCategories) x).ColumnCategorySys.CompareTo(((BDColumnCategories) y).ColumnCategorySys);
		}

		#endregion

		#region implementation of IComparer<BDColumnCategories>

		/// <summary>
		/// Casting to object sends typed calls through the same null handling as the untyped
		/// overload.
		/// </summary>
		public  int Compare( BDColumnCategories x, BDColumnCategories y )
		{
			return this.Compare((object) x, (object) y); 
		}

		#endregion
		void IBasicData.Initialize(DataRow row)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Explicit implementation: the id is reachable as Sys only through an IBasicData
		/// reference.
		/// </summary>
		int IBasicData.Sys
		{
			get
			{
				return this.ColumnCategorySys;
			}
		}

		/// <summary>
		/// Explicit implementation: the name is reachable as Name only through an IBasicData
		/// reference.
		/// </summary>
		string IBasicData.Name
		{
			get
			{
				return this.ColumnCategoryName;
			}
		}

        bool IBasicData.CurrentValue
        {
            get
            {
                return this.CurrentValue;
            }
        }
        #endregion
        /// <summary>
        /// Outputs the name of the column category
        /// </summary>
        /// <returns>returns string</returns>
		public override string ToString()
		{
			// A null name yields an empty string, so display code never receives null.
			return this.ColumnCategoryName ?? string.Empty;
		}
    }
}
