/*
 * Fetches contact statuses from the server incrementally and writes them onto the UserInfo objects
 * held by DAUser, instead of keeping a list of its own; List and DataSet throw. GetReloadQuery
 * builds the request from a watermark, and AfterReloadDataSet advances that watermark and shifts
 * dates. InternalReload merges the rows into the users and raises this class's own DataChanged. At
 * merge time, status names, colors, locations, accounts and friend flags are looked up in
 * DAStatus, DALocation, DAAccount and DAUserContact. A static CurrentUserStatusChanged event
 * reports changes to the signed-in user's status, and caching is disabled.
 */
using System;
using System.Data;
using System.Collections.Generic;
using JalvoBex.BasicData;
using HelperLibrary;
using System.Linq;

namespace JalvoBex.DataAccess
{
    public class DACurrentStatus : DataAccessBase<BDCurrentStatus>
    {
        #region Member Variable Declarations
        private static DACurrentStatus currentObject;
        /// <summary>
        /// Watermark sent as StatusLastUpdated; Init resets it to the same starting value used
        /// here.
        /// </summary>
        private DateTime LastUpdated = new DateTime(2000, 1, 1);
        /// <summary>
        /// Server-time snapshot taken while the query is built and copied into LastUpdated after
        /// the reload.
        /// </summary>
        private DateTime queryStartedDate = new DateTime(2000, 1, 1);
        #endregion

        #region Public Properties
        public static DACurrentStatus CurrentObject
        {
            get
            {
                if (currentObject == null)
                {
                    currentObject = new DACurrentStatus();
                }
                return currentObject;
            }
        }
        #endregion

        #region Constructors
        private DACurrentStatus() { }
        #endregion

        public override string GetReloadQuery(DataAccessEventArgs e)
        {
            // Before the first load, the watermark is raised to DAUser's LastUpdated when that is
            // later, so the first status query starts no earlier than the user list's watermark.
            if (DAUser.CurrentObject.LastUpdated != null && !loadedFirstTime)
            {
                LastUpdated = LastUpdated > DAUser.CurrentObject.LastUpdated ? LastUpdated : DAUser.CurrentObject.LastUpdated.Value;
            }
            // Shifts the client clock to server time minus three minutes, so consecutive queries
            // overlap; for example, client 09:00 with a ServerMinusClient of -1 minute gives
            // 08:56.
            queryStartedDate = DateTime.Now.AddMinutes(-3) + BDBoard.ServerMinusClient;
            // The quoted separators in the format string keep the value independent of culture;
            // blnShowGuests is always the Automatic value.
            return "Exec dbo.eb_GetUserStatuses " + daBoard.PrepareParameters(DABoard.GetParameters(new object[]
                                                                                {
                                                                                    "OrganizationSys", daBoard.CurrentUser.OrganizationSys, 
                                                                                    "StatusLastUpdated", LastUpdated.ToString("yyyy'-'MM'-'dd HH':'mm':'ss"),
                                                                                    "blnShowGuests", (int) eb_GetUserStatusesblnShowGuests.Automatic,
                                                                                    "RequestWaitTime", IsWaitTimeColumnVisibleInStandardView
                                                                                }));
        }       
       
