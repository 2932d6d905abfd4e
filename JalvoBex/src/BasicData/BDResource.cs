/*
 * Read-only resource record whose internal fields, with every numeric one starting at -1, can only
 * be set by code with internal access. It serves as IBasicData with CurrentValue always true and
 * Name taken from the resource name; Initialize throws.
 */
using System;

namespace JalvoBex.BasicData
{
	public class BDResource : IBasicData
	{
		public int ResourceSys{ get { return this.resourceSys; } }
		public int ResourceTypeSys { get { return this.resourceTypeSys; } }
		public int ParentResourceSys { get { return this.parentResourceSys; } }
		public int ParentResourceTypeSys { get { return this.parentResourceTypeSys; } }
		public string ResourceName { get { return this.resourceName; } }
		public string ResourceDescription { get { return this.resourceDescription; } }
		public string ModelNumber { get { return this.modelNumber; } }
		public string SerialNumber { get { return this.serialNumber; } }
		public int TagSys { get { return this.tagSys; } }

		internal int resourceSys = -1;
		internal int resourceTypeSys = -1;
		internal int parentResourceSys = -1;
		internal int parentResourceTypeSys = -1;
		internal int tagSys = -1;
		internal string resourceName;
		internal string resourceDescription;
		internal string modelNumber;
		internal string serialNumber;

		void IBasicData.Initialize(System.Data.DataRow row)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public int Sys
		{
			// A positive resource key is returned as is; otherwise the resource type key is
			// returned, so resourceSys -1 and resourceTypeSys 7 give 7.
			get { return this.ResourceSys > 0 ? this.ResourceSys : this.ResourceTypeSys; }
		}

		public string Name
		{
			get { return this.ResourceName; }
		}

		public bool CurrentValue
		{
			get { return true; }
		}


		#region ToString Methods

		/// <summary>
		/// Returns a string representation of this instance.
		/// </summary>
		/// <returns>A string representation of this instance.</returns>
		public override string ToString()
		{
			return this.Name ?? string.Empty;
		}

		#endregion
	}
}
