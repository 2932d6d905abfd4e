using System;
using System.Data;
using HelperLibrary;

namespace JalvoBex.BasicData
{
    /// <summary>
    /// Defines a series of properties for a kind of object which contains a user's organization sys, contact sys, user sys, and other infomation.
    /// </summary>
    public class BDUserInfo : IBasicData, IDisposable
    {
        #region Properties
        /// <summary>
        /// Returns or sets organizationSys.
        /// </summary>
        public int OrgSys { get; set; }
        /// <summary>
        /// Holds contactSys.
        /// </summary>
        internal int contactSys = -1;
        /// <summary>
        /// Returns or sets contactSys.
        /// </summary>
        public int ContactSys { get { return contactSys; } set { contactSys = value; } }
        /// <summary>
        /// Returns or sets guestLogSys.
        /// </summary>
        public int? GuestLogSys { get; set; }
        /// <summary>
        /// Returns or sets organizationSys.
        /// </summary>
        public int? OrganizationSys { get; set; }
        #endregion
        #region IBasicData Members
        /// <summary>
        /// Calling this always throws; user infos are not filled from a DataRow.
        /// </summary>
        public void Initialize(System.Data.DataRow row)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Returns ContactSys.
        /// </summary>
        public int Sys
        {
            // ContactSys is backed by the contactSys field, which starts at -1.
            get { return ContactSys; }
        }
        /// <summary>
        /// Returns the string representation of this instance.
        /// </summary>
        /// <returns>A System.String representing this instance</returns>
        public string Name
        {
            // ToString is not overridden here, so the name is the type name.
            get { return this.ToString(); }
        }
        /// <summary>
        /// Interface requirement.  User infos are always considered "Current."
        /// </summary>
        public bool CurrentValue
        {
            get { return true; }
        }
        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Only suppresses finalization; no resources are released.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