        /// <summary>
        /// Variant that also sends the client time zone offset in minutes, and when getCustCols is
        /// true also asks for custom columns; its watermark handling matches the override above.
        /// </summary>
        public string GetReloadQuery(DataAccessEventArgs e, bool getCustCols)
        {
            if (DAUser.CurrentObject.LastUpdated != null && !loadedFirstTime)
            {
                LastUpdated = LastUpdated > DAUser.CurrentObject.LastUpdated ? LastUpdated : DAUser.CurrentObject.LastUpdated.Value;
            }
            queryStartedDate = DateTime.Now.AddMinutes(-3) + BDBoard.ServerMinusClient;
            if (getCustCols)
            {
                return "Exec dbo.eb_GetUserStatuses " + daBoard.PrepareParameters(DABoard.GetParameters(new object[]
                                                                                    {
                                                                                        "OrganizationSys", daBoard.CurrentUser.OrganizationSys, 
                                                                                        "StatusLastUpdated", LastUpdated.ToString("yyyy'-'MM'-'dd HH':'mm':'ss"),
                                                                                        "blnShowGuests", (int) eb_GetUserStatusesblnShowGuests.Automatic,
                                                                                        "RequestWaitTime", IsWaitTimeColumnVisibleInStandardView,                                       
                                                                                        "TimeZoneOffset", daBoard.ClientTimeZoneOffset.TotalMinutes,
                                                                                        "ReturnCustomColumns", 1
                                                                                    }));
            }
            return "Exec dbo.eb_GetUserStatuses " + daBoard.PrepareParameters(DABoard.GetParameters(new object[]
                                                                                {
                                                                                    "OrganizationSys", daBoard.CurrentUser.OrganizationSys, 
                                                                                    "StatusLastUpdated", LastUpdated.ToString("yyyy'-'MM'-'dd HH':'mm':'ss"),
                                                                                    "blnShowGuests", (int) eb_GetUserStatusesblnShowGuests.Automatic,
                                                                                    "TimeZoneOffset", daBoard.ClientTimeZoneOffset.TotalMinutes,
                                                                                    "RequestWaitTime", IsWaitTimeColumnVisibleInStandardView
                                                                                }));
        }

        private bool IsWaitTimeColumnVisibleInStandardView
        {
            get
            {
                // Returns false when no custom column is mapped to WaitTime; otherwise the
                // standard view's visibility setting for that column decides.
                var waitTimeCustomColumn = DACustomColumns.CurrentObject.List.FirstOrDefault(x => x.MappedColumn == CustomColumnMappedColumn.WaitTime);
                if(waitTimeCustomColumn == null)
                {
                    return false;
                }
                return daBoard.DASettings.GetStandardColumnsVisible(waitTimeCustomColumn);
            }
        }

        protected override void AfterReloadDataSet(DataSet ds)
        {
            // The watermark advances only once the result reaches this hook; date offsets are then
            // applied to the same data set.
            LastUpdated = queryStartedDate;
            base.AfterReloadDataSet(ds);
            daBoard.ApplyDateOffsetCalculations(false, ref ds);
        }

        protected override bool UseMerge
        {
            get { return true; }
        }
        /// <summary>
        /// Statuses are never written to or read from the binary cache.
        /// </summary>
        protected override bool EnableCache
        {
            get
            {
                return false;
            }
        }
        protected override void InternalReload(DABoard daBoard, DataAccessEventArgs e)
        {
            try
            {
                this.daBoard = daBoard;
                List<BDCurrentStatus> tempList = GetListFromDataSet(e.DsCopy);

                int recordCount = 0;
                if (tempList != null)
                {
                    recordCount = tempList.Count;
                }

                // Set after parsing, so a parse failure here leaves it unset and the next query
                // still takes DAUser's watermark into account.
                loadedFirstTime = true;

                // Rows are pushed onto users and not stored, which is why List and DataSet are not
                // available.
                MergeWithUsers(tempList);

                try
                {
                    // Uses this class's own DataChanged event declared below; handler errors are
                    // traced and not rethrown.
                    if (DataChanged != null)
                    {
                        DataChanged(GetType());
                    }
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(string.Format("Error firing event Basic Data: {0}<{1}>, Exception: {2}", GetType().Name, typeof(BDCurrentStatus).Name, AdvMessageBox.PrintExceptionRec(ex)));
                }
                System.Diagnostics.Trace.WriteLine(string.Format("[Basic Data Loaded]: {0}<{1}>, Count: {2}", GetType().Name, typeof(BDCurrentStatus).Name, recordCount));

            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(string.Format("Error Loading Basic Data: {0}<{1}>, Exception: {2}", GetType().Name, typeof(BDCurrentStatus).Name, AdvMessageBox.PrintExceptionRec(ex)));
                throw new Exception(string.Format("Error Loading Basic Data: {0}<{1}>", GetType().Name, typeof(BDCurrentStatus).Name), ex);
            }
        }

        public void Reload(DABoard daBoard)
        {
            // Passes null event args to the base Reload.
            Reload(daBoard, null);
        }

