using System;
using System.Data;

namespace JalvoBex.BasicData
{
	/// <summary>
	/// BD Account Representative Type
	/// </summary>
	public class BDAccountRepresentativeType : IBasicData
	{
		internal int accountRepresentativeTypeSys = -1;
		internal string accountRepresentativeDescription;

		#region Properties

        ///<summary>
        /// Property AccountRepresentativeTypeSys
        ///</summary>
        public int AccountRepresentativeTypeSys
        {
            get { return accountRepresentativeTypeSys; }
        }
        ///<summary>
        /// Property AccountRepresentativeDescription
        ///</summary>
        public string AccountRepresentativeDescription
        {
            get { return accountRepresentativeDescription; }
        }

        void IBasicData.Initialize(DataRow row)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        ///<summary>
        /// Property Sys
        ///</summary>
        public int Sys
        {
            get { return AccountRepresentativeTypeSys; }
        }

        ///<summary>
        /// Property Name
        ///</summary>
        public string Name
        {
            get { return AccountRepresentativeDescription; }
        }

        ///<summary>
        /// Property CurrentValue
        ///</summary>
        public bool CurrentValue
        {
            // Always current, so Merge never removes these items.
            get { return true; }
        }

		#endregion

		#region Functions
		/// <summary>
		/// Overrided ToString
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return AccountRepresentativeDescription == null ? "" : AccountRepresentativeDescription;
		}
		#endregion
	}
}
