/*
 * Runs a two-way sync between a local database and a server on a BackgroundWorker.
 * SynchronizeAsync queues a run mode and starts the worker. BWorker_DoWork then checks the
 * settings, tests both connections, logs in and uploads flagged local rows. In Full mode it also
 * fetches the server tables into the server* lists, downloads pictures and rewrites the local
 * tables from those lists. Progress and completion reach callers through ProgressChanged and
 * SynchronizationCompleted, or go to Trace when nobody subscribes. A resync flag, set when
 * SynchronizeAsync is called during a run, makes the loop start again.
 */
using System;
using System.Collections.Generic;
using HelperLibrary;
using JalvoBex.BasicData;
using System.ComponentModel;
using GlobalLibrary;
using System.IO;
using System.Drawing;
using System.Data;
using System.Threading.Tasks;
using System.Net;
using System.Net.NetworkInformation;
using System.Linq;

namespace JalvoBex
{
    public class SyncEngine : IDisposable
    {
        /// <summary>
        /// Runs BWorker_DoWork off the calling thread; after Dispose it is null, which IsBusy
        /// checks for.
        /// </summary>
        private BackgroundWorker bWorker = new BackgroundWorker();
        /// <summary>
        /// Run modes requested through SynchronizeAsync that no pass has taken yet. Each pass of
        /// BWorker_DoWork pops one and may clear the rest.
        /// </summary>
        private ArrayListSlim<SyncEngineRunMode> nextRunModeList = new ArrayListSlim<SyncEngineRunMode>(true, 100);

        /// <summary>
        /// Server-side access object, set up by Login through Init and then used for all server
        /// queries in the pass.
        /// </summary>
        private DAServer daServer = new DAServer();
        private DALocal daLocal = new DALocal();

        /// <summary>
        /// Server rows loaded by GetServerTables and kept until the update steps compare them with
        /// the local tables. ClearServerTablesLists empties them.
        /// </summary>
        private List<BDStatusTypes> serverStatusTypes = new List<BDStatusTypes>();
        private List<BDGroup> serverGroups = new List<BDGroup>();
        private List<BDLocation> serverLocations = new List<BDLocation>();
        private List<BDStatus> serverStatuses = new List<BDStatus>();
        private List<BDUsersStatuses> serverUsersStatuses = new List<BDUsersStatuses>();
        private List<BDDataTypeFormats> serverDataTypeFormats = new List<BDDataTypeFormats>();
        private List<BDCustomColumns> serverCustomColumns = new List<BDCustomColumns>();
        private List<BDRollCallViews> serverRollCallViews = new List<BDRollCallViews>();
        private List<BDRollCallHeaders> serverRollCallHeaders = new List<BDRollCallHeaders>();
        private List<BDRollCallDetails> serverRollCallDetails = new List<BDRollCallDetails>();
        private List<BDUserTypes> serverUserTypes = new List<BDUserTypes>();
        private List<BDVersions> serverVersions = new List<BDVersions>();
        /// <summary>
        /// Exposes the versions list read by the last Full pass; it comes from the twelfth result
        /// table and is empty after a failed fetch or Dispose.
        /// </summary>
        public List<BDVersions> ServerVersions { get { return serverVersions; } }

        /// <summary>
        /// Holds the last reported percentage, so ReportProgress calls without a value repeat it.
        /// SynchronizeAsync resets it to 0 before a new run.
        /// </summary>
        private int lastProgressPercentage;

        
        /// <summary>
        /// Set by SynchronizeAsync when it is called while the worker is busy, and cleared at the
        /// start of each pass. While it is true, the do-while runs again, and a queued Full request
        /// makes the rest of the current pass be skipped.
        /// </summary>
        private bool resync;

        /// <summary>
        /// The SyncEngine must be disposed after use
        /// </summary>
        public SyncEngine()
        {
            // Full is the starting mode until the first pass pops a requested mode.
            RunMode = SyncEngineRunMode.Full;
            bWorker.DoWork += BWorker_DoWork;
            bWorker.RunWorkerCompleted += BWorker_RunWorkerCompleted;
        }

        public SyncEngineRunMode RunMode { get; protected set; }

        /// <summary>
        /// Raised by the BackgroundWorker when DoWork returns or throws. Without a subscriber, a
        /// failed run is only written to Trace, so the exception is not rethrown to anyone.
        /// </summary>
        protected virtual void BWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (SynchronizationCompleted != null)
            {
                SynchronizationCompleted.Invoke(this, e);
            }
            else
            {
                if (e.Error != null) { System.Diagnostics.Trace.WriteLine("[SyncEngine]: " + ExceptionEx.ToStringRecursive(e.Error)); }
            }
        }

