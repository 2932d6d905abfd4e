/*
 * Keeps the in-memory list of users and their current statuses, fetched through
 * eb_GetUserStatuses. Reloads are incremental: GetReloadQuery stamps a start time,
 * AfterReloadDataSet stores it in LastUpdated, and the next query passes it as ContactLastUpdated,
 * with Merge adding, replacing or removing each returned row. The constructor subscribes to the
 * status, location and company-settings singletons, so derived names, colors and ordering are
 * refreshed in both the list and its DataSet when those change. Contact pictures are cached as
 * files under CachePictureDirectory and saved and loaded alongside the base cache.
 */
using JalvoBex.BasicData;
using GlobalLibrary;
using HelperLibrary;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Drawing;

namespace JalvoBex.DataAccess
{
    public class DAUser : DataAccessBase<UserInfo>
    {
        private static DAUser _currentObject;
        /// <summary>
        /// Null until a reload completes, and reset by Init; while it is null, reloads omit
        /// ContactLastUpdated.
        /// </summary>
        public DateTime? LastUpdated = null;
        /// <summary>
        /// Stamp computed by GetReloadQuery and committed to LastUpdated only in
        /// AfterReloadDataSet.
        /// </summary>
        DateTime? queryStartedDate = null;
        public static DAUser CurrentObject
        {
            get
            {
                if (_currentObject == null)
                {
                    _currentObject = new DAUser();
                }
                return _currentObject;
            }
        }

        private DAUser()
        {
            // Reading these CurrentObject properties creates those singletons if they do not yet
            // exist.
            DAStatus.CurrentObject.DataChanged += new DelegateBDChanged(DAStatus_DataChanged);
            DALocation.CurrentObject.DataChanged += new DelegateBDChanged(DALocation_DataChanged);
            DACompanySettings.CurrentObject.DataChanged += DACompanySettings_DataChanged;
        }

        /// <summary>
        /// Re-sorts in place with Compare under the list lock; skipped while no list is loaded.
        /// </summary>
        private void DACompanySettings_DataChanged(Type type)
        {
            if (list != null)
            {
                lock (list)
                {
                    list.Sort(Compare);
                }
            }
        }

        /// <summary>
        /// Re-resolves both location names from DALocation for every user. It writes them back into
        /// the DataSet row keyed by UserSys, with the auto-location names and the motion and panic
        /// times, so the DataSet matches the list.
        /// </summary>
        private void DALocation_DataChanged(Type type)
        {
            lock (list)
            {
                foreach (UserInfo item in list)
                {
                    item.LocationName = DALocation.CurrentObject.NameBySys(item.LocationSys);
                    item.OrganizationLocationName = DALocation.CurrentObject.NameBySys(item.OrganizationLocationSys);
                    UpdateDataSet("UserSys", item.UserSys,
                        new MapItem<string, object>("LocationName", item.LocationName),
                        new MapItem<string, object>("OrganizationLocationName", item.OrganizationLocationName),
                        new MapItem<string, object>("AutoLocationName", item.AutoLocationName),
                        new MapItem<string, object>("PreviousAutoLocationName", item.PreviousAutoLocationName),
                        new MapItem<string, object>("LastMotionDetectedDateTime", item.LastMotionDetected),
                        new MapItem<string, object>("LastPanicDetectedDateTime", item.LastPanicDetected));
                }
            }
        }

