/*
 * Holds a status type's id and name, both read-only outside the assembly, and maps the id onto the
 * StatusTypes enum. Through IBasicData it exposes them as Sys and Name, and CurrentValue is always
 * true.
 */
using System;
using System.Data;
using HelperLibrary;
using GlobalLibrary;

namespace JalvoBex.BasicData
{
	public class BDStatusType : IBasicData
	{
		#region members
		internal int statusTypeSys = -1;
		internal string statusTypeName;
		#endregion

		#region public properties

		public int StatusTypeSys
		{
			get { return this.statusTypeSys; }
		}

		public string StatusTypeName
		{
			get { return this.statusTypeName; }
		}


		/// <summary>
		/// GetStatusType
		/// </summary>
		public GlobalLibrary.StatusTypes StatusType
		{
			get
			{
				// An id the enum does not define becomes StatusTypes.None instead of being cast to
				// an undefined member.
				if (Enum.IsDefined(typeof(GlobalLibrary.StatusTypes), this.StatusTypeSys))
				{
					return (GlobalLibrary.StatusTypes)this.StatusTypeSys;
				}
				return GlobalLibrary.StatusTypes.None;
			}
		}
		#endregion

		#region methods
		/// <summary>
		/// Initialize throws, so instances are filled through the internal fields.
		/// </summary>
		public void Initialize(DataRow row)
		{
			throw new Exception("The method or operation is not implemented.");
		}
		#endregion

		#region implementation of IBasicData
		public int Sys
		{
			get { return this.StatusTypeSys; }
		}

		public string Name
		{
			get { return this.StatusTypeName; }
		}

		public bool CurrentValue
		{
			get { return true; }
		}
		#endregion

		/// <summary>
		/// Returns a string value for an object of this class.
		/// </summary>
		public override string ToString()
		{
			return this.Name == null ? string.Empty: this.Name;
		}
	}
}