        /// <summary>
        /// Overrides the base event, so the notifications raised by InternalReload go to
        /// subscribers of this event.
        /// </summary>
        public override event DelegateBDChanged DataChanged;
        private void MergeWithUsers(List<BDCurrentStatus> list)
        {
            foreach (BDCurrentStatus status in list)
            {
                // Statuses for contacts that DAUser does not hold are skipped.
                UserInfo ui = DAUser.CurrentObject.ItemBySys(status.ContactSys);
                if (ui != null)
                {
                    bool isCurrentUser = false;
                    BDStatus statusdb = DAStatus.CurrentObject.ItemBySys(status.StatusSys);
                    // Status name, type, color and StatusSys are updated only when DAStatus knows
                    // the status; the remaining fields are copied in every case.
                    if (statusdb != null)
                    {
                        ui.Status = DAStatus.CurrentObject.NameBySys(status.StatusSys);
                        ui.StatusTypeSys = statusdb.StatusTypeSys;
                        if (daBoard.CurrentUser != null && daBoard.CurrentUser.ContactSys == status.ContactSys)
                        {
                            isCurrentUser = true;
                        }

                        ui.StatusSys = status.StatusSys;
                        // The counter color applies once the counter flag is set and the return
                        // time has passed; for example, with a return time of 14:00 it shows from
                        // 14:00 on.
                        if (status.counter && DateTime.Now >= status.DateReturning)
                        {
                            ui.ColorCode = statusdb.CounterColorCode;
                        }
                        else
                        {
                            ui.ColorCode = statusdb.ColorCode;
                        }
                    }
                    ui.ChatOnline = status.ChatStatus;
                    ui.DateUpdated = status.DateUpdated;
                    ui.DateReturning = status.DateReturning;
                    ui.OriginalComment = status.Comment;
                    ui.UpdatedByName = DAUser.CurrentObject.NameByUserSys(status.UserSys);
                    ui.LocationSys = status.LocationSys;
                    ui.LocationName = DALocation.CurrentObject.NameBySys(ui.LocationSys);
                    ui.CustomerSys = status.AccountSys;
                    ui.CustomerAccountName = DAAccount.CurrentObject.NameBySys(ui.CustomerSys);
                    ui.Counter = status.Counter;
                    // True when the contact appears in DAUserContact.
                    ui.MyFriend = DAUserContact.CurrentObject.IndexOf(ui.ContactSys) != -1;
                    ui.SignInTime = status.SignInTime;
                    ui.SkypeUserName = status.SkypeUserName;
                    ui.PhoneStatus = status.PhoneStatus;
                    ui.WaitTimeEndDate = status.WaitTimeEndDate;
                    // A year of 1901 or earlier is treated as no date and stored as null; the
                    // start date below follows the same rule.
                    if (ui.WaitTimeEndDate != null && ui.WaitTimeEndDate.Value.Year <= 1901)
                    {
                        ui.WaitTimeEndDate = null;
                    }
                    ui.WaitTimeStartDate = status.WaitTimeStartDate;
                    if (ui.WaitTimeStartDate != null && ui.WaitTimeStartDate.Value.Year <= 1901)
                    {
                        ui.WaitTimeStartDate = null;
                    }

                    // Raised only when the current user's row has a known status, once for each
                    // matching row.
                    if (isCurrentUser && CurrentUserStatusChanged != null)
                    {
                        CurrentUserStatusChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Static, so subscribers are shared by all instances; the sender is the instance doing the
        /// merge.
        /// </summary>
        public static event EventHandler CurrentUserStatusChanged;
        
        public override DataSet DataSet
        {
            // Reading this always throws; status data lives on DAUser's UserInfo objects.
            get { throw new Exception("No DataSet For DACurrentStatus"); }
        }

        public override List<BDCurrentStatus> List
        {
            get { throw new Exception("No List For DACurrentStatus"); }
        }

        public override void Init()
        {
            base.Init();
            LastUpdated = queryStartedDate = new DateTime(2000, 1, 1);
        }

        protected override int Compare(BDCurrentStatus x, BDCurrentStatus y)
        {
            // Treats every pair as equal.
            return 0;
        }
    }
}
