/*
 * Record tying a column value to a future status and a custom column, held in private fields
 * behind plain properties. Create fills a HelperLibrary ArrayList from a DataSet through
 * DataAccessBase. Comparison orders by FutureStatusColumnValueSys with null and DBNull first.
 * IBasicData maps Sys to the id and Name to ColumnValue.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using JalvoBex.DataAccess;
using HelperLibrary;

namespace JalvoBex.BasicData
{
	public class BDFutureStatusColumnValues: IComparable, IComparable<BDFutureStatusColumnValues>, IComparer, IComparer<BDFutureStatusColumnValues>, IBasicData
	{
		private int futureStatusColumnValueSys;
		private int futureStatusSys;
		private int customColumnSys;
		private string columnValue;
		
		public int FutureStatusColumnValueSys
		{
			get {return futureStatusColumnValueSys;}
			set {futureStatusColumnValueSys = value;}
		}
		public int FutureStatusSys
		{
			get {return futureStatusSys;}
			set {futureStatusSys = value;}
		}
		public int CustomColumnSys
		{
			get {return customColumnSys;}
			set {customColumnSys = value;}
		}
		public string ColumnValue
		{
			get {return columnValue;}
			set {columnValue = value;}
		}

		public BDFutureStatusColumnValues()
		{
		}
		/// <summary>
		/// A null DataSet, or one without tables, gives an empty list instead of null. Otherwise
		/// rows are appended to the new list via StaticListFromDataSet.
		/// </summary>
		public static ArrayList<BDFutureStatusColumnValues> Create(DataSet ds)
		{
			ArrayList<BDFutureStatusColumnValues> _returnValue = new ArrayList<BDFutureStatusColumnValues>();

			if (ds == null || ds.Tables.Count == 0)
				return _returnValue;

			_returnValue.AddRange(DataAccessBase<BDFutureStatusColumnValues>.StaticListFromDataSet(ds));

			return _returnValue;
		}

		#region IComparable members
		/// <summary>
		/// CompareTo passes this as the first argument, so the instance is never the null side.
		/// </summary>
		public int CompareTo(object obj)
		{
			return this.Compare(this, obj);
		}
		#endregion

		#region IComparable<BDFutureStatusColumnValues> members
		public int CompareTo(BDFutureStatusColumnValues other)
		{
			return this.Compare(this, other);
		}
		#endregion
            
		#region IComparer members

		/// <summary>
		/// Two null or DBNull arguments compare equal, and a single one sorts before any record.
		/// Otherwise the ids decide, e.g. 12 against 5 gives a positive result.
		/// </summary>
		public int Compare(object x, object y)
		{
			if (x == null || x is DBNull)
			{
				if (y == null || y is DBNull)
					return 0;
				return -1;
			}
			if (y == null || y is DBNull)
				return 1;
			return ((BDFutureStatusColumnValues)x).FutureStatusColumnValueSys.CompareTo(((BDFutureStatusColumnValues)y).FutureStatusColumnValueSys);
		}
		#endregion
		
		#region IComparer<BDFutureStatusColumnValues> members
		public int Compare(BDFutureStatusColumnValues x, BDFutureStatusColumnValues y)
		{
			return this.Compare((object)x, (object)y);
		}
		#endregion

		#region IBasicData members
		void IBasicData.Initialize(DataRow row)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		int IBasicData.Sys => this.FutureStatusColumnValueSys;

		string IBasicData.Name => this.ColumnValue;

		bool IBasicData.CurrentValue
		{
			get { throw new System.Exception("The method or operation is not implemented."); }
		}
		#endregion

		/// <summary>
		/// Never returns null: a missing ColumnValue shows as an empty string.
		/// </summary>
		public override string ToString() { return this.ColumnValue ?? string.Empty; }
	}
}
