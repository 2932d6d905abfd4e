using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using HelperLibrary;

namespace JalvoBex.BasicData
{
	/// <summary>
	/// BDStatusHistoryColumnValues - Basic Data for a custom column value
	/// </summary>
	public class BDStatusHistoryColumnValues : IComparable, IComparable<BDStatusHistoryColumnValues>, IComparer, IComparer<BDStatusHistoryColumnValues>, IBasicData
	{
		private int statusHistoryColumnValueSys;
		private int statusHistorySys;
		private int customColumnSys;
		private string columnValue;

		/// <summary>
		/// StatusHistoryColumnValueSys - ID for a column value
		/// </summary>
		public int StatusHistoryColumnValueSys
		{
			get { return statusHistoryColumnValueSys; }
			set { statusHistoryColumnValueSys = value; }
		}

		/// <summary>
		/// StatusHistorySys - ID of a status history
		/// </summary>
		public int StatusHistorySys
		{
			get { return statusHistorySys; }
			set { statusHistorySys = value; }
		}

		/// <summary>
		/// CustomColumnSys - ID of a customized column value (user entered) of a status history
		/// </summary>
		public int CustomColumnSys
		{
			get { return customColumnSys; }
			set { customColumnSys = value; }
		}

		/// <summary>
		/// ColumnValue - The value for our ID column
		/// </summary>
		public string ColumnValue
		{
			get { return columnValue; }
			set { columnValue = value; }
		}

		/// <summary>
		/// constructor
		/// </summary>
		public BDStatusHistoryColumnValues()
		{
		}

		/// <summary>
		/// Returns an empty list when there is no DataSet or it has no tables; otherwise the rows
		/// are mapped by DataAccessBase.
		/// </summary>
		public static ArrayList<BDStatusHistoryColumnValues> Create(System.Data.DataSet ds)
		{
			var list = new ArrayList<BDStatusHistoryColumnValues>();

			if (ds == null || ds.Tables.Count == 0)
				return list;

			list.AddRange(DataAccess.DataAccessBase<BDStatusHistoryColumnValues>.StaticListFromDataSet(ds));

			return list;
		}

		#region IComparable<T> Members

		public int CompareTo(object obj)
		{
			return Compare(this, obj);
		}

		public int CompareTo(BDStatusHistoryColumnValues other)
		{
			return Compare(this, other);
		}

		#endregion

		#region IComparer<T> Members

		/// <summary>
		/// Null and DBNull sort first; records order by StatusHistoryColumnValueSys. Other non-null
		/// types throw on the cast.
		/// </summary>
		public int Compare(object x, object y)
		{
			// Null always comes first ==> see beginning of method
			if (x == null || x is DBNull)
			{
				if (y == null || y is DBNull)
				{
					return 0;
				}
				return -1;
			}

			// if y is null and x is non-null then x is greater.
			if (y == null || y is DBNull)
			{
				return 1;
			}

			return ((BDStatusHistoryColumnValues)x).StatusHistoryColumnValueSys.CompareTo(((BDStatusHistoryColumnValues)y).StatusHistoryColumnValueSys);
		}

		public int Compare(BDStatusHistoryColumnValues x, BDStatusHistoryColumnValues y)
		{
			return Compare((object)x, (object)y);
		}

		#endregion

		#region IBasicData Members

		/// <summary>
		/// Initialize, Name and CurrentValue all throw through IBasicData; only Sys can be used.
		/// </summary>
		void IBasicData.Initialize(DataRow row)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		int IBasicData.Sys
		{
			get { return this.StatusHistoryColumnValueSys; }
		}

		string IBasicData.Name
		{
			get { throw new Exception("The method or operation is not implemented."); }
		}

		bool IBasicData.CurrentValue
		{
			get { throw new Exception("The method or operation is not implemented."); }
		}

		#endregion

		/// <summary>
		/// Returns a string value.
		/// </summary>
		public override string ToString()
		{
			// An unset value prints as empty text instead of null.
			return this.ColumnValue == null ? string.Empty: this.ColumnValue;
		}
	}
}
