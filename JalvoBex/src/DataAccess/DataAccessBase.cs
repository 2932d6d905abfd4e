using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Data;
using HelperLibrary;
using System.IO;
using System.Web;
using JalvoBex.BasicData;

namespace JalvoBex.DataAccess
{
    /// <summary>
    /// provides a base class for JalvoBex DataAccess Classes.
    /// </summary>
    public abstract class DataAccessBase<T> : IDataAccess
    {
        /// <summary>
        /// Gets if the cache system is enabled.
        /// </summary>
        protected virtual bool EnableCache
        {
            get
            {
                // With no board or settings yet, caching counts as enabled; the other conditions
                // in TrySaveCache and TryLoadCache still have to hold.
                if (daBoard == null || daBoard.DASettings == null)
                {
                    return true;
                }
                return daBoard.DASettings.EnableCache;
            }
        }

        /// <summary>
        /// Gets the web address of the board.
        /// </summary>
        protected virtual string WebAddress
        {
            get
            {
                // A null URL becomes an empty string, so the IsNullOrEmpty checks in the cache
                // methods turn caching off.
                if (daBoard == null || daBoard.URL == null)
                {
                    return string.Empty;
                }
                return daBoard.URL;
            }
        }

        /// <summary>
        /// Gets the sys of the current user.
        /// </summary>
        protected virtual int? UserSys
        {
            get
            {
                if (daBoard == null || daBoard.CurrentUser == null)
                {
                    return null;
                }
                return daBoard.CurrentUser.UserSys;
            }
        }

        /// <summary>
        /// Gets the directory based on the UserSys
        /// </summary>
        protected virtual string CacheDirectory
        {
            get
            {
                // The folder name is the Base64 text of the user sys, upper-cased, so each user
                // gets a separate cache folder. With no user the sys defaults to 0, but both cache
                // methods return early when UserSys is null.
                return string.Format("{0}\\Cache\\{1}", Globals.AppDataPath, Convert.ToBase64String(Encoding.UTF8.GetBytes(Convert.ToString(this.UserSys.GetValueOrDefault()))).ToUpper());
            }
        }

        /// <summary>
        /// Gets the name of cache file.
        /// </summary>
        protected virtual string CacheFileName
        {
            get
            {
                // One file per concrete data-access class inside the user's folder. Two subclasses
                // with the same type name would share a file.
                return Path.Combine(this.CacheDirectory, this.GetType().Name);
            }
        }

        /// <summary>
        /// Indicates if the cache file exists.
        /// </summary>
        protected virtual bool CacheFileExists
        {
            get
            {
                return File.Exists(this.CacheFileName);
            }
        }

        /// <summary>
        /// Tries to save cahe into a file located in Application Data folder.
        /// </summary>
        /// <returns></returns>
        public virtual bool TrySaveCache(DABoard daBoard)
        {
            this.daBoard = daBoard;
            string webAddress = this.WebAddress;
            // The board must be set before these checks, because every property read here goes
            // through daBoard.
            if (!this.EnableCache || this.UserSys == null || string.IsNullOrEmpty(webAddress) || this.dataSet == null)
                return false;
            DAEncryption encryption = new DAEncryption();
            DirectoryInfo directoryInfo = new DirectoryInfo(this.CacheDirectory);
            if (!directoryInfo.Exists)
                directoryInfo.Create();
            // FileMode.Create truncates an existing file, so a failed write leaves a partial file
            // behind. TryLoadCache then fails when it reads the header.
            using (BinaryWriter binaryWriter = new BinaryWriter(File.Open(this.CacheFileName, FileMode.Create)))
            {
                // Header order is settings version, web address, user sys. TryLoadCache reads the
                // same three fields in the same order, so both methods must change together.
                binaryWriter.Write(Convert.ToBase64String(encryption.Encrypt(this.daBoard.DASettings.Version)));
                binaryWriter.Write(Convert.ToBase64String(encryption.Encrypt(webAddress)));
                binaryWriter.Write(Convert.ToBase64String(encryption.Encrypt(this.UserSys.Value.ToString())));
                // Merged lists store only the header, so on load they are fetched again from the
                // server instead of being restored.
                if (!this.UseMerge)
                {
                    // A subclass hook writes extra fields at this point. BeforeReadingCache must
                    // read exactly the same fields before the update version is read.
                    this.BeforeWritingCache(binaryWriter);
                    binaryWriter.Write(Convert.ToBase64String(encryption.Encrypt(this.updateVersion.ToString())));
                    // The dataset is written as raw encrypted bytes with no length prefix. The
                    // loader reads everything up to the end of the stream.
                    binaryWriter.Write(encryption.Encrypt(DASytariaWS.Serialize(this.dataSet)));
                }
            }
            return true;
        }

