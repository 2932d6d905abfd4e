/*
 * Loads the current user's settings within the organization as SettingItemDB items and answers
 * lookups by setting type. The items are built through SettingItemDB.Create instead of the default
 * row mapping. Reload decisions use the base logic, keyed on the user-settings version columns.
 * Constructing the shared instance also creates DACompanySettings' shared instance and subscribes
 * to its DataChanged event.
 */
using System;
using System.Data;
using HelperLibrary;
using System.Collections.Generic;
using JalvoBex.BasicData;

namespace JalvoBex.DataAccess
{
    public class DACompanyUserSettings : DataAccessBase<SettingItemDB>
    {
        #region Member Variable Declarations
        private static DACompanyUserSettings currentObject;
        #endregion

        #region Public Properties
        public static DACompanyUserSettings CurrentObject
        {
            get
            {
                if (currentObject == null)
                {
                    currentObject = new DACompanyUserSettings();
                }
                return currentObject;
            }
        }
        #endregion

        #region Constructors
        private DACompanyUserSettings()
        {
            // Accessing DACompanySettings.CurrentObject here creates that singleton if it does not
            // exist yet.
            DACompanySettings.CurrentObject.DataChanged += new DelegateBDChanged(DACompanySettings_DataChanged);
        }
        #endregion

        private void DACompanySettings_DataChanged(Type type)
        {
        }
        #region Main Reload Implementation
        public override string GetReloadQuery(DataAccessEventArgs e)
        {
            ArrayList<Item> parameters = new ArrayList<Item>();
            parameters.Add(new Item("OrganizationSys", daBoard.CurrentUser.OrganizationSys));
            parameters.Add(new Item("UserSys", daBoard.CurrentUser.UserSys));
            return "Exec eb_GetOrganizationUserSettings " + daBoard.PrepareParameters(parameters);
        }

        protected override List<SettingItemDB> GetListFromDataSet(DataSet dataSetCopy)
        {
            List<SettingItemDB> ret = new List<SettingItemDB>();
            // A null result from Create yields an empty list; each item is cast to SettingItemDB,
            // so any other ISettingItemDB implementation would throw InvalidCastException.
            ArrayList<ISettingItemDB> settingItems = SettingItemDB.Create(dataSetCopy);
            if (settingItems != null)
            {
                foreach (ISettingItemDB db in settingItems)
                {
                    ret.Add((SettingItemDB)db);
                }
            }
            return ret;
        }

        /// <summary>
        /// Overrides the column names that the base class's version checks use for this data.
        /// </summary>
        protected override string UpdateVersionFieldName
        {
            get { return "UpdateVersionCompanyUserSettings"; }
        }
        protected override string UpdateMajorVersionFieldName => "UpdateMajorVersionCompanyUserSettings";
        #endregion

        public SettingItemDB FindBySettingType(SettingTypes type)
        {
            // Returns the first item with a matching type; returns null when nothing is loaded or
            // no item matches.
            if (list == null)
            {
                return null;
            }
            foreach (SettingItemDB db in list)
            {
                if (db.SettingType == type)
                {
                    return db;
                }
            }
            return null;
        }

        public override bool ShouldReload(DataAccessEventArgs e)
        {
            return base.ShouldReload(e);
        }
    }
}