        /// <summary>
        /// Copies name, type and color from each user's current status. Users whose StatusSys is
        /// not found in DAStatus keep their old values, and their DataSet row is left untouched.
        /// </summary>
        private void DAStatus_DataChanged(Type type)
        {
            lock (list)
            {
                foreach (UserInfo item in List)
                {
                    BDStatus status = DAStatus.CurrentObject.ItemBySys(item.StatusSys);
                    if (status != null)
                    {
                        item.Status = status.Name;
                        item.StatusTypeSys = status.statusTypeSys;
                        // A counter status switches to its counter color once DateReturning has
                        // passed. With DateReturning 09:00, CounterColorCode is used at 09:30 and
                        // ColorCode at 08:59.
                        if (item.Counter && DateTime.Now >= item.DateReturning)
                        {
                            item.ColorCode = status.CounterColorCode;
                        }
                        else
                        {
                            item.ColorCode = status.ColorCode;
                        }
                        // A null ColorCode is stored as an empty string rather than a hex value.
                        UpdateDataSet("UserSys", item.UserSys,
                            new MapItem<string, object>("Status", item.Status),
                            new MapItem<string, object>("StatusTypeSys", item.StatusTypeSys),
                            new MapItem<string, object>("ColorCode", item.ColorCode.HasValue ? ExtendedGraphics.GetHexFromColor(item.ColorCode.Value) : string.Empty));
                    }
                }
            }
        }
        public override string GetReloadQuery(DataAccessEventArgs e)
        {
            var oldLastUpdated = LastUpdated;
            // The stamp is three minutes before the client clock, shifted by
            // BDBoard.ServerMinusClient: client 10:00 with an offset of +2 minutes gives 09:59.
            // The overlap requests recent rows again, and Merge replaces those rather than adding
            // duplicates.
            queryStartedDate = DateTime.Now.AddMinutes(-3) + BDBoard.ServerMinusClient;
            ArrayList<Item> parameters = new ArrayList<Item>();
            parameters.Add(new Item("OrganizationSys", daBoard.CurrentUser.OrganizationSys));
            parameters.Add(new Item("UserSys", daBoard.CurrentUser.UserSys));
            parameters.Add(new Item("RequestWaitTime", 1));
            parameters.Add(new Item("blnShowGuests", (int)eb_GetUserStatusesblnShowGuests.Automatic));
            // ReloadAll, or a null LastUpdated, leaves out ContactLastUpdated so the full list is
            // requested.
            if (oldLastUpdated.HasValue && !e.ReloadAll)
            {
                // Quoting the separators keeps them literal whatever the current culture uses, and
                // HH keeps 24-hour time.
                parameters.Add(new Item("ContactLastUpdated", oldLastUpdated.Value.ToString("yyyy'-'MM'-'dd HH':'mm':'ss")));
            }
            return "Exec dbo.eb_GetUserStatuses " + daBoard.PrepareParameters(parameters);
        }

        /// <summary>
        /// LastUpdated takes the stamp from the query that produced this DataSet. The date offset
        /// is applied after the base handling and may replace ds through ref.
        /// </summary>
        protected override void AfterReloadDataSet(DataSet ds)
        {
            LastUpdated = queryStartedDate;
            base.AfterReloadDataSet(ds);
            daBoard.ApplyDateOffsetCalculations(false, ref ds);
        }

        /// <summary>
        /// Returns an empty list, never null, for a null DataSet or an empty first table; only
        /// Tables[0] is read.
        /// </summary>
        protected override List<UserInfo> GetListFromDataSet(DataSet dataSetCopy)
        {
            if (dataSetCopy != null && dataSetCopy.Tables[0].Rows.Count > 0)
            {
                return new List<UserInfo>(UserInfo.UserInfoFactory(dataSetCopy.Tables[0]));
            }
            return new List<UserInfo>();
        }

