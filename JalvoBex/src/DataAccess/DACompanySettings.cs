/*
 * Holds the organization's settings record and decides when to refetch it by comparing a locally
 * kept timestamp with the version row the server returns. ShouldReload sets the reload flags on
 * the event args, and GetReloadQuery builds the request for the organization and interface. The
 * timestamp is written to the binary cache and read back alongside the base data, so it survives
 * restarts. Settings exposes the first loaded row, or a default object before any data arrives.
 */
using System;
using System.Collections.Generic;
using JalvoBex.BasicData;
using HelperLibrary;

namespace JalvoBex.DataAccess
{
    public class DACompanySettings : DataAccessBase<BDCompanySettings>
    {
        #region Member Variable Declarations
        private static DACompanySettings currentObject;
        /// <summary>
        /// Last known SettingsDateUpdated value; MinValue means any server value counts as newer.
        /// </summary>
        protected DateTime lastUpdated = DateTime.MinValue;
        #endregion

        #region Public Properties
        public static DACompanySettings CurrentObject
        {
            get
            {
                if (currentObject == null)
                {
                    currentObject = new DACompanySettings();
                }
                return currentObject;
            }
        }
        #endregion

        #region Constructors
        private DACompanySettings() { }
        #endregion

        #region Main Reload Implementation
        public override string GetReloadQuery(DataAccessEventArgs e)
        {
            ArrayList<Item> parameters = new ArrayList<Item>();
            parameters.Add(new Item("OrganizationSys", daBoard.CurrentUser.OrganizationSys));
            parameters.Add(new Item("InterfaceSys", daBoard.InterfaceSys));
            return "Exec dbo.eb_GetOrganizationSettings " + daBoard.PrepareParameters(parameters);
        }

        public static BDCompanySettings Settings
        {
            get
            {
                // Falls back to a new default instance instead of null, so callers can read
                // properties before the first load.
                if (CurrentObject.List != null && CurrentObject.List.Count > 0)
                {
                    return CurrentObject.List[0];
                }
                else
                {
                    return new BDCompanySettings();
                }
            }
        }
        #endregion

        #region ShouldReload implementation
        public override bool ShouldReload(DataAccessEventArgs e)
        {
            if (e.DsUpdateVersion == null)
            {
                // Without version data no comparison is possible, so a reload is forced and the
                // timestamp is set one minute ahead of the client clock.
                lastUpdated = DateTime.Now.AddMinutes(1);
                e.ShouldReload = true;
                return e.ShouldReload;
            }
            if (e.DsUpdateVersion.Tables[0].Columns.Contains(UpdateMajorVersionFieldName))
            {
                // A changed major version marks a full reload but does not return, so the
                // timestamp checks below still decide ShouldReload.
                if (updateMajorVersion != Convert.ToInt64(e.DsUpdateVersion.Tables[0].Rows[0][UpdateMajorVersionFieldName]))
                {
                    updateMajorVersion = Convert.ToInt64(e.DsUpdateVersion.Tables[0].Rows[0][UpdateMajorVersionFieldName]);
                    e.ReloadAll = true;
                }
            }
            if (e.DsUpdateVersion.Tables[0].Columns.Contains(UpdateVersionFieldName))
            {
                // A newer server stamp, for example local 10:00 and server 10:05, triggers a
                // normal reload and stores 10:05.
                if (lastUpdated < Convert.ToDateTime(e.DsUpdateVersion.Tables[0].Rows[0][UpdateVersionFieldName]))
                {
                    lastUpdated = Convert.ToDateTime(e.DsUpdateVersion.Tables[0].Rows[0][UpdateVersionFieldName]);
                    e.ShouldReload = true;
                    return e.ShouldReload;
                }
                else if (lastUpdated > Convert.ToDateTime(e.DsUpdateVersion.Tables[0].Rows[0][UpdateVersionFieldName]))
                {
                    // A server stamp older than the local one replaces the stored value and forces
                    // a full reload.
                    lastUpdated = Convert.ToDateTime(e.DsUpdateVersion.Tables[0].Rows[0][UpdateVersionFieldName]);
                    e.ReloadAll = true;
                    e.ShouldReload = true;
                    return e.ShouldReload;
                }
            }
            // Equal stamps trigger a reload only if nothing has been loaded yet.
            e.ShouldReload = !loadedFirstTime;
            return e.ShouldReload;
        }

        protected override string UpdateVersionFieldName
        {
            get { return "SettingsDateUpdated"; }
        }

        public override void Init()
        {
            base.Init();
            lastUpdated = DateTime.MinValue;
        }
        #endregion

        protected override void BeforeWritingCache(System.IO.BinaryWriter bw)
        {
            base.BeforeWritingCache(bw);
            // Written after the base data, so BeforeReadingCache must read it back in the same
            // position.
            bw.Write(lastUpdated.Ticks);
        }

        protected override void BeforeReadingCache(System.IO.BinaryReader br)
        {
            base.BeforeReadingCache(br);
            lastUpdated = new DateTime(br.ReadInt64());
        }
        

    }
}
