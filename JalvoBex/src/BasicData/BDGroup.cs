/*
 * Read-only group view whose internal fields are filled from inside the assembly; ids start at -1
 * until assigned.
 */
using System.Data;

namespace JalvoBex.BasicData
{
	/// <summary>
	/// This class is a POCO that represents a group record.
	/// </summary>
	public class BDGroup : IBasicData
	{
		internal int groupSys = -1;
		internal string name;
		private string description;
		internal int locationSys = -1;

		public int GroupSys => this.groupSys;

		public string Name => this.name;

		internal string Description => this.description;

		public int LocationSys => this.locationSys;

		#region IBasicData members
		void IBasicData.Initialize(DataRow row)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// The public Sys and CurrentValue satisfy IBasicData directly, and CurrentValue is always
		/// true.
		/// </summary>
		public int Sys => this.GroupSys;

		public bool CurrentValue => true;
		#endregion

		public override string ToString() { return this.Name ?? string.Empty; }
	}
}
