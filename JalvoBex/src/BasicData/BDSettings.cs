using System;
using System.Data;
using HelperLibrary;

namespace JalvoBex.BasicData
{
    /// <summary>
    /// This class represents settings.
    /// </summary>
    public class BDSettings : IBasicData
    {
        #region IBasicData Members

        /// <summary>
        /// Settings are not loaded through this interface; this always throws.
        /// </summary>
        void IBasicData.Initialize(System.Data.DataRow row)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Interface requirement.  Not supported for settings.
        /// </summary>
        public int Sys
        {
            // Any caller that reads Sys or Name through IBasicData, such as generic lookups by
            // sys, gets an exception for settings.
            get { throw new Exception("Sys is not implemented in CompanySettings."); }
        }

        /// <summary>
        /// Interface requirement.  Not supported for settings.
        /// </summary>
        public string Name
        {
            get { throw new Exception("Name is not implemented in CompanySettings."); }
        }

        /// <summary>
        /// Interface requirement.  Settings are always considered "Current."
        /// </summary>
        public bool CurrentValue
        {
            get { return true; }
        }

        #endregion

        #region Properties
        /// <summary>
        /// Backing fields are internal so code in this assembly can fill them, while outside
        /// callers only see read-only properties.
        /// </summary>
        internal int settingSys;
        /// <summary>
        /// Gets settingSys.
        /// </summary>
        public int SettingSys
        {
            get { return settingSys; }
        }
        internal string settingName;
        /// <summary>
        /// Gets settingName.
        /// </summary>
        public string SettingName
        {
            get { return settingName; }
        }

        internal int settingValueTypeSys;
        /// <summary>
        /// Gets settingValueTypeSys.
        /// </summary>
        public int SettingValueTypeSys
        {
            get { return settingValueTypeSys; }
        }

        internal int settingGroupSys;
        /// <summary>
        /// Gets settingGroupSys.
        /// </summary>
        public int SettingGroupSys
        {
            get { return settingGroupSys; }
        }

        internal string settingGroupName;
        /// <summary>
        /// Gets settingGroupName.
        /// </summary>
        public string SettingGroupName
        {
            get { return settingGroupName; }
        }

        internal int position;
        /// <summary>
        /// Gets position.
        /// </summary>
        public int Position
        {
            get { return position; }
        }

        internal string description;
        /// <summary>
        /// Gets description.
        /// </summary>
        public string Description
        {
            get { return description; }
        }

        internal bool visible;
        /// <summary>
        /// Gets visible.
        /// </summary>
        public bool Visible
        {
            get { return visible; }
        }

        internal bool encrypted;
        /// <summary>
        /// Gets encrypted.
        /// </summary>
        public bool Encrypted
        {
            get { return encrypted; }
        }

        internal string defaultValue;
        /// <summary>
        /// Gets defaultValue.
        /// </summary>
        public string DefaultValue
        {
            get { return defaultValue; }
        }

        internal bool visibleOnWeb;
        /// <summary>
        /// Gets visibleOnWeb.
        /// </summary>
        public bool VisibleOnWeb
        {
            get { return visibleOnWeb; }
        }
        #endregion
    }
}
