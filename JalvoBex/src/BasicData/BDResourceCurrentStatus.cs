/*
 * Settable snapshot of a resource or resource type with its status, tag, location and contact
 * data. A row with no positive resource key counts as a resource type. If it also lacks a positive
 * parent type key, it counts as a top-level type. Setting ContactSysList parses the
 * comma-separated text into the sorted Contacts list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalvoBex.BasicData
{
	public class BDResourceCurrentStatus
	{
		public int SortOrder { get; set; }
		public int ResourceSys { get; set; }
		public int ResourceTypeSys { get; set; }
		public int ParentResourceSys { get; set; }
		public int ParentResourceTypeSys { get; set; }
		public int BlnResourceType { get; set; }
		public int? TagSys { get; set; }
		public int ResourceTagHistorySys { get; set; }
		public int PreviousResourceTagHistorySys { get; set; }
		public bool Unavailable { get; set; }
		public int ResourceStatusSys { get; set; }
		public int ResourceStatusTypeSys { get; set; }
		public string ResourceName { get; set; }
		public string ResourceDescription { get; set; }
		public string ModelNumber { get; set; }
		public string SerialNumber { get; set; }
		public string InColorCode { get; set; }
		public string OutColorCode { get; set; }
		public string ResourceStatusName { get; set; }
		public string ResourceStatusTypeName { get; set; }
		/// <summary>
		/// Reads and writes go to BackColorCode, so both properties always hold the same value.
		/// </summary>
		public string ResourceStatusBackColorCode { get { return this.BackColorCode; } set { this.BackColorCode = value; } }
		public string BackColorCode { get; set; }
		public string TagName { get; set; }
		public string AutoLocationName { get; set; }
		public string PreviousAutoLocationName { get; set; }

		public string Users { get; set; }
		public DateTime? RFCodeLocationUpdated { get; set; }
		public DateTime? RFCodeMotionDetected { get; set; }
		public DateTime? RFCodePanicDetected { get; set; }
		public DateTime? StartDate { get; set; }
		public DateTime? EndDate { get; set; }
		public bool? MotionDetected { get; set; }
		public bool? PanicDetected { get; set; }

		public bool IsResourceType { get { return this.ResourceSys <= 0; } }
		public bool IsTopResourceType { get { return this.ResourceSys <= 0 && this.ParentResourceTypeSys <= 0; } }

		private string contactSysList;

		public string ContactSysList
		{
			get
			{
				return this.contactSysList;
			}
			set
			{
				this.contactSysList = value;
				// Empty entries are dropped and null counts as empty, so "5,,2," yields [2, 5]
				// after sorting. A non-numeric entry makes Convert.ToInt32 throw after the raw
				// text has already been stored.
				var contacts = new List<int>(from s in (this.ContactSysList ?? string.Empty).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries) select Convert.ToInt32(s));
				contacts.Sort();
				this.Contacts = contacts;
			}
		}

		/// <summary>
		/// Starts empty, so reading Contacts before ContactSysList is set gives an empty list, not
		/// null.
		/// </summary>
		private List<int> contacts = new List<int>();
		public List<int> Contacts
		{
			get
			{
				return this.contacts;
			}
			protected set
			{
				this.contacts = value;
			}
		}
	}
}
