/*
 * Carries one status-history record for a resource: who updated it, in which session and under
 * which event, whether the resource was available, and an optional return date. Display helpers
 * turn IsAvailable into a label and a color, and join the updater's names in the order the company
 * settings choose. Records sort by ResourceStatusHistorySys, which is also what IBasicData exposes
 * as Sys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Collections;
using HelperLibrary;
using GlobalLibrary;
using System.Drawing;

namespace JalvoBex.BasicData
{
	public class BDResourceStatusHistory : IComparable, IComparable<BDResourceStatusHistory>, IComparer, IComparer<BDResourceStatusHistory>, IBasicData
	{
		#region properties

		public int ResourceStatusHistorySys { get; set; }

		public int ResourceSys { get; set; }

		public int LocationSys { get; set; }

		public int UpdatedByUserSys { get; set; }

		public int SessionSys { get; set; }

		public int PrevResourceStatusHistorySys { get; set; }

		public int SetByEventSys { get; set; }

		public bool IsAvailable { get; set; }

		public bool CurrentValue { get; set; }

		public bool Modified { get; set; }

		public DateTime TimeStamp { get; set; }

		public DateTime? DateReturning { get; set; }

		public string Comment { get; set; }

		public string FirstName { get; set; }

		public string LastName { get; set; }

		public string EventName { get; set; }

		public string Availability
		{
			// Availability and AvailabilityColor both branch on IsAvailable alone, so the label
			// and the color always match.
			get { return !IsAvailable ? "In Use" : "Available"; }
		}
		public Color AvailabilityColor
		{
			get { return !IsAvailable ? Color.FromArgb(255, 128, 128) : Color.FromArgb(128, 255, 128); }
		}

		public string UpdateByUser
		{
			get
			{
				var sb = new System.Text.StringBuilder();

				// The name order is read from the company settings on every get, so a change there
				// shows up on the next read. Example with FirstName "F" and LastName "L":
				// FirstLastName order gives "F L" and any other order gives "L, F". With only
				// LastName set, the result is just "L", with no separator.
				if (DataAccess.DACompanySettings.Settings.SortOrder == (int)NameOrderTypes.FirstLastName)
				{
					if (!string.IsNullOrEmpty(FirstName))
						sb.Append(FirstName);
					if (!string.IsNullOrEmpty(LastName))
					{
						if (sb.Length > 0)
							sb.Append(" ");
						sb.Append(LastName);
					}
				}
				else
				{
					if (!string.IsNullOrEmpty(LastName))
						sb.Append(LastName);
					if (!string.IsNullOrEmpty(FirstName))
					{
						if (sb.Length > 0)
							sb.Append(", ");
						sb.Append(FirstName);
					}
				}
				return sb.ToString().Trim();
			}
		}

		#endregion

		#region constructor

		public BDResourceStatusHistory()
		{
		}

		#endregion

		#region IComparable<T> Members

		public int CompareTo(object obj)
		{
			return Compare(this, obj);
		}

		public int CompareTo(BDResourceStatusHistory other)
		{
			return Compare(this, other);
		}

		#endregion

		#region IComparer<T> Members

		/// <summary>
		/// Two records are ordered by ResourceStatusHistorySys, so 5 comes before 9. DBNull counts
		/// as null. Any other non-null type fails the cast.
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

			return ((BDResourceStatusHistory)x).ResourceStatusHistorySys.CompareTo(((BDResourceStatusHistory)y).ResourceStatusHistorySys);
		}

		public int Compare(BDResourceStatusHistory x, BDResourceStatusHistory y)
		{
			return Compare((object)x, (object)y);
		}

		#endregion

		#region IBasicData Members

		/// <summary>
		/// Initialize and Name throw NotSupportedException, so through IBasicData only Sys and
		/// CurrentValue can be read.
		/// </summary>
		void IBasicData.Initialize(System.Data.DataRow row)
		{
			throw new NotSupportedException();
		}

		int IBasicData.Sys
		{
			get { return ResourceStatusHistorySys; }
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
	}
}