        /// <summary>
        /// Gets an opportunity to do extra stuff before writing cache.
        /// </summary>
        /// <param name="bw"> BinaryWriter </param>
        protected virtual void BeforeWritingCache(BinaryWriter bw)
        {
        }

        /// <summary>
        /// Tries to load the cache from a cache file.
        /// </summary>
        /// <returns></returns>
        public virtual bool TryLoadCache(DABoard daBoard)
        {
            this.daBoard = daBoard;
            DAEncryption encryption;
            string webAddress;
            string version;
            int userSys;

            // Each condition matches a guard in TrySaveCache, so a file written under other
            // settings is not read.
            if (EnableCache && UserSys != null && !string.IsNullOrEmpty(WebAddress) && CacheFileExists)
            {
                encryption = new DAEncryption();
                // -1 is only a placeholder. It is never assigned in the merge case, because
                // updateVersion is left alone there.
                long updVersion = -1L;
                DataSet ds = null;

                using (BinaryReader binaryReader = new BinaryReader(File.Open(CacheFileName, FileMode.Open)))
                {
                    version = encryption.Decrypt(Convert.FromBase64String(binaryReader.ReadString()));
                    webAddress = encryption.Decrypt(Convert.FromBase64String(binaryReader.ReadString()));
                    userSys = Convert.ToInt32(encryption.Decrypt(Convert.FromBase64String(binaryReader.ReadString())));
                    if (!this.UseMerge)
                    {
                        this.BeforeReadingCache(binaryReader);
                        updVersion = Convert.ToInt64(encryption.Decrypt(Convert.FromBase64String(binaryReader.ReadString())));
                    }
                    // A file from a different server, user or settings version is rejected, and
                    // the file is left in place. The check runs before the payload is read, so a
                    // mismatched body is never deserialized.
                    if (webAddress != this.WebAddress || userSys != this.UserSys.GetValueOrDefault() || version != this.daBoard.DASettings.Version)
                        return false;

                    if (!this.UseMerge)
                    {
                        // Casting the lengths to int limits the cache file to 2 GB.
                        ds = DASytariaWS.Deserialize(encryption.Decrypt(binaryReader.ReadBytes((int)binaryReader.BaseStream.Length - (int)binaryReader.BaseStream.Position)));
                    }
                }
                if (!this.UseMerge)
                {
                    // The restored dataset is passed as DsCopy and replaces the list directly,
                    // without asking the server.
                    this.InternalReload(daBoard, new DataAccessEventArgs(null, ds));
                    // The version is set after InternalReload, because that call does not touch
                    // updateVersion. A later ShouldReload then compares it against the server's
                    // value.
                    this.updateVersion = updVersion;
                }
                return true;
            }
            else
            {
                return false;
            }
            
        }

