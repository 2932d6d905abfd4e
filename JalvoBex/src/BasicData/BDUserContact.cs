/*
 * Wraps a contact id for IBasicData: Sys returns ContactSys and CurrentValue is always true. Name
 * returns ToString, which is not overridden, so it yields the type's full name.
 */
using System;
using System.Data;
using HelperLibrary;
using GlobalLibrary;

namespace JalvoBex.BasicData
{
	public class BDUserContact : IBasicData
	{
		internal int contactSys = -1;
		public int ContactSys { get { return this.contactSys; } }

		public void Initialize(System.Data.DataRow row)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public int Sys
		{
			get { return this.ContactSys; }
		}

		public string Name
		{
			get { return ToString(); }
		}

		public bool CurrentValue
		{
			get { return true; }
		}
	}
}
