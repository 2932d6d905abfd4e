using System;
using System.Collections.Generic;
using System.Data;

namespace JalvoBex.BasicData
{
	/// <summary>
	/// BD Account
	/// - Account
	///</summary>
	public class BDAccount: IBasicData, IComparable, System.Collections.IComparer, IComparer<BDAccount>
	{

		/// <summary>
		/// -1 marks an account that was never filled from data.
		/// </summary>
		internal int accountSys = -1;
		internal string accountName;
		internal string accountNumber;
		internal string address1;
		internal string address2;
		internal string city;
		internal string state;
		internal string zip;
		internal string country;
		internal string phone;
		internal string fax;
		/// <summary>
		/// True by default, so Merge adds or keeps the account unless the data clears this flag.
		/// </summary>
		internal bool currentValue = true;

		#region Properities
		///<summary>
		/// Property CurrentValue
		///</summary>
		public bool CurrentValue
		{
			get { return currentValue; }
		}
        ///<summary>
        /// Property AccountSys
        ///</summary>
        public int AccountSys
        {
            get { return accountSys; }
        }
        ///<summary>
        /// Property AccountName
        ///</summary>
        public string AccountName
        {
            get { return accountName; }
        }
        ///<summary>
        /// Property AccountNumber
        ///</summary>
        public string AccountNumber
        {
            get { return accountNumber; }
        }
        ///<summary>
        /// Property Address1
        ///</summary>
        public string Address1
        {
            get { return address1; }
        }
        ///<summary>
        /// Property Address2
        ///</summary>
        public string Address2
        {
            get { return address2; }
        }
        ///<summary>
        /// Property City
        ///</summary>
        public string City
        {
            get { return city; }
        }
        ///<summary>
        /// Property State
        ///</summary>
        public string State
        {
            get { return state; }
        }
        ///<summary>
        /// Property Zip
        ///</summary>
        public string Zip
        {
            get { return zip; }
        }
        ///<summary>
        /// Property Country
        ///</summary>
        public string Country
        {
            get { return country; }
        }
        ///<summary>
        /// Property Phone
        ///</summary>
        public string Phone
        {
            get { return phone; }
        }
        ///<summary>
        /// Property Fax
        ///</summary>
        public string Fax
        {
            get { return fax; }
        }
		#endregion


		#region Functions
		/// <summary>
		/// Overrided ToString
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return AccountName;
		}


		#endregion



		#region IComparable Members

        /// <summary>
        /// IComparable CompareTo
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
		public int CompareTo(object obj)
		{
			// Goes through the object overload, which casts obj to BDAccount, so comparing with
			// another type throws InvalidCastException.
			return this.Compare(this,obj);
		}

		#endregion


		#region IComparer Members

        /// <summary>
        /// IComparer Compare
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
		public int Compare(BDAccount x, BDAccount y)
		{
			return Compare((object)x, (object)y);
		}

		#endregion

		#region IComparer Members
		/// <summary>
		/// IComparer Compare
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		public int Compare(object x, object y)
		{
            if (x == null || x is DBNull)
			{
                if (y == null || y is DBNull)
				{
					return 0;
				}
				return -1;
			}
			else
			{
                if (y == null || y is DBNull)
				{
					return 1;
				}
				// Accounts compare by sys, not by name. DataAccessBase sorts merged lists with its
				// own name-based Compare.
				return ((BDAccount)x).AccountSys.CompareTo(((BDAccount)y).AccountSys);
			}
		}
		#endregion

        /// <summary>
        /// Calling this through IBasicData always throws, so instances must be built another way,
        /// for example through the dataset mapping.
        /// </summary>
        void IBasicData.Initialize(DataRow row)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        ///<summary>
        /// Property Sys
        ///</summary>
        public int Sys
        {
            // Sys is the key for IndexOf, Merge and ItemBySys.
            get { return AccountSys; }
        }

        ///<summary>
        /// Property Name
        ///</summary>
        public string Name
        {
            get { return AccountName; }
        }
    }
}