        /// <summary>
        /// Deletes a cache file.
        /// </summary>
        /// <param name="daBoard"></param>
        /// <returns>Returns true if the file is deleted successfully.</returns>
        public virtual bool DeleteCacheFile(DABoard daBoard)
        {
            this.daBoard = daBoard;
            if (this.CacheFileExists)
            {
                File.Delete(this.CacheFileName);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets an opportunity to do extra stuff before reading cache.
        /// </summary>
        /// <param name="br"></param>
        protected virtual void BeforeReadingCache(BinaryReader br)
        {
        }

        /// <summary>
        /// Gets if data needs to be loaded.
        /// </summary>
        /// <param name="e">DataAccessEventArgs</param>
        /// <returns>Returns if reload should occur.</returns>
        public virtual bool ShouldReload(DataAccessEventArgs e)
        {
            // Without version data, every call counts as a change. The version is bumped and a
            // reload is forced.
            if (e.DsUpdateVersion == null)
            {
                updateVersion++;
                e.ShouldReload = true;
                return e.ShouldReload;
            }
            // A change in the major version only marks ReloadAll. Whether a reload happens is
            // still decided by the minor version below, or by first load.
            if (e.DsUpdateVersion.Tables[0].Columns.Contains(UpdateMajorVersionFieldName))
            {
                if (updateMajorVersion != Convert.ToInt64(e.DsUpdateVersion.Tables[0].Rows[0][UpdateMajorVersionFieldName]))
                {
                    updateMajorVersion = Convert.ToInt64(e.DsUpdateVersion.Tables[0].Rows[0][UpdateMajorVersionFieldName]);
                    e.ReloadAll = true;
                }
            }
            if (e.DsUpdateVersion.Tables[0].Columns.Contains(UpdateVersionFieldName))
            {
                // Only row 0 of table 0 is read. For example, a local 5 and a server 7 store 7 and
                // reload.
                if (updateVersion < Convert.ToInt64(e.DsUpdateVersion.Tables[0].Rows[0][UpdateVersionFieldName]))
                {
                    updateVersion = Convert.ToInt64(e.DsUpdateVersion.Tables[0].Rows[0][UpdateVersionFieldName]);
                    e.ShouldReload = true;
                    return e.ShouldReload;
                }
                // A server version below the local one, for example 3 against local 5, is taken as
                // a server restart. The full list is reloaded and the version is reset to 3.
                if (updateVersion > Convert.ToInt64(e.DsUpdateVersion.Tables[0].Rows[0][UpdateVersionFieldName]))
                {
                    //restart
                    updateVersion = Convert.ToInt64(e.DsUpdateVersion.Tables[0].Rows[0][UpdateVersionFieldName]);
                    e.ReloadAll = true;
                    e.ShouldReload = true;
                    return e.ShouldReload;
                }
            }
            // With equal versions, a reload happens only if nothing has loaded yet.
            e.ShouldReload = !loadedFirstTime;
            return e.ShouldReload;
        }

        /// <summary>
        /// Clears hash (primitive) variables.
        /// </summary>
        /// <param name="obj"></param>
        protected static void ClearElement(T obj)
        {
            if (obj == null)
            {
                return;
            }
            // Only non-public instance fields are visited. Public fields and properties keep their
            // values.
            FieldInfo[] fields = typeof(T).GetFields(BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (FieldInfo field in fields)
            {
                object value = field.GetValue(obj);
                if (value != null)
                {
                    IDisposable disposable = (value as IDisposable);
                    if (disposable != null)
                    {
                        // Every disposable field is disposed, whatever its type.
                        disposable.Dispose();
                    }
                    if (!value.GetType().IsPrimitive)
                    {
                        // Non-primitive fields, strings included, are set to null. Primitive
                        // fields keep their values.
                        field.SetValue(obj, default(T));
                    }
                }
            }
        }

        /// <summary>
        /// provides a static method to get list from a data set.
        /// </summary>
        /// <param name="dataSetCopy"></param>
        /// <returns></returns>
        public static List<T> StaticListFromDataSet(DataSet dataSetCopy)
        {
            List<T> list = new List<T>();
            if (dataSetCopy != null)
            {
                // ToList maps the dataset onto instances of T. A null dataset gives an empty list,
                // never null.
                list = dataSetCopy.ToList<T>();
            }
            return list;
        }

        /// <summary>
        /// Provides an Overridable method to get the list from a data set.
        /// </summary>
        /// <param name="dataSetCopy"></param>
        /// <returns></returns>
        protected virtual List<T> GetListFromDataSet(DataSet dataSetCopy)
        {
            return StaticListFromDataSet(dataSetCopy);
        }

        /// <summary>
        /// Reloads the basic data.
        /// </summary>
        /// <param name="daBoard">DABoard object.</param>
        /// <param name="dsUpdateVersion"></param>
        public virtual void Reload(DABoard daBoard, DataSet dsUpdateVersion)
        {
            Reload(daBoard, new DataAccessEventArgs(dsUpdateVersion), false);
        }

        /// <summary>
        /// Reloads the basic data based on the DataAccessEventArgs.
        /// </summary>
        /// <param name="daBoard">DABoard object.</param>
        /// <param name="e">DataAccessEventArgs</param>
        /// <param name="useDsCopy">Whether DataSet in DataAccessEventArgs should be used internally.</param>
        public virtual void Reload(DABoard daBoard, DataAccessEventArgs e, bool useDsCopy)
        {
            // With useDsCopy set, the caller's DsCopy is used and ShouldReload is skipped, so the
            // version fields stay as they are.
            if (useDsCopy || ShouldReload(e))
            {
                // loadedFirstTime is set by InternalReload, after the query: DACurrentStatus reads
                // it while building its first query.
                this.daBoard = daBoard;
                if (!useDsCopy)
                {
                    e.DsCopy = daBoard.LoadSQL(GetReloadQuery(e), SupportCompressionAndXML);
                }
                // The hook runs before InternalReload builds the list, so a subclass can change
                // the dataset first.
                AfterReloadDataSet(e.DsCopy);
                InternalReload(daBoard, e);
            }
        }

        /// <summary>
        /// Provides an overridable event for after the data set gets reloaded.
        /// </summary>
        /// <param name="ds">DataSet Object.</param>
        protected virtual void AfterReloadDataSet(DataSet ds)
        {

        }

        /// <summary>
        /// Internal reload method.
        /// </summary>
        /// <param name="daBoard">DABoard object.</param>
        /// <param name="e">DataAccessEventArgs object.</param>
        protected virtual void InternalReload(DABoard daBoard, DataAccessEventArgs e)
        {
            try
            {
                loadedFirstTime = true;
                this.daBoard = daBoard;
                List<T> tempList = GetListFromDataSet(e.DsCopy);
                int recordCount = 0;
                if (tempList != null)
                {
                    recordCount = tempList.Count;
                }
                // The lock is taken on the current list object, but the block below can replace
                // that object. Callers that lock later lock the new instance.
                lock (list)
                {
                    // Without merge, or before the first dataset, the new list and dataset replace
                    // the old ones. After that the stored dataset is not updated by merges.
                    if (!UseMerge || dataSet == null)
                    {
                        list = tempList;
                        dataSet = e.DsCopy;
                    }
                    else
                    {
                        // ReloadAll drops entries whose Sys is missing from the new list. Without
                        // it, old items the server no longer sends would stay. The loop runs
                        // backwards so RemoveAt does not skip items.
                        if (e.ReloadAll && list != null)
                        {
                            //Remove extra items in the old list
                            for (int i = list.Count - 1; i >= 0; i--)
                            {
                                if (DataAccessBase<T>.IndexOf(tempList, ((IBasicData)list[i]).Sys) < 0)
                                {
                                    list.RemoveAt(i);
                                }
                            }
                        }
                        //Merge new list
                        foreach (T obj in tempList)
                        {
                            Merge(obj);
                        }
                    }
                    if (UseMerge)
                    {
                        //After merge, we need to sort it.
                        list.Sort(Compare);
                    }
                }

                // A failure in a DataChanged handler is only traced, so it never marks the load as
                // failed.
                try
                {
                    InvokeDataChanged();
                }
                catch (Exception exp)
                {
                    System.Diagnostics.Trace.WriteLine(string.Format("Error firing event Basic Data: {0}<{1}>, Exception: {2}", GetType().Name, typeof(T).Name, AdvMessageBox.PrintExceptionRec(exp)));
                }
                System.Diagnostics.Trace.WriteLine(string.Format("[Basic Data Loaded]: {0}<{1}>, Count: {2}", GetType().Name, typeof(T).Name, recordCount));
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(string.Format("Error Loading Basic Data: {0}<{1}>, Exception: {2}", GetType().Name, typeof(T).Name, AdvMessageBox.PrintExceptionRec(ex)));
                // Any other failure is rethrown with the type names, and the cause is kept as the
                // inner exception.
                throw new Exception(string.Format("Error Loading Basic Data: {0}<{1}>", GetType().Name, typeof(T).Name), ex);
            }
        }

        /// <summary>
        /// Fires the DataChanged event.
        /// </summary>
        public void InvokeDataChanged()
        {
            if (DataChanged != null)
            {
                DataChanged.Invoke(GetType());
            }
        }

        /// <summary>
        /// Provides a way to merge new items into the previous list.
        /// </summary>
        /// <param name="obj">A new instance of the basic data.</param>
        protected virtual void Merge(T obj)
        {
            var basicData = (obj as IBasicData);
            int index = IndexOf(basicData.Sys);
            // Sys is the key. An unknown, current item is added. A known item that is no longer
            // current is removed. A known, current item replaces the old one. An unknown,
            // non-current item is ignored.
            if (index == -1 && basicData.CurrentValue)
            {
                this.list.Add(obj);
            }
            else if(index > -1 && !basicData.CurrentValue)
            {
                list.RemoveAt(index);
            }
            else if(index > -1)
            {
                this.list[index] = obj;
            }
        }

        #region Properties
        /// <summary>
        /// The DataChanged event.
        /// </summary>
        public virtual event DelegateBDChanged DataChanged;
        /// <summary>
        /// Gets the DataSet of the element.
        /// </summary>
        public virtual DataSet DataSet
        {
            get
            {
                if (UseMerge)
                {
                    // Merged lists keep the first dataset only, so it would not match the list.
                    throw new Exception("Cannot get the DataSet for Merged Data");
                }
                return dataSet;
            }
        }
        /// <summary>
        /// Gets the list of the element.
        /// </summary>
        public virtual List<T> List
        {
            get
            {
                if (list == null)
                {
                    // A fresh empty list is returned each time, so items added to it are lost.
                    return new List<T>();
                }
                return list;
            }
        }
        

        /// <summary>
        /// Provides a method to return the element's name based on the sys.
        /// </summary>
        /// <param name="sys">sys value.</param>
        /// <returns>Return the element's name if found, else return an empty string.</returns>
        public string NameBySys(int sys)
        {
            lock (list)
            {
                int index;
                if ((index = IndexOf(sys)) != -1)
                {
                    return ((IBasicData)list[index]).Name;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Provides a method to return the element's index based on the sys.
        /// </summary>
        /// <param name="sys">sys value.</param>
        /// <returns>Return the element's index.</returns>
        public int IndexOf(int sys)
        {
            return IndexOf(list, sys);
        }

        /// <summary>
        /// provides a static method to get the index based on a list and sys.
        /// </summary>
        /// <param name="sourceList">list</param>
        /// <param name="sys">sys</param>
        /// <returns></returns>
        public static int IndexOf(List<T> sourceList, int sys)
        {
            if (sourceList == null)
            {
                return -1;
            }
            // A linear search that returns the first match on Sys, or -1.
            for (int i = 0; i < sourceList.Count; i++)
            {
                if (((IBasicData)sourceList[i]).Sys == sys)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Provides a method to return the element based on the sys.
        /// </summary>
        /// <param name="sys">sys value.</param>
        /// <returns></returns>
        public T ItemBySys(int sys)
        {
            if (list == null)
            {
                return default(T);
            }
            lock (list)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (((IBasicData)list[i]).Sys == sys)
                        return list[i];
                }
            }
            return default(T);
        }

        /// <summary>
        /// Provides a method to return the element based on the name.
        /// </summary>
        /// <param name="name">name</param>
        /// <returns></returns>
        public T ItemByName(string name)
        {
            if (list == null)
            {
                return default(T);
            }
            lock (list)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (((IBasicData)list[i]).Name == name)
                        return list[i];
                }
            }
            return default(T);
        }
        #endregion

        #region Protected Variables
        /// <summary>
        /// Holds the DataSet.
        /// </summary>
        protected DataSet dataSet;
        /// <summary>
        /// Gets the update version field name
        /// </summary>
        protected virtual string UpdateVersionFieldName
        {
            get
            {
                // For example, type BDAccount gives the name "UpdateVersionAccount". Every "BD" in
                // the type name is removed.
                return "UpdateVersion" + typeof(T).Name.Replace("BD", string.Empty);
            }
        }
        /// <summary>
        /// Gets the update major version field name
        /// </summary>
        protected virtual string UpdateMajorVersionFieldName
        {
            get
            {
                return "UpdateMajorVersion" + typeof(T).Name.Replace("BD", string.Empty);
            }
        }
        /// <summary>
        /// Gets if the Merge should be used.
        /// </summary>
        protected virtual bool UseMerge
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Holds DABoard reference.
        /// </summary>
        protected DABoard daBoard;
        /// <summary>
        /// Holds the data list.
        /// </summary>
        protected List<T> list = new List<T>();
        /// <summary>
        /// Holds the update major version number.
        /// </summary>
        public long updateMajorVersion;
        /// <summary>
        /// Holds the update version number.
        /// </summary>
        public long updateVersion;
        /// <summary>
        /// Holds whether this element has loaded in the first time.
        /// </summary>
        protected bool loadedFirstTime;
        #endregion

       
        #region IDataAccess Members
        /// <summary>
        /// Initializes the element.
        /// </summary>
        public virtual void Init()
        {
            loadedFirstTime = false;
            // Both counters restart at 1, so the server's first version decides the reload.
            updateVersion = updateMajorVersion = 1;
            lock (list)
            {
                // Items are disposed and their fields cleared before the list is dropped, so
                // objects still held elsewhere lose their field values.
                if (list != null)
                {
                    foreach (T obj in list)
                    {
                        IDisposable disposable = (obj as IDisposable);
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                        ClearElement(obj);
                    }
                    list.Clear();
                    list = null;
                }
                list = new List<T>();
                if (dataSet != null)
                {
                    dataSet.Dispose();
                    dataSet = null;
                }
            }
        }

        /// <summary>
        /// Gets the reload query for the current element.
        /// </summary>
        /// <param name="e">DataAccessEventArgs</param>
        /// <returns>Returns the query to reload the element.</returns>
        public abstract string GetReloadQuery(DataAccessEventArgs e);

        /// <summary>
        /// Provides the Compare function.
        /// </summary>
        /// <param name="x">Object X.</param>
        /// <param name="y">Object Y.</param>
        /// <returns></returns>
        protected virtual int Compare(T x, T y)
        {
            // An item that is null or has a null Name sorts before all named items.
            if (x == null || (x as IBasicData).Name == null)
            {
                if (y == null || (y as IBasicData).Name == null)
                {
                    return 0;
                }
                return -1;
            }
            else
            {
                if (y == null || (y as IBasicData).Name == null)
                {
                    return 1;
                }
                return (x as IBasicData).Name.CompareTo((y as IBasicData).Name);
            }
        }

        /// <summary>
        /// Provides a method to updata a DataSet when a element row changes in the DB.
        /// </summary>
        /// <param name="sysColumnName"></param>
        /// <param name="sysValue"></param>
        /// <param name="rowData"></param>
        protected virtual void UpdateDataSet(string sysColumnName, int sysValue, params MapItem<string, object>[] rowData)
        {
            if (dataSet == null || rowData == null)
            {
                return;
            }
            foreach (DataTable table in dataSet.Tables)
            {
                // Every table that has the sys column is updated, but only its first matching row.
                int colIndex = table.Columns.IndexOf(sysColumnName);
                if (colIndex < 0)
                {
                    continue;
                }
                DataRow dr = null;
                foreach (DataRow r in table.Rows)
                {
                    int sysValueReal;
                    // Key values are compared as text parsed to int, so a numeric or string column
                    // matches the same sys. Values that do not parse are skipped.
                    if (int.TryParse(Convert.ToString(r[colIndex]), out sysValueReal) && sysValueReal == sysValue)
                    {
                        dr = r;
                        break;
                    }
                }
                if (dr == null)
                {
                    continue;
                }
                foreach (MapItem<string, object> item in rowData)
                {
                    int colIndexToUpdate = table.Columns.IndexOf(item.Key);
                    if (colIndexToUpdate >= 0)
                    {
                        // A null value is stored as DBNull, because DataRow rejects null.
                        dr[colIndexToUpdate] = item.Value ?? DBNull.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets whether the class should support DataSet compression and XML.
        /// If not, compression will be not used, and XML will be DataSetXml.
        /// </summary>
        protected virtual bool SupportCompressionAndXML
        {
            get
            {
                return true;
            }
        }
        #endregion
    }
}
