/*
 * Holds one roll-call entry: the contact, the header it belongs to, its display position and a
 * three-state answer. Ordering uses the Guid RollCallDetailSys with nulls first. Equality goes
 * through a shared reflection-based ObjectComparer, and hashing uses the same Guid. Through
 * IBasicData only CurrentValue is readable; Initialize, Sys and Name throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using HelperLibrary;
using GlobalLibrary;
using HelperLibrary.Attributes;

namespace JalvoBex.BasicData
{
	public class BDRollCallDetails : IComparable, IComparable<BDRollCallDetails>, IComparer, IComparer<BDRollCallDetails>, IBasicData, IEqualityComparer
	{
		#region statics

		/// <summary>
		/// One comparer is shared by every instance and set to read instance non-public members.
		/// Because Equals uses no instance state, any BDRollCallDetails can serve as the
		/// IEqualityComparer.
		/// </summary>
		private static ObjectComparer<BDRollCallDetails> objectComparer = new ObjectComparer<BDRollCallDetails>(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null);
		
		#endregion

		#region properties

		public Guid RollCallDetailSys { get; set; }

		public Guid RollCallHeaderSys { get; set; }

		public int ContactSys { get; set; }

		public int DisplayOrder { get; set; }

		/// <summary>
		/// Three states: RollCallStatusText reports null as "UNSPECIFIED", which is kept distinct
		/// from false.
		/// </summary>
		public bool? RollCallValue { get; set; }

		public bool CurrentValue { get; set; }

		public DateTime? Timestamp { get; set; }

		public DateTime DateCreated { get; set; }

		public DateTime DateUpdated { get; set; }

		[IgnoreEquality]
		public bool? SyncRequired { get; set; }

		[IgnoreEquality]
		public BDUsersStatuses UserStatus { get; set; }

		[IgnoreEquality]
		public string RollCallStatusText { 
			get 
			{
				if (RollCallValue == null)
					return "UNSPECIFIED";
				else if (RollCallValue.Value)
					return "PRESENT";
				else
					return "NOT PRESENT";
			} 
		}
		#endregion

		#region constructor

		public BDRollCallDetails()
		{
		}

		#endregion

		#region Implements IComparable, IComparable<T>
		public int CompareTo(object obj)
		{
			return Compare(this, obj);
		}
		public int CompareTo(BDRollCallDetails other)
		{
			return Compare(this, other);
		}
		#endregion

		#region Implements IComparer, ICompare<T>
		/// <summary>
		/// Records are ordered by Guid.CompareTo on RollCallDetailSys, which is not tied to
		/// DateCreated or DisplayOrder, so sort by those explicitly when display order matters.
		/// DBNull counts as null, and other non-null types fail the cast.
		/// </summary>
		public int Compare(object x, object y)
		{
			// Null always comes first ==> see beginning of method
			if (x == null || x is DBNull)
			{
				if (y == null || y is DBNull)
					return 0;
				return -1;
			}

			// if y is null and x is non-null then x is greater.
			if (y == null || y is DBNull)
				return 1;

			return ((BDRollCallDetails)x).RollCallDetailSys.CompareTo(((BDRollCallDetails)y).RollCallDetailSys);
		}
		public int Compare(BDRollCallDetails x, BDRollCallDetails y) { return Compare((object)x, (object)y); }
		#endregion

		#region Implements IEqualityComparer
		/// <summary>
		/// Compares two objects.
		/// </summary>
		public bool Equals(object x, object y)
		{
			return objectComparer.AreIdentical(x, y);
		}
		/// <summary>
		/// Gets Object's Hash Code
		/// </summary>
		/// <param name="obj">Object to get the hashcode of.</param>
		public int GetHashCode(object obj)
		{
			// Hash of the key, one of the fields Equals compares, so field-equal objects hash
			// alike; null hashes to 0.
			if (obj != null)
				return ((BDRollCallDetails)obj).RollCallDetailSys.GetHashCode();
			return 0;
		}
		#endregion

		#region IBasicData Members

		void IBasicData.Initialize(System.Data.DataRow row)
		{
			throw new NotSupportedException();
		}

		int IBasicData.Sys
		{
			get { throw new NotSupportedException(); }
		}

		string IBasicData.Name
		{
			get { throw new NotSupportedException(); }
		}

		bool IBasicData.CurrentValue
		{
			get { return this.CurrentValue; }
		}

		#endregion

		public override string ToString()
		{
			// A null RollCallValue or SyncRequired formats as empty text, for example "ContactSys:
			// 7, RollCallValue: , SyncRequired: True".
			return string.Format("ContactSys: {0}, RollCallValue: {1}, SyncRequired: {2}", ContactSys, RollCallValue, SyncRequired);
		}
	}
}
