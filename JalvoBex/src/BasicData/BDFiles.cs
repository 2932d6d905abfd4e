/*
 * File record carrying metadata and raw bytes, built in bulk from a DataSet by Create and ordered
 * by FileSys. Both CompareTo overloads and the typed Compare route through the object Compare, so
 * all ordering follows one rule. IBasicData exposes FileSys, FileName and CurrentValue through
 * explicit members.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using JalvoBex.DataAccess;
using HelperLibrary;

namespace JalvoBex.BasicData
{
    public class BDFiles : IComparable, IComparable<BDFiles>, IComparer, IComparer<BDFiles>, IBasicData
    {
		public int FileSys {get; set;}
		
		public int UpdatedByUserSys {get; set;}
		
		public string FileName {get; set;}
		
		public string OriginalFileName {get; set;}
		
		public string FileExtension {get; set;}
		
		public DateTime DateUpdated {get; set;}
		
		public bool CurrentValue {get; set;}
		
		public byte[] FileData {get; set;}
		
		public long FileLength {get; set;}

        public BDFiles()
        {
        }
        /// <summary>
        /// Returns an empty list, never null, when the DataSet is null or has no tables.
        /// </summary>
        public static List<BDFiles> Create(DataSet ds)
        {
            List<BDFiles> _returnValue = new List<BDFiles>();

            if (ds == null || ds.Tables.Count == 0)
                return _returnValue;

			_returnValue = ds.ToList<BDFiles>();

            return _returnValue;
        }

        #region IComparable members
		public int CompareTo(object obj)
		{
			return this.Compare(this, obj);
		}
		#endregion

		#region IComparable<BDFiles> members
		public int CompareTo(BDFiles other)
		{
			return this.Compare(this, other);
		}
		#endregion
            
    #region IComparer members
		
		/// <summary>
		/// Null and DBNull sort before any record and compare equal to each other. Otherwise
		/// records order by FileSys, so FileSys 3 against 7 gives a negative result.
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
			return ((BDFiles)x).FileSys.CompareTo(((BDFiles)y).FileSys);
		}
		#endregion
		
		#region IComparer<BDFiles> members
		/// <summary>
		/// Boxes both arguments so the typed and untyped comparers share one rule.
		/// </summary>
		public int Compare(BDFiles x, BDFiles y)
		{
			return this.Compare((object)x, (object)y);
		}
		#endregion

		#region IBasicData
		void IBasicData.Initialize(DataRow row)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		int IBasicData.Sys => this.FileSys;

		string IBasicData.Name => this.FileName;

		bool IBasicData.CurrentValue => this.CurrentValue;
		#endregion
	}
}
