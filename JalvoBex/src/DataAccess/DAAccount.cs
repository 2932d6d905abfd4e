/*
 * Keeps the organization's account list cached on the client and refreshes it incrementally.
 * GetReloadQuery asks the server only for rows changed since a watermark, AfterReloadDataSet
 * advances that watermark after a reload has been processed, and merging folds the changed rows
 * into the existing list. Init clears the watermark, so the next query fetches everything again.
 * The static FilterList overloads return a copy of the cached list, narrowed to the customers of
 * an organization filter taken from DAOrganizationFilter and DAOrganizationFilterDetail.
 */
using System;
using System.Data;
using HelperLibrary;
using System.Collections.Generic;
using JalvoBex.BasicData;

namespace JalvoBex.DataAccess
{
    public class DAAccount : DataAccessBase<BDAccount>
    {
        #region Member Variable Declarations
        private static DAAccount currentObject;
        /// <summary>
        /// Watermark sent as LastUpdated; null means no load has completed yet, so the next query
        /// requests all rows.
        /// </summary>
        private DateTime? LastUpdated = null;
        /// <summary>
        /// Server-time snapshot taken when the query is built; it is copied into LastUpdated only
        /// after the reload has been processed.
        /// </summary>
        private DateTime? queryStartedDate = null;
        #endregion

        #region Public Properties
        /// <summary>
        /// Shared instance, created on first access and reused afterwards.
        /// </summary>
        public static DAAccount CurrentObject
        {
            get
            {
                if (currentObject == null)
                {
                    currentObject = new DAAccount();
                }
                return currentObject;
            }
        }
        #endregion

        #region Constructors
        private DAAccount() { }
        #endregion

        #region Main Reload Implementation
        public override string GetReloadQuery(DataAccessEventArgs e)
        {
            DateTime? oldLastUpdated = LastUpdated;
            // Converts the client clock to server time and backs off five minutes, so the next
            // incremental query overlaps this one; for example, client 12:00 with a
            // ServerMinusClient of +2 minutes gives 11:57.
            queryStartedDate = DateTime.Now.AddMinutes(-5) + BDBoard.ServerMinusClient;
            ArrayList<Item> parameters = new ArrayList<Item>();
            parameters.Add(new Item("OrganizationSys", daBoard.CurrentUser.OrganizationSys));
            if(oldLastUpdated == null || e.ReloadAll)
            {
                // A null LastUpdated asks the procedure for the full list; this happens on the
                // first load and whenever a full reload is requested.
                parameters.Add(new Item("LastUpdated", null));
            }
            else
            {
                // The quoted separators keep the format fixed whatever the current culture's date
                // and time separators are.
                parameters.Add(new Item("LastUpdated", oldLastUpdated.Value.ToString("yyyy'-'MM'-'dd HH':'mm':'ss")));
            }
            return "Exec dbo.eb_GetAccounts " + daBoard.PrepareParameters(parameters);
        }

        protected override void AfterReloadDataSet(DataSet ds)
        {
            // Advancing the watermark here, rather than when the query is built, keeps the
            // previous value if the reload never reaches this step.
            LastUpdated = queryStartedDate;
            base.AfterReloadDataSet(ds);
        }

        protected override bool UseMerge
        {
            get { return true; }
        }

        public override void Init()
        {
            base.Init();
            LastUpdated = queryStartedDate = null;
        }

        public List<BDAccount> GetByName(string name)
        {
            List<BDAccount> ret = new List<BDAccount>();
            foreach (BDAccount account in List)
            {
                // Case-insensitive substring match; an empty name matches every account.
                if (account.Name.ToLower().Contains(name.ToLower()))
                    ret.Add(account);
            }
            return ret;
        }

        public static List<BDAccount> FilterList()
        {
            int? filterSys;
            // Without a board there is no selected filter, so the full list is returned.
            if(CurrentObject.daBoard == null)
            {
                filterSys = null;
            }
            else
            {
                filterSys = CurrentObject.daBoard.DASettings.SelectedFilter;
            }
            return FilterList(filterSys);
        }

        public static List<BDAccount> FilterList(int? filterSys)
        {
            if(CurrentObject.List == null)
            {
                return new List<BDAccount>();
            }
            // Works on a copy, so removals never touch the cached list.
            List<BDAccount> ret = new List<BDAccount>(CurrentObject.List);

            // A null, zero or negative filter, an unknown filter, or a filter that covers all
            // customers leaves the copy unfiltered.
            if (filterSys != null && filterSys.Value > 0)
            {
                BDOrganizationFilter orgFilter = DAOrganizationFilter.CurrentObject.ItemBySys(filterSys.Value);
                if(orgFilter != null && !orgFilter.AllCustomers)
                {
                    List<int> customerSysFilterList = DAOrganizationFilterDetail.FilterDataSys(filterSys.Value, FilterDataTypes.Customers, null, DAOrganizationFilterDetail.CurrentObject.List);
                    //Removing not needed accounts
                    for(int i = ret.Count -1; i >= 0; i--)
                    {
                        // Iterates backwards so that RemoveAt does not shift items not yet
                        // visited; BinarySearch gives correct answers only if
                        // customerSysFilterList is sorted ascending.
                        if (customerSysFilterList.BinarySearch(ret[i].Sys) < 0)
                        {
                            ret.RemoveAt(i);
                        }
                    }
                }
                
            }  

            return ret;              
        }
        #endregion
    }
}