        /// <summary>
        /// Returns users that pass every given filter. Id filters that are null or not positive are
        /// ignored, as is a groupSys of 0 or less. By default only visible users with an active
        /// visit are returned; pass null for invisible or activeVisit to accept both values.
        /// GetList(0, false) thus returns every visible user with an active visit.
        /// </summary>
        public List<UserInfo> GetList(int groupSys, bool onlyFriends, int? statusSys = null, int? statusTypeSys = null, int? organizationLocationSys = null, int? userTypeSys = null, bool? invisible = false, bool? activeVisit = true)
        {
            List<UserInfo> ret = new List<UserInfo>();
            lock (list)
            {
                foreach (UserInfo item in list)
                {
                    if (invisible.HasValue && invisible.Value != item.Invisible)
                    {
                        continue;
                    }
                    if (activeVisit.HasValue && activeVisit.Value != item.ActiveVisit)
                    {
                        continue;
                    }
                    if (statusSys != null && statusSys > 0 && statusSys.Value != item.StatusSys)
                    {
                        continue;
                    }
                    if (statusTypeSys != null && statusTypeSys > 0 && statusTypeSys.Value != item.StatusTypeSys)
                    {
                        continue;
                    }

                    if (userTypeSys != null && userTypeSys > 0 && userTypeSys.Value != item.UserTypeSys)
                    {
                        continue;
                    }
                    if (organizationLocationSys != null && organizationLocationSys > 0 && organizationLocationSys.Value != item.OrganizationLocationSys)
                    {
                        continue;
                    }
                    if (groupSys > 0 && !item.GroupSysList.Contains(groupSys))
                    {
                        continue;
                    }
                    if (onlyFriends && !item.MyFriend)
                    {
                        continue;
                    }
                    ret.Add(item);
                }
            }
            return ret;
        }
        /// <summary>
        /// Scans linearly under the list lock and returns the first user with that UserSys. Gives
        /// null when none matches or no list is loaded; the other Find methods differ only in the
        /// field compared.
        /// </summary>
        public UserInfo FindByUserSys(int userSys)
        {
            if (list == null)
            {
                return null;
            }
            lock (list)
            {
                foreach (UserInfo item in list)
                {
                    if (item.UserSys == userSys)
                    {
                        return item;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Uses string equality, so the match is case-sensitive and ordinal.
        /// </summary>
        public UserInfo FindByUserNameSys(string usernameSys)
        {
            if (list == null)
            {
                return null;
            }
            lock (list)
            {
                foreach (UserInfo item in list)
                {
                    if (item.UserNameSys == usernameSys)
                    {
                        return item;
                    }
                }
            }
            return null;
        }
        public UserInfo FindByContactSys(int contactSys)
        {
            if (list == null)
            {
                return null;
            }
            lock (list)
            {
                foreach (UserInfo item in list)
                {
                    if (item.ContactSys == contactSys)
                    {
                        return item;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the first match's Name, or an empty string when nothing matches or no list is
        /// loaded. NameByContactSys does the same by ContactSys.
        /// </summary>
        public string NameByUserSys(int userSys)
        {
            if (list == null)
            {
                return string.Empty;
            }
            lock (list)
            {
                foreach (UserInfo item in list)
                {
                    if (item.UserSys == userSys)
                    {
                        return item.Name;
                    }
                }
            }
            return string.Empty;
        }
        public string NameByContactSys(int contactSys)
        {
            if (list == null)
            {
                return string.Empty;
            }
            lock (list)
            {
                foreach (UserInfo item in list)
                {
                    if (item.ContactSys == contactSys)
                    {
                        return item.Name;
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Field name handed to the base class for this list's update version; the property below
        /// supplies the major-version name.
        /// </summary>
        protected override string UpdateVersionFieldName
        {
            get
            {
                return "UpdateVersionUser";
            }
        }

        protected override string UpdateMajorVersionFieldName
        {
            get
            {
                return "UpdateMajorVersionUser";
            }
        }

        /// <summary>
        /// Opts this list into merging through Merge below.
        /// </summary>
        protected override bool UseMerge
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Applies one incoming row by its Sys and CurrentValue. An absent current row is added, a
        /// present row that is not current is removed, and a present current row replaces the old
        /// entry. An absent row that is not current is ignored.
        /// </summary>
        protected override void Merge(UserInfo obj)
        {
            IBasicData bd = obj;
            int index = IndexOf(bd.Sys);
            if (index == -1 && bd.CurrentValue)
            {

                list.Add(obj);
            }
            else if (index > -1 && !bd.CurrentValue)
            {
                list.RemoveAt(index);
            }
            else if (index > -1)
            {
                list[index] = obj;
            }
        }
        /// <summary>
        /// Clearing both stamps makes the next GetReloadQuery omit ContactLastUpdated and request
        /// the full list.
        /// </summary>
        public override void Init()
        {
            base.Init();
            queryStartedDate = LastUpdated = null;
        }
        public void Reload(DABoard daBoard)
        {
            Reload(daBoard, null);
        }

        protected virtual string CachePictureDirectory
        {
            get
            {
                return CacheDirectory + @"\Pictures";
            }
        }
        protected virtual string GetCachePictureFileName(UserInfo user)
        {
            if (user == null)
            {
                return string.Empty;
            }
            return GetCachePictureFileName(user.ContactPictureLocation);
        }
        /// <summary>
        /// Builds the cache path from the picture's file name alone. The name without extension is
        /// UTF-8 encoded, base64 encoded and upper-cased, then the original extension is added, so
        /// ab.jpg becomes Pictures\YWI=.jpg. A null or empty location gives an empty string, which
        /// callers treat as no file.
        /// </summary>
        protected virtual string GetCachePictureFileName(string contactPictureLocation)
        {
            if (string.IsNullOrEmpty(contactPictureLocation))
            {
                return string.Empty;
            }
            return CachePictureDirectory + @"\" + Convert.ToBase64String(Encoding.UTF8.GetBytes(Path.GetFileNameWithoutExtension(contactPictureLocation))).ToUpper() +
           Path.GetExtension(contactPictureLocation);
        }
        /// <summary>
        /// Reads the whole file into memory and closes it, so the cache file is not held open. The
        /// MemoryStream stays open on success because Image.FromStream needs it for the image's
        /// lifetime. Unreadable image data is traced and gives null; other errors, such as IO
        /// failures, reach the caller.
        /// </summary>
        public Image GetCachePicture(string contactPictureLocation)
        {
            if (!IsCachePictureFileExist(contactPictureLocation))
            {
                return null;
            }
            MemoryStream ms = new MemoryStream();

            try
            {
                using (BinaryReader binReader = new BinaryReader(File.Open(GetCachePictureFileName(contactPictureLocation), FileMode.Open)))
                {
                    ms.Write(binReader.ReadBytes((int)binReader.BaseStream.Length), 0, (int)binReader.BaseStream.Length);
                    ms.Position = 0;
                }
                return Image.FromStream(ms);
            }
            catch (ArgumentException ex)
            {
                Trace.WriteLine(new ArgumentException(string.Format("Invalid Thumbnail Data '{0}'", contactPictureLocation), ex));
                ms.Dispose();
                return null;
            }


        }
        protected virtual bool IsCachePictureFileExist(UserInfo user)
        {
            if (user == null)
            {
                return false;
            }

            return IsCachePictureFileExist(user.ContactPictureLocation);
        }
        /// <summary>
        /// An empty path returns false, so a null user or blank picture location never reaches
        /// File.Exists.
        /// </summary>
        protected virtual bool IsCachePictureFileExist(string contactPictureLocation)
        {
            string fileName = GetCachePictureFileName(contactPictureLocation);
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }
            return File.Exists(fileName);
        }

        protected override bool EnableCache
        {
            get
            {
                return base.EnableCache;
            }
        }
        /// <summary>
        /// Does nothing for a null image or blank location. Otherwise it creates the directory when
        /// needed and overwrites any existing file, keeping the image's own format through
        /// RawFormat.
        /// </summary>
        public virtual void SavePictureToCache(string contactPictureLocation, Image img)
        {
            if (img == null || string.IsNullOrEmpty(contactPictureLocation))
            {
                return;
            }
            string fileName = GetCachePictureFileName(contactPictureLocation);
            DirectoryInfo dir = new DirectoryInfo(Path.GetDirectoryName(fileName));
            if (!dir.Exists)
            {
                dir.Create();
            }
            // Saved through a stream: GDI+ would open the path itself, past the runtime's path mapping.
            using (Stream stream = File.Create(fileName)) img.Save(stream, img.RawFormat);
        }

        /// <summary>
        /// Pictures are written only after the base cache saved. Each user goes through
        /// SavePictureToCache under the list lock, which skips users with no image or picture
        /// location.
        /// </summary>
        public override bool TrySaveCache(DABoard daBoard)
        {
            bool ret = base.TrySaveCache(daBoard);
            if (ret)
            {
                DirectoryInfo dir = new DirectoryInfo(CachePictureDirectory);
                if (!dir.Exists)
                {
                    dir.Create();
                }
                if (CurrentObject != null && CurrentObject.List != null)
                {
                    lock (CurrentObject.List)
                    {
                        foreach (UserInfo item in CurrentObject.List)
                        {
                            SavePictureToCache(item.ContactPictureLocation, item.Image);
                        }
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// Photos are restored only when the main cache loaded; a photo that cannot be read is traced
        /// and skipped.
        /// </summary>
        public override bool TryLoadCache(DABoard daBoard)
        {
            bool ret = base.TryLoadCache(daBoard);
            if (ret && CurrentObject != null && CurrentObject.List != null)
            {
                lock (CurrentObject.List)
                {
                    foreach (UserInfo item in CurrentObject.List)
                    {
                        if (IsCachePictureFileExist(item))
                        {
                            MemoryStream ms = new MemoryStream();
                            // Unlike GetCachePicture, any exception is caught here, so one bad
                            // file does not stop the rest; each loaded image keeps its
                            // MemoryStream.
                            try
                            {

                                using (BinaryReader binReader = new BinaryReader(File.Open(GetCachePictureFileName(item), FileMode.Open)))
                                {
                                    ms.Write(binReader.ReadBytes((int)binReader.BaseStream.Length), 0, (int)binReader.BaseStream.Length);
                                    ms.Position = 0;
                                }

                                item.Image = Image.FromStream(ms);
                            }
                            catch (Exception ex)
                            {
                                Trace.WriteLine(new ArgumentException(string.Format("Invalid Thumbnail Data '{0}'", item.ContactPictureLocation), ex));
                            }
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// The picture folder and all its files are removed before the base deletes its own cache,
        /// whatever that base call then returns.
        /// </summary>
        public override bool DeleteCacheFile(DABoard daBoard)
        {
            DirectoryInfo dir = new DirectoryInfo(CachePictureDirectory);
            if (dir.Exists)
            {
                dir.Delete(true);
            }
            return base.DeleteCacheFile(daBoard);
        }

        /// <summary>
        /// contactSys goes to the same IndexOf that Merge uses with a row's Sys. At most one entry
        /// is removed, and none when nothing matches.
        /// </summary>
        public void RemoveByContactSys(int contactSys)
        {
            lock (list)
            {
                int index = IndexOf(contactSys);
                if (index >= 0)
                {
                    list.RemoveAt(index);
                }
            }
        }
    }
}
