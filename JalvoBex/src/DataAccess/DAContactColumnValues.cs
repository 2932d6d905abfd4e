/*
 * Caches custom column values per contact and replaces the base reload, so new rows are merged by
 * contact and custom column instead of by record key. InternalReload adopts the first result as it
 * is, then merges later results, drops values for contacts no longer present in DAUser, sorts, and
 * raises DataChanged. Date values are adjusted after each fetch. The query methods return filtered
 * copies taken while the shared list is locked.
 */
using System;
using System.Data;
using HelperLibrary;
using System.Collections.Generic;
using System.Linq;
using JalvoBex.BasicData;
using System.Diagnostics;

namespace JalvoBex.DataAccess
{
    public class DAContactColumnValues: DataAccessBase<BDContactColumnValues>
    {
        private static DAContactColumnValues currentObject;
        public static DAContactColumnValues CurrentObject
        {
            get
            {
                if (currentObject == null)
                {
                    currentObject = new DAContactColumnValues();
                }
                return currentObject;
            }
        }

        

        protected override void InternalReload(DABoard daBoard, DataAccessEventArgs e)
        {
            try
            {
                // Set before parsing, so it stays true even if the rest of this method throws.
                loadedFirstTime = true;
                this.daBoard = daBoard;
                List<BDContactColumnValues> list = GetListFromDataSet(e.DsCopy);
                int recordCount = 0;
                if (list != null)
                {
                    recordCount = list.Count;
                }
                lock (this.list)
                {
                    // The first load takes the new list and data set unchanged; later loads merge
                    // into the existing list.
                    if (dataSet == null)
                    {
                        this.list = list;
                        dataSet = e.DsCopy;
                    }
                    else
                    {
                        if (e.ReloadAll && this.list != null)
                        {
                            // On a full reload, entries whose Sys is missing from the new result
                            // are removed; iterating backwards keeps RemoveAt from skipping items.
                            for (int i = this.list.Count - 1; i >= 0; i--)
                            {
                                if (IndexOf(list, ((IBasicData)this.list[i]).Sys) < 0)
                                {
                                    this.list.RemoveAt(i);
                                }
                            }
                        }

                        foreach (BDContactColumnValues bdCCV in list)
                        {
                            // Merge replaces the entry with the same ContactSys and
                            // CustomColumnSys, or appends the value if there is none.
                            Merge(bdCCV);
                        }
                    }

                    //Remove Contact Column which are not in contact list.
                    for (int i = 0; i < this.list.Count; i++)
                    {
                        // Values for contacts that DAUser does not list are dropped, so DAUser
                        // should be loaded before this list; i-- re-checks the index after
                        // RemoveAt shifts the next item into it.
                        if (DAUser.CurrentObject.IndexOf(this.list[i].ContactSys) < 0)
                        {
                            this.list.RemoveAt(i);
                            i--;
                        }
                    }

                    this.list.Sort(Compare);
                }
                try
                {
                    // Errors from event handlers are only traced, so a failing subscriber does not
                    // fail the reload.
                    InvokeDataChanged();
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(string.Format("Error firing event Basic Data: {0}<{1}>, Exception: {2}", GetType().Name, typeof(BDContactColumnValues).Name, AdvMessageBox.PrintExceptionRec(ex)));
                }
                Trace.WriteLine(string.Format("[Basic Data Loaded]: {0}<{1}>, Count: {2}", GetType().Name, typeof(BDContactColumnValues).Name, recordCount));

            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("Error Loading Basic Data: {0}<{1}>, Exception: {2}", GetType().Name, typeof(BDContactColumnValues).Name, AdvMessageBox.PrintExceptionRec(ex)));
                // Any other failure is traced and rethrown inside a wrapper, with the original as
                // the inner exception.
                throw new Exception(string.Format("Error Loading Basic Data: {0}<{1}>", GetType().Name, typeof(BDContactColumnValues).Name), ex);
            }
        }

        public override string GetReloadQuery(DataAccessEventArgs e)
        {
            ArrayList<Item> parameters = new ArrayList<Item>();
            parameters.Add(new Item("OrganizationSys", daBoard.CurrentUser.OrganizationSys));
            return "EXEC dbo.eb_GetContactColumnValues " + daBoard.PrepareParameters(parameters);
        }

        protected override void AfterReloadDataSet(System.Data.DataSet ds)
        {
            base.AfterReloadDataSet(ds);
            // Runs after the base handling, on the same data set passed by reference.
            daBoard.ApplyDateOffsetCalculations_CustomColumnValues(ref ds);
        }

        public List<BDContactColumnValues> FindByContactSys(int contactSys, bool isStatusValue)
        {
            List<BDContactColumnValues> lst = new List<BDContactColumnValues>();
            // Holds a lock on the cached list while scanning it; the result is a new list.
            lock (CurrentObject.List)
            {
                foreach (BDContactColumnValues bdCCV in CurrentObject.List)
                {
                    if (bdCCV.ContactSys == contactSys && bdCCV.IsStatusValue == isStatusValue)
                    {
                        lst.Add(bdCCV);
                    }
                }
            }
            return lst;
        }

        public List<BDContactColumnValues> GetList(List<UserInfo> users = null)
        {
            List<BDContactColumnValues> lst = new List<BDContactColumnValues>();
            lock (CurrentObject.List)
            {
                foreach (BDContactColumnValues bdCCV in CurrentObject.List)
                {
                    // A null users argument returns every value; otherwise only values whose
                    // ContactSys appears in users are kept, found by a linear scan for each value.
                    if (users == null || users.FirstOrDefault(u => u.ContactSys == bdCCV.ContactSys) != null)
                    {
                        lst.Add(bdCCV);
                    }
                }
            }
            return lst;
        }

        protected override bool UseMerge
        {
            get { return true; }
        }

        protected override void Merge(BDContactColumnValues bdCCV)
        {
            int index = -1;
            // Linear search, so merging n new values into m existing ones costs about n×m
            // comparisons.
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].ContactSys == bdCCV.ContactSys &&
                    list[i].CustomColumnSys == bdCCV.CustomColumnSys)
                {
                    index = i;
                    break;
                }
            }
            if(index > -1)
            {
                list[index] = bdCCV;
            }
            else
            {
                list.Add(bdCCV);
            }
        }
    }
}