        /// <summary>
        /// The loop body is one sync pass. Any exception from a step ends the whole run, and the
        /// worker passes it to BWorker_RunWorkerCompleted through e.Error.
        /// </summary>
        protected virtual void BWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            do
            {
                // Full is the fallback when nothing was queued, so a pass always has a mode.
                RunMode = SyncEngineRunMode.Full;
                resync = false;
                if (nextRunModeList.Count > 0)
                {
                    RunMode = nextRunModeList.Pop();
                }
                // Merges extra queued requests. Example: with UploadLocalChangesToServerOnly
                // popped and Full still queued, the pass becomes Full and the queue is emptied. If
                // Full was popped, the other entries are dropped because a Full pass also uploads.
                // Other leftover entries stay queued and are taken only if resync starts another
                // pass.
                if (nextRunModeList.Count > 0)
                {
                    if (RunMode ==  SyncEngineRunMode.Full)
                    {
                        nextRunModeList.Clear();
                    }
                    else if (nextRunModeList.Contains(SyncEngineRunMode.Full))
                    { RunMode = SyncEngineRunMode.Full; nextRunModeList.Clear(); }
                }

                System.Diagnostics.Trace.WriteLine(string.Format("Sync Engine has started with RunMode= {0}", RunMode));

                ReportProgress("Start syncing...", 0);

                ValidatingBeforeSyncing();

                // Each guarded step runs unless a resync with a queued Full request came in during
                // this pass. In that case the remaining steps are skipped and the loop goes back
                // to pick up the newer Full request.
                if (!resync || !nextRunModeList.Contains(SyncEngineRunMode.Full))
                {
                    ReportProgress("Connecting to local DB...", 2);
                    daLocal.TestConnection();
                }

                if (!resync || !nextRunModeList.Contains(SyncEngineRunMode.Full))
                {
                    ReportProgress("Connecting to server...", 3);
                    DAServer.TestConnection(DASettings.WebServiceAddress);
                }

                if (!resync || !nextRunModeList.Contains(SyncEngineRunMode.Full))
                {
                    ReportProgress("Validating user credential...", 10);
                    // Login must come before the upload and fetch steps, because it fills
                    // DASettings.OrganizationSys and UserSys, which they put into their queries.
                    Login();
                }

                if (!resync || !nextRunModeList.Contains(SyncEngineRunMode.Full))
                {
                    ReportProgress("Checking Server Time...", 18);
                    DAServer.CheckSystemTime();
                }

                if (!resync || !nextRunModeList.Contains(SyncEngineRunMode.Full))
                {
                    ReportProgress("Uploading local changes to the server...", 20);
                    // Uploads run in every mode, before any download, so local edits reach the
                    // server before Full mode rewrites the local tables.
                    UploadLocalChangesToServer();
                }

                if (!resync || !nextRunModeList.Contains(SyncEngineRunMode.Full))
                {
                    if (RunMode == SyncEngineRunMode.Full)
                    {
                        ReportProgress("Fetching server data...", 40);
                        GetServerTables();
                        // A continue inside a do-while jumps to the while check; resync is true
                        // here, so a new pass starts with the queued Full request.
                        if (resync && nextRunModeList.Contains(SyncEngineRunMode.Full)) { continue; }

                        ReportProgress("Downloading pictures...", 60);
                        // Runs before the local update, because DownloadPictures can clear
                        // ContactPictureLocation on entries of serverUsersStatuses, and
                        // UpdateLocalChangedTables then writes those entries locally.
                        DownloadPictures(serverUsersStatuses);
                        if (resync && nextRunModeList.Contains(SyncEngineRunMode.Full)) { continue; }


                        ReportProgress("Updating local data...", 70);
                        // From here on, the steps are not guarded by the resync check, so once the
                        // local rewrite starts it finishes within this pass.
                        UpdateLocalStaticTables();

                        ReportProgress("Updating local data...", 80);
                        UpdateLocalChangedTables();
                        // Set only when the Full branch completes, so an upload-only pass does not
                        // change the last sync date.
                        DASettings.LastSynchDate = DateTime.Now;
                    }

                    // Any mode other than UploadLocalChangesToServerOnly, including Full, ends
                    // with the success message.
                    if (RunMode == SyncEngineRunMode.UploadLocalChangesToServerOnly)
                    {
                        ReportProgress("Uploaded local changes to the server.", 100);
                    }
                    else
                    {
                        ReportProgress("Synchronization completed successfully.", 100);
                    }
                }
            } while (resync);
        }

        /// <summary>
        /// Records this device on the server as one statement sent through LoadSQL. It uses the
        /// organization, the address of the first interface that is up and not loopback, the
        /// machine name and the IPv4 list from GetMachineIPs. With no such interface, macAddress is
        /// null.
        /// </summary>
        private void UpdateDeviceSyncHistoryTable()
        {
            List<string> sqlCommands = new List<string>();
            var orgSys = DASettings.OrganizationSys;
            var macAddress = NetworkInterface.GetAllNetworkInterfaces().Where(nic => nic.OperationalStatus == OperationalStatus.Up && nic.NetworkInterfaceType != NetworkInterfaceType.Loopback).Select(nic => nic.GetPhysicalAddress().ToString()).FirstOrDefault();
            var machineName = Environment.MachineName;
            var privateIP = GetMachineIPs();
            var sqlCmd = daServer.InsertUpdateDeviceSyncHistory(orgSys, macAddress, machineName, privateIP);
            sqlCommands.Add(sqlCmd);
            daServer.LoadSQL(sqlCommands, false);
        }

        public static string GetMachineIPs()
        {
            IPAddress[] ips;
            string IPs = string.Empty;
            ips = Dns.GetHostAddresses(Dns.GetHostName());
            if (ips.Length > 0)
            {
                for (int i = 0; i < ips.Length; i++)
                {
                    if (!(ips[i].IsIPv6LinkLocal || ips[i].IsIPv6Multicast || ips[i].IsIPv6SiteLocal || ips[i].ToString().Contains(":")))
                    {
                        if (IPs != string.Empty)
                        {
                            IPs += ", ";
                        }
                        IPs += ips[i].ToString();
                    }
                }
            }
            return IPs;
        }

        /// <summary>
        /// ProgressChanged is invoked directly on the calling thread, which during a sync is the
        /// worker thread, not the worker's ReportProgress path. Handlers that touch UI must marshal
        /// the call themselves.
        /// </summary>
        protected void ReportProgress(string message, int? progressPercentage = null)
        {
            if (progressPercentage.HasValue) { lastProgressPercentage = progressPercentage.Value; }

            if (ProgressChanged != null)
            {
                ProgressChanged.Invoke(this, new ProgressChangedEventArgs(lastProgressPercentage, message));
            }
            else
            {
                System.Diagnostics.Trace.WriteLine($"[SyncEngine]: Progress: {lastProgressPercentage}, Message: {message}");
            }
        }

        public event ProgressChangedEventHandler ProgressChanged;
        public event RunWorkerCompletedEventHandler SynchronizationCompleted;

        /// <summary>
        /// The checks run in order. All three settings blank gives "not configured". Otherwise a
        /// blank address gives "Invalid server address", and a blank user name or password gives
        /// the credential message.
        /// </summary>
        protected virtual void ValidatingBeforeSyncing()
        {
            if (string.IsNullOrWhiteSpace(DASettings.WebServiceAddress) && 
                string.IsNullOrWhiteSpace(DASettings.AdminUserName) && 
                string.IsNullOrWhiteSpace(DASettings.AdminPassword)) 
                
                throw new PException("Application settings are not configured yet."); 

            if (string.IsNullOrWhiteSpace(DASettings.WebServiceAddress)) 
                throw new PException("Invalid server address.");

            if (string.IsNullOrWhiteSpace(DASettings.AdminUserName) || 
                string.IsNullOrWhiteSpace(DASettings.AdminPassword))
                throw new PException("Invalid User Name or Password.");
        }

        public string CurrentServer { get; protected set; }
        public string CurrentUsername { get; protected set; }
        public string CurrentPassword { get; protected set; }

        /// <summary>
        /// Keeps the credentials used in Current* before the check, so they are set even when login
        /// fails. It then copies the organization, user, time zone offset and healthcare flag into
        /// DASettings, with a null healthcare value becoming false.
        /// </summary>
        protected virtual void Login()
        {
            CurrentServer = DASettings.WebServiceAddress;
            CurrentUsername = DASettings.AdminUserName;
            CurrentPassword = DASettings.AdminPassword;

            daServer.Init(DASettings.WebServiceAddress);
            daServer.LoginCheck(DASettings.AdminUserName, DASettings.AdminPassword, false);

            if (daServer.CurrentUser == null)
            {
                throw new PException("Invalid User Name or Password.");
            }

            DASettings.OrganizationSys = daServer.CurrentUser.OrganizationSys;
            DASettings.UserSys = daServer.CurrentUser.UserSys;
            DASettings.ServerTimeZoneOffSet = daServer.CurrentUser.ServerTimeZoneOffset;
            DASettings.HealthCare = daServer.CurrentUser.Healthcare ?? false;
            DASettings.Disconnected = false;
        }

        public bool IsBusy
        {
            get
            {
                if (bWorker == null) return false;
                return bWorker.IsBusy;
            }
        }

        /// <summary>
        /// If a run is already in progress, the request is only queued and resync is set, so the
        /// running loop takes it on its next pass instead of starting a second worker.
        /// </summary>
        public void SynchronizeAsync(SyncEngineRunMode runMode = SyncEngineRunMode.Full)
        {
            nextRunModeList.Push(runMode);

            if (IsBusy)
            {
                resync = true;
            }
            else
            {
                lastProgressPercentage = 0;
                bWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// The roll call uploads come first, then user group and location changes, then roll call
        /// views, and last the device history row. Each step commits its own server batch.
        /// </summary>
        protected virtual void UploadLocalChangesToServer()
        {
            UploadRollCallChangesToServer();
            UploadLocalUserGroupsChangesToServer();
            UploadRollCallViewChangesToServer();
            UpdateDeviceSyncHistoryTable();
        }

        /// <summary>
        /// For each local user-status row the query returns, it adds group and location change
        /// statements when the server side builds non-blank ones. It adds a local statement to
        /// clear the sync-required flag for every row, even rows that produced no server statement.
        /// </summary>
        private void UploadLocalUserGroupsChangesToServer()
        {
            List<string> SqlCommands = new List<string>();
            List<string> SqlCommandsLocals = new List<string>();
            foreach (var item in daLocal.LoadSQL<BDUsersStatuses>(daLocal.GetUsersStatusesQuery(default(int?), default(string), default(string), default(List<int>), default(List<int>),
                default(List<int>), default(int?), default(string), default(int?), default(int?), default(bool?), true, default(string), default(List<int>), default(string))))
            {
                var sqlCmd = daServer.ChangeUserGroupsQuery(item, DASettings.UserSys);
                if (!string.IsNullOrWhiteSpace(sqlCmd))
                {
                    SqlCommands.Add(sqlCmd);
                }
                sqlCmd = daServer.ChangeLocationQuery(item, DASettings.UserSys);
                if (!string.IsNullOrWhiteSpace(sqlCmd))
                {
                    SqlCommands.Add(sqlCmd);
                }
                SqlCommandsLocals.Add(daLocal.UpdateUsersStatusesSyncRequiredQuery(item.ContactSys, false));
            }
            // The server batch is sent first. If it throws, the local flag updates are never run,
            // so the rows stay flagged for the next sync.
            daServer.LoadSQL(SqlCommands, false);
            daLocal.ExecuteNonQuery(SqlCommandsLocals, true, 50);
        }

        /// <summary>
        /// Sends each local roll call view returned by the query to the server, then replaces that
        /// view's filters on the server and clears the local sync flag using the row's DateUpdated.
        /// </summary>
        protected virtual void UploadRollCallViewChangesToServer()
        {
            List<string> SqlCommands = new List<string>();
            List<string> SqlCommandsLocal = new List<string>();
            List<BDRollCallViews> localRCViews = new List<BDRollCallViews>();
            List<BDRollCallViewFilters> localRCVFilters = new List<BDRollCallViewFilters>();
            List<Task> tasks = new List<Task>();

            #region Getting objects from local to later compare
            SqlCommandsLocal.Add(daLocal.GetRollCallViewsQuery(default(Guid?), default(int?), default(string), default(bool?), default(int?), default(int?), true, default(string)));
            SqlCommandsLocal.Add(daLocal.GetRollCallViewFiltersQuery(default(Guid?), default(Guid?), default(int?), default(int?)));
            // Both queries go in one batch, so result table 0 holds the views and table 1 the
            // filters, in the order they were added.
            var data = daLocal.LoadSQL(SqlCommandsLocal, true);
            SqlCommandsLocal.Clear();
            try
            {
                if (data != null && data.Tables.Count > 0)
                {
                    tasks.Add(Task.Factory.StartNew(() => { localRCViews = data.Tables[0].ToList<BDRollCallViews>(); }));
                    tasks.Add(Task.Factory.StartNew(() => { localRCVFilters = data.Tables[1].ToList<BDRollCallViewFilters>(); }));
                    // Each task writes its own list, and WaitAll makes both lists complete before
                    // the data set is disposed in finally.
                    Task.WaitAll(tasks.ToArray());
                }
            }
            finally
            {
                if (data != null)
                {
                    data.Dispose();
                    data = null;
                }
            }
            #endregion

            foreach (var rcv in localRCViews)
            {
                SqlCommands.Add(daServer.InsertUpdateRollCallViewsQuery(rcv));

                var RCVFilters = localRCVFilters.Where(x => x.RollCallViewSys == rcv.RollCallViewSys).ToList<BDRollCallViewFilters>();
                // Deletes every server filter of the view before inserting the local ones, so the
                // server ends up with exactly the local filter set, including none.
                SqlCommands.Add(daServer.DeleteRollCallViewFiltersQuery(null, rcv.RollCallViewSys));
                foreach (var RCVFilter in RCVFilters)
                {
                    SqlCommands.Add(daServer.InsertUpdateRollCallViewFiltersQuery(RCVFilter));
                }
                SqlCommandsLocal.Add(daLocal.UpdateRollCallViewSyncRequiredQuery(rcv.RollCallViewSys, rcv.DateUpdated, false));
            }

            daServer.LoadSQL(SqlCommands, false);
            daLocal.ExecuteNonQuery(SqlCommandsLocal, true, 50);
        }

        /// <summary>
        /// Uploads local roll call headers with their filters, and details, the same way as views.
        /// It then appends a cleanup statement that runs after the flag updates in the same local
        /// batch.
        /// </summary>
        protected virtual void UploadRollCallChangesToServer()
        {
            List<string> SqlCommands = new List<string>();
            List<string> SqlCommandsLocals = new List<string>();
            List<BDRollCallHeaders> localRCHeaders = new List<BDRollCallHeaders>();
            List<BDRollCallDetails> localRCDetails = new List<BDRollCallDetails>();
            List<BDRollCallFilters> localRCFilters = new List<BDRollCallFilters>();
            List<Task> tasks = new List<Task>();

            #region Getting objects from local to later compare
            SqlCommandsLocals.Add(daLocal.GetRollCallHeadersQuery(default(Guid?), default(int?), default(int?), default(bool?), default(bool?), default(bool?), default(bool?), default(int?), default(int?), default(bool?), true, default(int?), default(string)));
            SqlCommandsLocals.Add(daLocal.GetRollCallDetailsQuery(default(Guid?), default(Guid?), default(int?), default(bool?), true, default(string), default(bool?)));
            SqlCommandsLocals.Add(daLocal.GetRollCallFiltersQuery(default(Guid?), default(Guid?), default(int?), default(int?)));
            // Result tables 0, 1 and 2 are headers, details and filters, matching the order the
            // three queries were added.
            var data = daLocal.LoadSQL(SqlCommandsLocals, true);
            SqlCommandsLocals.Clear();
            try
            {
                if (data != null && data.Tables.Count > 0)
                {
                    tasks.Add(Task.Factory.StartNew(() => { localRCHeaders = data.Tables[0].ToList<BDRollCallHeaders>(); }));
                    tasks.Add(Task.Factory.StartNew(() => { localRCDetails = data.Tables[1].ToList<BDRollCallDetails>(); }));
                    tasks.Add(Task.Factory.StartNew(() => { localRCFilters = data.Tables[2].ToList<BDRollCallFilters>(); }));
                    Task.WaitAll(tasks.ToArray());
                }
            }
            finally
            {
                if (data != null)
                {
                    data.Dispose();
                    data = null;
                }
            }
            #endregion

            foreach (var header in localRCHeaders)
            {
                SqlCommands.Add(daServer.InsertUpdateRollCallHeadersQuery(header));
                SqlCommandsLocals.Add(daLocal.UpdateRollCallHeaderSyncRequiredQuery(header.RollCallHeaderSys, header.DateUpdated, false, false));

                var RCFilters = localRCFilters.Where(x => x.RollCallHeaderSys == header.RollCallHeaderSys).ToList<BDRollCallFilters>();
                SqlCommands.Add(daServer.DeleteRollCallFiltersQuery(null, header.RollCallHeaderSys));
                foreach (var filter in RCFilters)
                {
                    SqlCommands.Add(daServer.InsertUpdateRollCallFiltersQuery(filter));
                }
            }

            foreach (var details in localRCDetails)
            {
                bool forcedDateUpdated = false;
                // Flags details changed within 30 seconds of now, in either direction, for the
                // server insert. Example: DateUpdated 10:00:05 and now 10:00:20 give 15 seconds,
                // so forcedDateUpdated is true; 10:00:40 against 10:00:05 gives 35 seconds, so it
                // is false.
                if (Math.Abs((details.DateUpdated - DateTime.Now).TotalSeconds) < 30)
                {
                    forcedDateUpdated = true;
                }

                SqlCommands.Add(daServer.InsertUpdateRollCallDetailsQuery(details, forcedDateUpdated));
                SqlCommandsLocals.Add(daLocal.UpdateRollCallDetailSyncRequiredQuery(details.RollCallDetailSys, details.DateUpdated, false));
            }
            SqlCommandsLocals.Add(daLocal.CleanUpRollCallsQuery());

            daServer.LoadSQL(SqlCommands, false);
            daLocal.ExecuteNonQuery(SqlCommandsLocals, true, 50);
        }

        /// <summary>
        /// Compares one table and runs its local statements in one ExecuteNonQuery call, skipping
        /// the call when there is nothing to change.
        /// </summary>
        protected virtual void UpdateTable<T>(List<T> serverItems, string localSelectQuery,
            QueryActionDelegate<T> localInsertUpdateDelegate, QueryActionDelegate<T> localDeleteDelegate) where T : class
        {
            var SqlCommandsTask = Compare2Lists<T>(serverItems, localSelectQuery, localInsertUpdateDelegate, localDeleteDelegate);
            if (SqlCommandsTask.Count > 0)
                daLocal.ExecuteNonQuery(SqlCommandsTask, true, 50);
        }

        /// <summary>
        /// Builds, without running them, the local statements that make one local table match
        /// serverItems. T has to implement both IComparer&lt;T&gt; and IEqualityComparer and have a
        /// parameterless constructor; otherwise creating the comparer instance or the casts below
        /// throw. The returned list holds delete statements first, then insert-or-update
        /// statements.
        /// </summary>
        protected virtual List<string> Compare2Lists<T>(List<T> serverItems, string localSelectQuery,
            QueryActionDelegate<T> localInsertUpdateDelegate, QueryActionDelegate<T> localDeleteDelegate) where T : class
        {
            var SqlCommandsTask = new List<string>();
            Compare2Lists<T> binList = new Compare2Lists<T>();
            List<T> localItems;
            var Comparer = Activator.CreateInstance<T>();

            //load local items
            localItems = daLocal.LoadSQL<T>(localSelectQuery);
            //compare them
            binList.Analyze(localItems, serverItems, (IComparer<T>)Comparer, (System.Collections.IEqualityComparer)Comparer);

            //remove local items that are not on server
            foreach (var item in binList.NewListA)
            {
                var itemSync = item as IBDSyncItem;
                // Local rows still marked SyncRequired are kept even when the server lacks them,
                // so pending local edits are not lost before they are uploaded.
                if (itemSync != null && itemSync.SyncRequired == true) continue;
                SqlCommandsTask.Add(localDeleteDelegate(item));
            }

            //insert/update local items
            foreach (var item in binList.NewListB)
                SqlCommandsTask.Add(localInsertUpdateDelegate(item));
            // Both lists from the analysis go through the same insert-or-update delegate, so that
            // delegate must handle rows that already exist locally as well as new ones.
            foreach (var item in binList.UnmatchedListB)
                SqlCommandsTask.Add(localInsertUpdateDelegate(item));

            return SqlCommandsTask;
        }

        /// <summary>
        /// Each reference table is compared and committed on its own, in this order, so an
        /// exception in one leaves the tables before it already updated.
        /// </summary>
        protected virtual void UpdateLocalStaticTables()
        {
            UpdateTable<BDStatusTypes>(serverStatusTypes, daLocal.GetStatusTypesQuery(default(int?), 1), daLocal.InsertUpdateStatusTypesQuery, daLocal.DeleteStatusTypesQuery);
            UpdateTable<BDUserTypes>(serverUserTypes, daLocal.GetUserTypesQuery(), daLocal.InsertUpdateUserTypesQuery, daLocal.DeleteUserTypesQuery);
            UpdateTable<BDDataTypeFormats>(serverDataTypeFormats, daLocal.GetDataTypeFormatsQuery(), daLocal.InsertUpdateDataTypeFormatsQuery, daLocal.DeleteDataTypeFormatsQuery);
            UpdateTable<BDGroup>(serverGroups, daLocal.GetGroupsQuery(), daLocal.InsertUpdateGroupsQuery, daLocal.DeleteGroupsQuery);
            UpdateTable<BDLocation>(serverLocations, daLocal.GetLocationsQuery(), daLocal.InsertUpdateLocationsQuery, daLocal.DeleteLocationsQuery);
            UpdateTable<BDStatus>(serverStatuses, daLocal.GetStatusesQuery(default(int?), 1), daLocal.InsertUpdateStatusesQuery, daLocal.DeleteStatusesQuery);
            UpdateTable<BDCustomColumns>(serverCustomColumns, daLocal.GetCustomColumnsQuery(default(int?), true), daLocal.InsertUpdateCustomColumnsQuery, daLocal.DeleteCustomColumnsQuery);
        }

        /// <summary>
        /// The four compares run in parallel and each loads its own local table. Their statements
        /// are then collected in task order and run as one local batch, so either all four tables
        /// are written or, if any compare throws, none are.
        /// </summary>
        protected virtual void UpdateLocalChangedTables()
        {
            //update local tables
            var SqlCommands = new List<string>();

            //UsersStatuses, RollCallViews, RollCallHeaders and RollCallDetails are compared in different threads
            var tasks = new List<Task<List<string>>>
            {
                //UpdateStatuses
                Task.Factory.StartNew(() => Compare2Lists<BDUsersStatuses>(serverUsersStatuses, daLocal.GetUsersStatusesQuery(), daLocal.InsertUpdateUsersStatusesQuery, daLocal.DeleteUsersStatusesQuery)),
                //UpdateRollCallViews
                Task.Factory.StartNew(() => Compare2Lists<BDRollCallViews>(serverRollCallViews, daLocal.GetRollCallViewsQuery(), daLocal.InsertUpdateRollCallViewsQuery, daLocal.DeleteRollCallViewsQuery)),
                //UpdateRollCallHeaders
                Task.Factory.StartNew(() => Compare2Lists<BDRollCallHeaders>(serverRollCallHeaders, daLocal.GetRollCallHeadersQuery(), daLocal.InsertUpdateRollCallHeadersQuery, daLocal.DeleteRollCallHeadersQuery)),
                //UpdateRollCallDetails
                Task.Factory.StartNew(() => Compare2Lists<BDRollCallDetails>(serverRollCallDetails, daLocal.GetRollCallDetailsQuery(), daLocal.InsertUpdateRollCallDetailsQuery, daLocal.DeleteRollCallDetailsQuery))
            };
            // WaitAll rethrows any compare failure as an AggregateException, before any statement
            // is run.
            Task.WaitAll(tasks.ToArray());

            foreach (var task in tasks)
            {
                if (task.Result.Count > 0) SqlCommands.AddRange(task.Result);
            }

            if (SqlCommands.Count > 0)
                daLocal.ExecuteNonQuery(SqlCommands, true, 50); 
        }

        /// <summary>
        /// Fetches all twelve server tables in one batch, and result table i matches the i-th
        /// command added below. The roll call views, headers and details are kept only when they
        /// match a view or header that already exists locally, so the download never adds new roll
        /// calls.
        /// </summary>
        protected virtual void GetServerTables()
        {
            List<string> commands = new List<string>();
            List<Task> tasks = new List<Task>();

            //Get a list of local RollCallHeaders that will be used for filter the lists below
            List<Guid> localRollCallHeaders = daLocal.LoadSQL<BDRollCallHeaders>(daLocal.GetRollCallHeadersQuery()).Select(x => x.RollCallHeaderSys).OrderBy(x => x).ToList();
            List<Guid> localRollCallViews = daLocal.LoadSQL<BDRollCallViews>(daLocal.GetRollCallViewsQuery()).Select(x => x.RollCallViewSys).OrderBy(x => x).ToList();

            DataSet ds = null;

            commands.Add(daServer.GetAvailableStatusTypesQuery(DASettings.OrganizationSys));
            commands.Add(daServer.GetOrganizationGroupsQuery(DASettings.OrganizationSys));
            commands.Add(daServer.GetOrganizationLocationsQuery(DASettings.OrganizationSys));
            commands.Add(daServer.GetAvailableStatusesQuery(DASettings.OrganizationSys));
            commands.Add(daServer.GetUserStatusesQuery(DASettings.OrganizationSys, 2));
            commands.Add(daServer.GetDataTypeFormatsQuery());
            commands.Add(daServer.SearchCustomColumnsQuery(DASettings.OrganizationSys));
            commands.Add(daServer.GetRollCallViewsQuery(DASettings.OrganizationSys));
            commands.Add(daServer.GetRollCallHeadersQuery(null, true, false, DASettings.OrganizationSys));
            commands.Add(daServer.GetRollCallDetailsQuery(null, null, true, DASettings.OrganizationSys));
            commands.Add(daServer.GetUserTypesQuery());
            commands.Add(daServer.GetVersionsCheckQuery(0, 1));
            try
            {
                ds = daServer.LoadSQL(commands, true);
                if (ds != null && ds.Tables.Count > 0)
                {

                    tasks.Add(Task.Factory.StartNew(() => { serverStatusTypes = ds.Tables[0].ToList<BDStatusTypes>(); }));
                    tasks.Add(Task.Factory.StartNew(() => { serverGroups = ds.Tables[1].ToList<BDGroup>(); }));
                    tasks.Add(Task.Factory.StartNew(() => { serverLocations = ds.Tables[2].ToList<BDLocation>(); }));
                    tasks.Add(Task.Factory.StartNew(() => { serverStatuses = ds.Tables[3].ToList<BDStatus>(); }));
                    tasks.Add(Task.Factory.StartNew(() => { serverUsersStatuses = ds.Tables[4].ToList<BDUsersStatuses>(); }));
                    tasks.Add(Task.Factory.StartNew(() => { serverDataTypeFormats = ds.Tables[5].ToList<BDDataTypeFormats>(); }));
                    tasks.Add(Task.Factory.StartNew(() => { serverCustomColumns = ds.Tables[6].ToList<BDCustomColumns>(); }));
                    tasks.Add(Task.Factory.StartNew(() => { serverRollCallViews = ds.Tables[7].ToList<BDRollCallViews>().Where(x => localRollCallViews.Contains(x.RollCallViewSys)).ToList(); }));
                    tasks.Add(Task.Factory.StartNew(() => { serverRollCallHeaders = ds.Tables[8].ToList<BDRollCallHeaders>().Where(x => localRollCallHeaders.Contains(x.RollCallHeaderSys)).ToList(); }));
                    // Details are matched by their header key against local headers, not against
                    // the filtered server headers.
                    tasks.Add(Task.Factory.StartNew(() => { serverRollCallDetails = ds.Tables[9].ToList<BDRollCallDetails>().Where(x => localRollCallHeaders.Contains(x.RollCallHeaderSys)).ToList(); }));
                    tasks.Add(Task.Factory.StartNew(() => { serverUserTypes = ds.Tables[10].ToList<BDUserTypes>(); }));
                    tasks.Add(Task.Factory.StartNew(() => { serverVersions = ds.Tables[11].ToList<BDVersions>(); }));

                    Task.WaitAll(tasks.ToArray());
                }
                else
                {
                    // With no result tables, the cached lists are emptied so later steps do not
                    // reuse data from an earlier pass.
                    ClearServerTablesLists();
                }
            }
            finally
            {
                localRollCallHeaders = null;
                commands = null;
                if (ds != null)
                {
                    ds.Dispose();
                    ds = null;
                }
            }
        }

        protected virtual void ClearServerTablesLists()
        {
            serverStatusTypes.Clear();
            serverGroups.Clear();
            serverLocations.Clear();
            serverStatuses.Clear();
            serverUsersStatuses.Clear();
            serverDataTypeFormats.Clear();
            serverCustomColumns.Clear();
            serverRollCallViews.Clear();
            serverRollCallHeaders.Clear();
            serverRollCallDetails.Clear();
            serverUserTypes.Clear();
            serverVersions.Clear();
        }
        
        /// <summary>
        /// Keeps the picture folder in line with userList. Existing files are reused, missing ones
        /// are downloaded, and every other file in the folder is deleted at the end. availableFiles
        /// is filled with BinaryAdd so that BinarySearch in the last loop works on sorted names.
        /// </summary>
        protected virtual void DownloadPictures(List<BDUsersStatuses> userList)
        {
            ArrayList<string> availableFiles = new ArrayList<string>();

            if (!Directory.Exists(Global.UserPicturesPath))
                Directory.CreateDirectory(Global.UserPicturesPath);

            foreach (var user in userList)
            {
                if (!string.IsNullOrWhiteSpace(user.ContactPictureLocation))
                {
                    // Only the file name part of the stored location is used, so two users whose
                    // locations share a file name map to the same local file.
                    string FileName = System.IO.Path.Combine(Global.UserPicturesPath, Path.GetFileName(user.ContactPictureLocation));

                    if (File.Exists(FileName))
                    {
                        availableFiles.BinaryAdd(Path.GetFileName(FileName));
                    }
                    else
                    {
                        Image img = DownloadPicture(user.ContactPictureLocation);
                        try
                        {
                            if (img != null)
                            {
                                availableFiles.BinaryAdd(Path.GetFileName(FileName));
                                img.Save(FileName);
                            }
                            else
                            {
                                // A failed download clears the location on the server-list entry,
                                // so the local users table later stores no picture for that user.
                                user.ContactPictureLocation = null;
                            }
                        }
                        finally
                        {
                            if (img != null)
                            {
                                img.Dispose();
                                img = null;
                            }
                        }
                    }
                }
            }

            // Deletes every file in the folder whose name was not recorded above, including files
            // of users no longer in the list.
            foreach (string element in Directory.GetFiles(Global.UserPicturesPath))
            {
                if (availableFiles.BinarySearch(System.IO.Path.GetFileName(element)) < 0) File.Delete(element);
            }
        }

        /// <summary>
        /// Fetches the picture bytes from the server and turns them into an Image; a null result
        /// makes DownloadPictures clear the user's picture location.
        /// </summary>
        protected Image DownloadPicture(string fileName)
        {
            //Download the image
            return DAServer.ConvertBytesToImage(daServer.DownloadPicture(fileName), fileName);
        }

        /// <summary>
        /// Unhooks and disposes the worker and the server access object and empties the cached
        /// server lists. After this, IsBusy reports false.
        /// </summary>
        public void Dispose()
        {
            bWorker.DoWork -= BWorker_DoWork;
            bWorker.RunWorkerCompleted -= BWorker_RunWorkerCompleted;
            bWorker.Dispose();
            bWorker = null;
            daServer.Dispose();
            daServer = null;
            ClearServerTablesLists();
        }
    }
}
