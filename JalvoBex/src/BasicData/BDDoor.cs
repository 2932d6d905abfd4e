using System;
using JalvoBex.DataAccess;
using System.Data;

namespace JalvoBex.BasicData
{
	/// <summary>
	/// Door Class
	/// </summary>
	public class BDDoor : IBasicData
	{
		/// <summary>
		/// Identifiers default to -1 and strings to empty; the public properties are read-only, so
		/// only code within the assembly fills these fields.
		/// </summary>
		internal int doorSys = -1;
		internal string doorName = "";
		internal string doorId = "";
		internal int locationSys = -1;
		internal int statusSys = -1;
		internal int organizationSys = -1;

		/// <summary>
		/// Unique system identifier
		/// </summary>
		public int DoorSys
		{
			get	{return doorSys;}
		}

		/// <summary>
		/// Door Name
		/// </summary>
		public string DoorName
		{
			get	{return doorName;}
		}

		/// <summary>
		/// Door Id
		/// </summary>
		public string DoorId
		{
			get	{return doorId;}
		}

		/// <summary>
		/// Location identifier
		/// </summary>
		public int LocationSys
		{
			get	{return locationSys;}
		}

		/// <summary>
		/// Location corresponding to LocationSys
		/// </summary>
		public BDLocation Location 
		{get; 
			set;}

		/// <summary>
		/// Staus Identifier
		/// </summary>
		public int StatusSys
		{
			get	{return statusSys;}
		} 

		/// <summary>
		/// Status assignment corresponding to statusSys
		/// </summary>
		public BDStatus Status
		{
			get; 
			set;
		}


		/// <summary>
		/// Organization identifier
		/// </summary>
		public int OrganizationSys
		{
			get	{return organizationSys;}
		}

		#region IBasicData Members

		/// <summary>
		/// Current value
		/// </summary>
		public bool CurrentValue
		{
			// A door always reports itself as current.
			get { return true; }
		}

		/// <summary>
		/// Name of the member
		/// </summary>
		public string Name
		{
			get { return DoorName; }
		}

		/// <summary>
		/// Unique system identifier
		/// </summary>
		public int Sys
		{
			get { return DoorSys; }
		}

		/// <summary>
		/// Initialize member object from data row
		/// Not supported
		/// </summary>
		/// <param name="row">Contains data to initialize object from</param>
		public void Initialize(DataRow row)
		{
			// Rows cannot initialize a door through this interface; it always throws.
			throw new NotImplementedException("Method not implemented");
		}


		#endregion
	}
}
