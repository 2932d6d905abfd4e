/*
 * Builds login records from the first table of a DataSet, one LoginCheckItem per row, then calls
 * Sort on the resulting list. Each known column is read by name, and a field keeps its default
 * when its column is absent or holds null or DBNull. Every item from one Create call holds the
 * same DataSet. From construction until Dispose, each item is attached to
 * DAUser.CurrentObject.DataChanged. On each change it copies contact details for its ContactSys
 * from the DAUser lookup and raises the static ExtChanged event when the extension differs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using HelperLibrary;

namespace JalvoBex.Items
{
    /// <summary>
    /// Implements the three comparison interfaces with one rule: ascending UserSys, with null and
    /// DBNull first. IDisposable detaches the item from DAUser and releases the DataSet.
    /// </summary>
    public class LoginCheckItem : IComparable, IComparer, IComparer<LoginCheckItem>, IDisposable
    {
        #region Fields

        /// <summary>
        /// Because the event is static, one subscription receives changes from every live item. The
        /// sender is the item whose Ext changed, and the argument carries the new extension text.
        /// It is raised only from CurrentObject_DataChanged, after Ext has already been updated.
        /// </summary>
        public static event EventHandler<EventArgs<string>> ExtChanged;

        /// <summary>
        /// These int fields hold raw column values written by Create. A column that is missing,
        /// null or DBNull leaves its field at 0. Several of them have no property, so Create is the
        /// only code that writes them.
        /// </summary>
        private int activeUser;
        private int activeOrganization;
        private int userSys;
        private int contactSys;
        private int organizationSys;
        private int primaryOrganizationSys;
        private int notificationsDisabled;
        private int allowReceptionistCommentEdit;
        private int allowAutoFutureStatusUpdate;
        private int organizationLocationSys;
        private int chatDisabled;
        private int futureStatusDisabled;
        private int picturesDisabled;
        private int sortOrder;
        private int showLocation;
        private int serverTimeZoneOffset;
        private int searchAllOrganizations;
        private int hideStatusHistory;
        /// <summary>
        /// Stored as 1 or 0 through the Intranet property. Create converts the column to int and
        /// compares it with 1 first, so a stored 2 becomes false and is kept as 0.
        /// </summary>
        private int intranet;
        private int showLunchTimes;
        private int disableCalendarSync;
        private int disableEditDeleteFutureStatus;
        private int showCustomerLocationInStatusComment;
        private int showCustomerLocationWithStatus;
        private int showLocationWithStatus;
        private int disableMyCustomers;
        private int onlyPromptForRequiredUpgrade;
        private int hideStatusHistoryForOtherUsers;
        private int encryptChat;
        private int roundReturnTime;
        private int showCounterColAdmins;
        private int showCounterColAllUsers;
        private int disableStatusHistoryModifications;
        private int marqueeFontSize;
        private int marqueeScrollRate;
        /// <summary>
        /// Written only by Create; the InStatusSys property exposes it read-only.
        /// </summary>
        private int inStatusSys;
        private int outStatusSys;
        private int unavailableStatusSys;
        private int interfaceSys;

        /// <summary>
        /// String fields stay null, not empty, when their column is absent or DBNull, so readers of
        /// these values have to handle null.
        /// </summary>
        private string userName;
        private string password;
        private string firstName;
        private string lastName;
        /// <summary>
        /// Raw pipe-separated text such as "3|7|12". The GroupSysList property parses it again on
        /// every read.
        /// </summary>
        private string groupSysList;
        private string phone;
        private string ext;
        private string emailAddress;
        private string orgName;
        private string orgDescription;
        private string licenseKey;
        private string primaryOrgName;
        private string demoFromEmail;
        private string emailServer;
        private string tourFromEmail;
        private string purchaseFromEmail;
        private string notesFromEmail;
        private string serverWebAddress;
        private string supportFromEmail;
        private string emailFromName;
        private string supportToEmail;
        private string orgPicture;
        private string locationName;
        private string marqueeText;
        private string marqueeFontColorCode;
        private string settingsDateUpdated;
        /// <summary>
        /// Bool flags default to false when their column is missing. Create fills them with
        /// Convert.ToBoolean, which treats any nonzero number as true and accepts the strings True
        /// and False, but throws on text such as "1".
        /// </summary>
        private bool showCustomerSearchTab;
        private bool showWorkListsTab;
        private bool showGuestLogTab;
        private bool showResourcesTab;
        private bool enableStatusCounter;
        private bool marqueeScrolling;
        private bool marqueeFullScreenOnly;
        private string versionString;
        private string skypeUsername;
        /// <summary>
        /// Three states: null when no usable Healthcare value was read, otherwise the result of
        /// AdvConvert.ToBoolean on the column.
        /// </summary>
        private bool? healthcare;
        /// <summary>
        /// Create never reads these two, so they stay null until a caller sets them.
        /// </summary>
        private bool? phoneStatus;
        private int? callHistorySys;
        /// <summary>
        /// The DataSet Create read from, shared by reference by every item from that call; Dispose
        /// releases it and clears this field.
        /// </summary>
        DataSet dataSet;

        #endregion

        #region Properties

        public int? CallHistorySys
        {
            get { return callHistorySys; }
            set { callHistorySys = value; }
        }

        public bool? PhoneStatus
        {
            get { return phoneStatus; }
            set { phoneStatus = value; }
        }

        /// <summary>
        /// Public to read, protected to write. Create can assign it for every item because it is a
        /// member of this class. After Dispose this returns null.
        /// </summary>
        public DataSet DataSet
        {
            get { return dataSet; }
            protected set { dataSet = value; }
        }

        public int ActiveUser
        {
            get { return activeUser; }
            set { activeUser = value; }
        }

        public int ActiveOrganization
        {
            get { return activeOrganization; }
            set { activeOrganization = value; }
        }

        /// <summary>
        /// The only key used by Compare. It is 0 when the UserSys column is missing, so all such
        /// items compare equal to each other.
        /// </summary>
        public int UserSys
        {
            get { return userSys; }
            set { userSys = value; }
        }

        /// <summary>
        /// The key CurrentObject_DataChanged uses to look up the user. A value of -1 switches the
        /// refresh off, but the default 0 from a missing column does not.
        /// </summary>
        public int ContactSys
        {
            get { return contactSys; }
            set { contactSys = value; }
        }

        public int OrganizationSys
        {
            get { return organizationSys; }
            set { organizationSys = value; }
        }

        public int PrimaryOrganizationSys
        {
            get { return primaryOrganizationSys; }
            set { primaryOrganizationSys = value; }
        }

        public string SkypeUsername
        {
            get { return skypeUsername; }
            set { skypeUsername = value; }
        }

        public int OrganizationLocationSys
        {
            get { return organizationLocationSys; }
            set { organizationLocationSys = value; }
        }

        public int ServerTimeZoneOffset
        {
            get { return serverTimeZoneOffset; }
            set { serverTimeZoneOffset = value; }
        }

        public bool? Healthcare
        {
            get { return healthcare; }
            set { healthcare = value; }
        }

        /// <summary>
        /// Exposes the int field as a bool: only 1 reads as true, and setting writes 1 for true and
        /// 0 for false.
        /// </summary>
        public bool Intranet
        {
            get { return intranet == 1; }
            set { intranet = value ? 1 : 0; }
        }

        /// <summary>
        /// No setter; the value comes only from the InStatusSys column in Create, and is 0 if that
        /// column is absent.
        /// </summary>
        public int InStatusSys
        {
            get { return inStatusSys; }
        }

        public int InterfaceSys
        {
            get { return interfaceSys; }
            set { interfaceSys = value; }
        }

        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }
        public string Password
        {
            get { return password; }
            set { password = value; }
        }
        /// <summary>
        /// FirstName, LastName, EmailAddress, Phone, Ext and OrganizationLocationSys are
        /// overwritten by CurrentObject_DataChanged whenever the lookup finds this ContactSys. A
        /// value a caller sets on them lasts only until the next DAUser change.
        /// </summary>
        public string FirstName
        {
            get { return firstName; }
            set { firstName = value; }
        }
        public string LastName
        {
            get { return lastName; }
            set { lastName = value; }
        }
        /// <summary>
        /// Builds a fresh list on every read, so adding to or removing from the result does not
        /// change the item. Null or empty text gives an empty list.
        /// </summary>
        public List<int> GroupSysList
        {
            get
            {
                List<int> list = new List<int>();

                if (!string.IsNullOrEmpty(groupSysList))
                {
                    // Empty pieces between pipes are dropped, so "3||7|" yields 3 and 7. Kept
                    // pieces are trimmed, so " 12 " yields 12.
                    foreach (string s in groupSysList.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        // Convert.ToInt32 throws FormatException for any piece that is not an
                        // integer after trimming. That includes a piece made only of spaces, which
                        // RemoveEmptyEntries keeps. It throws OverflowException for values beyond
                        // the int range.
                        list.Add(Convert.ToInt32(s.Trim()));
                    }
                }

                return list;
            }
        }
        public string Phone
        {
            get { return phone; }
            set { phone = value; }
        }
        public string Ext
        {
            get { return ext; }
            set { ext = value; }
        }
        public string EmailAddress
        {
            get { return emailAddress; }
            set { emailAddress = value; }
        }
        public string OrgName
        {
            get { return orgName; }
            set { orgName = value; }
        }
        public string OrgDescription
        {
            get { return orgDescription; }
            set { orgDescription = value; }
        }
        public string LicenseKey
        {
            get { return licenseKey; }
            set { licenseKey = value; }
        }
        public string PrimaryOrgName
        {
            get { return primaryOrgName; }
            set { primaryOrgName = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Private, so items come only from Create. Each item subscribes to DAUser data changes
        /// until Dispose removes the handler.
        /// </summary>
        private LoginCheckItem()
        {
            // The event holds a delegate to this item, so an item that is never disposed stays
            // reachable through DAUser and keeps reacting to every change.
            DataAccess.DAUser.CurrentObject.DataChanged += new DataAccess.DelegateBDChanged(CurrentObject_DataChanged);
        }
        #endregion

        #region Events

        /// <summary>
        /// Refreshes the contact fields from the DAUser lookup on each DataChanged. The type
        /// argument is not examined, so every change of any kind triggers a lookup.
        /// </summary>
        void CurrentObject_DataChanged(Type type)
        {
            // -1 is the only value that skips the refresh. An item built from a row without a
            // ContactSys column keeps ContactSys 0 and still calls FindByContactSys(0).
            if (ContactSys != -1)
            {
                UserInfo curInfo = DataAccess.DAUser.CurrentObject.FindByContactSys(ContactSys);
                // When no user matches, no field changes and no event is raised.
                if (curInfo != null)
                {
                    // Email is copied without any comparison, so a change to it never raises an
                    // event.
                    EmailAddress = curInfo.EmailAddress;
                    // String inequality compares text, so the event fires only on a real change,
                    // such as "101" to "102", and not when the same text arrives again. A change
                    // from null to an empty string also counts as a change.
                    if (Ext != curInfo.Ext)
                    {
                        // Ext is assigned before the event is raised, so handlers that read the
                        // sender's Ext see the new value.
                        Ext = curInfo.Ext;
                        // The event is null when nothing has subscribed, and the check keeps the
                        // call from throwing in that case.
                        if (ExtChanged != null)
                            ExtChanged(this, new EventArgs<string>(Ext));
                    }
                    FirstName = curInfo.FirstName;
                    LastName = curInfo.LastName;
                    OrganizationLocationSys = curInfo.OrganizationLocationSys;
                    // Writes the field directly; the Phone setter only performs the same
                    // assignment, so the result is identical.
                    phone = curInfo.Phone;
                }
            }
        }

        #endregion

        #region Functions

        /// <summary>
        /// Returns null, not an empty list, when ds is null or has no tables; a first table with no
        /// rows gives an empty list. Only Tables[0] is read, and any other tables stay inside the
        /// DataSet each item holds.
        /// </summary>
        public static ArrayList<LoginCheckItem> Create(System.Data.DataSet ds)
        {
            if (ds == null || ds.Tables.Count == 0)
                return null;

            System.Data.DataTable dt = ds.Tables[0];
            // The capacity is the row count, since each row becomes exactly one item.
            ArrayList<LoginCheckItem> list = new ArrayList<LoginCheckItem>(dt.Rows.Count);
            LoginCheckItem info;
            // Column positions are found once per call rather than once per row. IndexOf returns
            // -1 for a column the table lacks, and the index >= 0 test then makes every row skip
            // that field.
            int activeUserIndex = dt.Columns.IndexOf("ActiveUser");
            int activeOrganizationIndex = dt.Columns.IndexOf("ActiveOrganization");
            int userSysIndex = dt.Columns.IndexOf("UserSys");
            int contactSysIndex = dt.Columns.IndexOf("ContactSys");
            int organizationSysIndex = dt.Columns.IndexOf("OrganizationSys");
            int primaryOrganizationSysIndex = dt.Columns.IndexOf("PrimaryOrganizationSys");
            int notificationsDisabledIndex = dt.Columns.IndexOf("NotificationsDisabled");
            int allowReceptionistCommentEditIndex = dt.Columns.IndexOf("AllowReceptionistCommentEdit");
            int allowAutoFutureStatusUpdateIndex = dt.Columns.IndexOf("AllowAutoFutureStatusUpdate");
            int organizationLocationSysIndex = dt.Columns.IndexOf("OrganizationLocationSys");
            int chatDisabledIndex = dt.Columns.IndexOf("ChatDisabled");
            int futureStatusDisabledIndex = dt.Columns.IndexOf("FutureStatusDisabled");
            int picturesDisabledIndex = dt.Columns.IndexOf("PicturesDisabled");
            int sortOrderIndex = dt.Columns.IndexOf("SortOrder");
            int showLocationIndex = dt.Columns.IndexOf("ShowLocation");
            int serverTimeZoneOffsetIndex = dt.Columns.IndexOf("ServerTimeZoneOffset");
            int searchAllOrganizationsIndex = dt.Columns.IndexOf("SearchAllOrganizations");
            int hideStatusHistoryIndex = dt.Columns.IndexOf("HideStatusHistory");
            int intranetIndex = dt.Columns.IndexOf("Intranet");
            int showLunchTimesIndex = dt.Columns.IndexOf("ShowLunchTimes");
            int disableCalendarSyncIndex = dt.Columns.IndexOf("DisableCalendarSync");
            int disableEditDeleteFutureStatusIndex = dt.Columns.IndexOf("DisableEditDeleteFutureStatus");
            int showCustomerLocationInStatusCommentIndex = dt.Columns.IndexOf("ShowCustomerLocationInStatusComment");
            int showCustomerLocationWithStatusIndex = dt.Columns.IndexOf("ShowCustomerLocationWithStatus");
            int showLocationWithStatusIndex = dt.Columns.IndexOf("ShowLocationWithStatus");
            int disableMyCustomersIndex = dt.Columns.IndexOf("DisableMyCustomers");
            int onlyPromptForRequiredUpgradeIndex = dt.Columns.IndexOf("OnlyPromptForRequiredUpgrade");
            int hideStatusHistoryForOtherUsersIndex = dt.Columns.IndexOf("HideStatusHistoryForOtherUsers");
            int encryptChatIndex = dt.Columns.IndexOf("EncryptChat");
            int roundReturnTimeIndex = dt.Columns.IndexOf("RoundReturnTime");
            int showCounterColAdminsIndex = dt.Columns.IndexOf("ShowCounterColAdmins");
            int showCounterColAllUsersIndex = dt.Columns.IndexOf("ShowCounterColAllUsers");
            int disableStatusHistoryModificationsIndex = dt.Columns.IndexOf("DisableStatusHistoryModifications");
            int marqueeFontSizeIndex = dt.Columns.IndexOf("MarqueeFontSize");
            int marqueeScrollRateIndex = dt.Columns.IndexOf("MarqueeScrollRate");
            int inStatusSysIndex = dt.Columns.IndexOf("InStatusSys");
            int outStatusSysIndex = dt.Columns.IndexOf("OutStatusSys");
            int unavailableStatusSysIndex = dt.Columns.IndexOf("UnavailableStatusSys");
            int interfaceSysIndex = dt.Columns.IndexOf("InterfaceSys");
            int userNameIndex = dt.Columns.IndexOf("UserName");
            int passwordIndex = dt.Columns.IndexOf("Password");
            int firstNameIndex = dt.Columns.IndexOf("FirstName");
            int lastNameIndex = dt.Columns.IndexOf("LastName");
            int groupSysListIndex = dt.Columns.IndexOf("GroupSysList");
            int phoneIndex = dt.Columns.IndexOf("Phone");
            int extIndex = dt.Columns.IndexOf("Ext");
            int emailAddressIndex = dt.Columns.IndexOf("EmailAddress");
            int orgNameIndex = dt.Columns.IndexOf("OrgName");
            int orgDescriptionIndex = dt.Columns.IndexOf("OrgDescription");
            int licenseKeyIndex = dt.Columns.IndexOf("LicenseKey");
            int primaryOrgNameIndex = dt.Columns.IndexOf("PrimaryOrgName");
            int demoFromEmailIndex = dt.Columns.IndexOf("DemoFromEmail");
            int emailServerIndex = dt.Columns.IndexOf("EmailServer");
            int tourFromEmailIndex = dt.Columns.IndexOf("TourFromEmail");
            int purchaseFromEmailIndex = dt.Columns.IndexOf("PurchaseFromEmail");
            int notesFromEmailIndex = dt.Columns.IndexOf("NotesFromEmail");
            int serverWebAddressIndex = dt.Columns.IndexOf("ServerWebAddress");
            int supportFromEmailIndex = dt.Columns.IndexOf("SupportFromEmail");
            int emailFromNameIndex = dt.Columns.IndexOf("EmailFromName");
            int supportToEmailIndex = dt.Columns.IndexOf("SupportToEmail");
            int orgPictureIndex = dt.Columns.IndexOf("OrgPicture");
            int locationNameIndex = dt.Columns.IndexOf("LocationName");
            int marqueeTextIndex = dt.Columns.IndexOf("MarqueeText");
            int marqueeFontColorCodeIndex = dt.Columns.IndexOf("MarqueeFontColorCode");
            int settingsDateUpdatedIndex = dt.Columns.IndexOf("SettingsDateUpdated");
            int versionStringIndex = dt.Columns.IndexOf("VersionString");
            int showCustomerSearchTabIndex = dt.Columns.IndexOf("ShowCustomerSearchTab");
            // The work-lists flag is read from the column named ShowWorkLists, unlike the other
            // tab flags, whose column names end in Tab.
            int showWorkListsTabIndex = dt.Columns.IndexOf("ShowWorkLists");
            int showGuestLogTabIndex = dt.Columns.IndexOf("ShowGuestLogTab");
            int showResourcesTabIndex = dt.Columns.IndexOf("ShowResourcesTab");
            int enableStatusCounterIndex = dt.Columns.IndexOf("EnableStatusCounter");
            int marqueeScrollingIndex = dt.Columns.IndexOf("MarqueeScrolling");
            int marqueeFullScreenOnlyIndex = dt.Columns.IndexOf("MarqueeFullScreenOnly");
            int healthcareIndex = dt.Columns.IndexOf("Healthcare");
            int skypeUsernameIndex = dt.Columns.IndexOf("SkypeUsername");

            foreach (System.Data.DataRow row in dt.Rows)
            {
                // Each new item subscribes to DAUser in its constructor, so every row adds one
                // handler that stays until that item is disposed.
                info = new LoginCheckItem();
                // Every item gets the same ds reference, so disposing any one item disposes the
                // DataSet for all of them.
                info.DataSet = ds;
                // Every field follows this pattern: skip when the column is missing, null or
                // DBNull, otherwise convert. Convert.ToInt32 throws for non-numeric text or
                // numbers outside the int range, and that exception ends Create without returning
                // a list.
                if (activeUserIndex >= 0 && row[activeUserIndex] != null && !(row[activeUserIndex] is DBNull))
                    info.ActiveUser = Convert.ToInt32(row[activeUserIndex]);
                if (activeOrganizationIndex >= 0 && row[activeOrganizationIndex] != null && !(row[activeOrganizationIndex] is DBNull))
                    info.ActiveOrganization = Convert.ToInt32(row[activeOrganizationIndex]);
                if (userSysIndex >= 0 && row[userSysIndex] != null && !(row[userSysIndex] is DBNull))
                    info.UserSys = Convert.ToInt32(row[userSysIndex]);
                if (contactSysIndex >= 0 && row[contactSysIndex] != null && !(row[contactSysIndex] is DBNull))
                    info.ContactSys = Convert.ToInt32(row[contactSysIndex]);
                if (organizationSysIndex >= 0 && row[organizationSysIndex] != null && !(row[organizationSysIndex] is DBNull))
                    info.OrganizationSys = Convert.ToInt32(row[organizationSysIndex]);
                if (primaryOrganizationSysIndex >= 0 && row[primaryOrganizationSysIndex] != null && !(row[primaryOrganizationSysIndex] is DBNull))
                    info.PrimaryOrganizationSys = Convert.ToInt32(row[primaryOrganizationSysIndex]);
                // Fields without a property are assigned directly, which Create can do because it
                // is a member of the class.
                if (notificationsDisabledIndex >= 0 && row[notificationsDisabledIndex] != null && !(row[notificationsDisabledIndex] is DBNull))
                    info.notificationsDisabled = Convert.ToInt32(row[notificationsDisabledIndex]);
                if (allowReceptionistCommentEditIndex >= 0 && row[allowReceptionistCommentEditIndex] != null && !(row[allowReceptionistCommentEditIndex] is DBNull))
                    info.allowReceptionistCommentEdit = Convert.ToInt32(row[allowReceptionistCommentEditIndex]);
                if (allowAutoFutureStatusUpdateIndex >= 0 && row[allowAutoFutureStatusUpdateIndex] != null && !(row[allowAutoFutureStatusUpdateIndex] is DBNull))
                    info.allowAutoFutureStatusUpdate = Convert.ToInt32(row[allowAutoFutureStatusUpdateIndex]);
                if (organizationLocationSysIndex >= 0 && row[organizationLocationSysIndex] != null && !(row[organizationLocationSysIndex] is DBNull))
                    info.OrganizationLocationSys = Convert.ToInt32(row[organizationLocationSysIndex]);
                if (chatDisabledIndex >= 0 && row[chatDisabledIndex] != null && !(row[chatDisabledIndex] is DBNull))
                    info.chatDisabled = Convert.ToInt32(row[chatDisabledIndex]);
                if (futureStatusDisabledIndex >= 0 && row[futureStatusDisabledIndex] != null && !(row[futureStatusDisabledIndex] is DBNull))
                    info.futureStatusDisabled = Convert.ToInt32(row[futureStatusDisabledIndex]);
                if (picturesDisabledIndex >= 0 && row[picturesDisabledIndex] != null && !(row[picturesDisabledIndex] is DBNull))
                    info.picturesDisabled = Convert.ToInt32(row[picturesDisabledIndex]);
                if (sortOrderIndex >= 0 && row[sortOrderIndex] != null && !(row[sortOrderIndex] is DBNull))
                    info.sortOrder = Convert.ToInt32(row[sortOrderIndex]);
                if (showLocationIndex >= 0 && row[showLocationIndex] != null && !(row[showLocationIndex] is DBNull))
                    info.showLocation = Convert.ToInt32(row[showLocationIndex]);
                if (serverTimeZoneOffsetIndex >= 0 && row[serverTimeZoneOffsetIndex] != null && !(row[serverTimeZoneOffsetIndex] is DBNull))
                    info.ServerTimeZoneOffset = Convert.ToInt32(row[serverTimeZoneOffsetIndex]);
                if (searchAllOrganizationsIndex >= 0 && row[searchAllOrganizationsIndex] != null && !(row[searchAllOrganizationsIndex] is DBNull))
                    info.searchAllOrganizations = Convert.ToInt32(row[searchAllOrganizationsIndex]);
                if (hideStatusHistoryIndex >= 0 && row[hideStatusHistoryIndex] != null && !(row[hideStatusHistoryIndex] is DBNull))
                    info.hideStatusHistory = Convert.ToInt32(row[hideStatusHistoryIndex]);
                // The value is compared with 1 before reaching the setter, so only a stored 1 ends
                // up true; 2 or -1 are kept as 0.
                if (intranetIndex >= 0 && row[intranetIndex] != null && !(row[intranetIndex] is DBNull))
                    info.Intranet = Convert.ToInt32(row[intranetIndex]) == 1;
                if (showLunchTimesIndex >= 0 && row[showLunchTimesIndex] != null && !(row[showLunchTimesIndex] is DBNull))
                    info.showLunchTimes = Convert.ToInt32(row[showLunchTimesIndex]);
                if (disableCalendarSyncIndex >= 0 && row[disableCalendarSyncIndex] != null && !(row[disableCalendarSyncIndex] is DBNull))
                    info.disableCalendarSync = Convert.ToInt32(row[disableCalendarSyncIndex]);
                if (disableEditDeleteFutureStatusIndex >= 0 && row[disableEditDeleteFutureStatusIndex] != null && !(row[disableEditDeleteFutureStatusIndex] is DBNull))
                    info.disableEditDeleteFutureStatus = Convert.ToInt32(row[disableEditDeleteFutureStatusIndex]);
                if (showCustomerLocationInStatusCommentIndex >= 0 && row[showCustomerLocationInStatusCommentIndex] != null && !(row[showCustomerLocationInStatusCommentIndex] is DBNull))
                    info.showCustomerLocationInStatusComment = Convert.ToInt32(row[showCustomerLocationInStatusCommentIndex]);
                if (showCustomerLocationWithStatusIndex >= 0 && row[showCustomerLocationWithStatusIndex] != null && !(row[showCustomerLocationWithStatusIndex] is DBNull))
                    info.showCustomerLocationWithStatus = Convert.ToInt32(row[showCustomerLocationWithStatusIndex]);
                if (showLocationWithStatusIndex >= 0 && row[showLocationWithStatusIndex] != null && !(row[showLocationWithStatusIndex] is DBNull))
                    info.showLocationWithStatus = Convert.ToInt32(row[showLocationWithStatusIndex]);
                if (disableMyCustomersIndex >= 0 && row[disableMyCustomersIndex] != null && !(row[disableMyCustomersIndex] is DBNull))
                    info.disableMyCustomers = Convert.ToInt32(row[disableMyCustomersIndex]);
                if (onlyPromptForRequiredUpgradeIndex >= 0 && row[onlyPromptForRequiredUpgradeIndex] != null && !(row[onlyPromptForRequiredUpgradeIndex] is DBNull))
                    info.onlyPromptForRequiredUpgrade = Convert.ToInt32(row[onlyPromptForRequiredUpgradeIndex]);
                if (hideStatusHistoryForOtherUsersIndex >= 0 && row[hideStatusHistoryForOtherUsersIndex] != null && !(row[hideStatusHistoryForOtherUsersIndex] is DBNull))
                    info.hideStatusHistoryForOtherUsers = Convert.ToInt32(row[hideStatusHistoryForOtherUsersIndex]);
                if (encryptChatIndex >= 0 && row[encryptChatIndex] != null && !(row[encryptChatIndex] is DBNull))
                    info.encryptChat = Convert.ToInt32(row[encryptChatIndex]);
                if (skypeUsernameIndex >= 0 && row[skypeUsernameIndex] != null && !(row[skypeUsernameIndex] is DBNull))
                    info.SkypeUsername = Convert.ToString(row[skypeUsernameIndex]);
                if (roundReturnTimeIndex >= 0 && row[roundReturnTimeIndex] != null && !(row[roundReturnTimeIndex] is DBNull))
                    info.roundReturnTime = Convert.ToInt32(row[roundReturnTimeIndex]);
                if (showCounterColAdminsIndex >= 0 && row[showCounterColAdminsIndex] != null && !(row[showCounterColAdminsIndex] is DBNull))
                    info.showCounterColAdmins = Convert.ToInt32(row[showCounterColAdminsIndex]);
                if (showCounterColAllUsersIndex >= 0 && row[showCounterColAllUsersIndex] != null && !(row[showCounterColAllUsersIndex] is DBNull))
                    info.showCounterColAllUsers = Convert.ToInt32(row[showCounterColAllUsersIndex]);
                if (disableStatusHistoryModificationsIndex >= 0 && row[disableStatusHistoryModificationsIndex] != null && !(row[disableStatusHistoryModificationsIndex] is DBNull))
                    info.disableStatusHistoryModifications = Convert.ToInt32(row[disableStatusHistoryModificationsIndex]);
                if (marqueeFontSizeIndex >= 0 && row[marqueeFontSizeIndex] != null && !(row[marqueeFontSizeIndex] is DBNull))
                    info.marqueeFontSize = Convert.ToInt32(row[marqueeFontSizeIndex]);
                if (marqueeScrollRateIndex >= 0 && row[marqueeScrollRateIndex] != null && !(row[marqueeScrollRateIndex] is DBNull))
                    info.marqueeScrollRate = Convert.ToInt32(row[marqueeScrollRateIndex]);
                // InStatusSys has no setter, so Create writes the backing field.
                if (inStatusSysIndex >= 0 && row[inStatusSysIndex] != null && !(row[inStatusSysIndex] is DBNull))
                    info.inStatusSys = Convert.ToInt32(row[inStatusSysIndex]);
                if (outStatusSysIndex >= 0 && row[outStatusSysIndex] != null && !(row[outStatusSysIndex] is DBNull))
                    info.outStatusSys = Convert.ToInt32(row[outStatusSysIndex]);
                if (unavailableStatusSysIndex >= 0 && row[unavailableStatusSysIndex] != null && !(row[unavailableStatusSysIndex] is DBNull))
                    info.unavailableStatusSys = Convert.ToInt32(row[unavailableStatusSysIndex]);
                if (interfaceSysIndex >= 0 && row[interfaceSysIndex] != null && !(row[interfaceSysIndex] is DBNull))
                    info.InterfaceSys = Convert.ToInt32(row[interfaceSysIndex]);
                if (userNameIndex >= 0 && row[userNameIndex] != null && !(row[userNameIndex] is DBNull))
                    info.UserName = Convert.ToString(row[userNameIndex]);
                if (passwordIndex >= 0 && row[passwordIndex] != null && !(row[passwordIndex] is DBNull))
                    info.Password = Convert.ToString(row[passwordIndex]);
                if (firstNameIndex >= 0 && row[firstNameIndex] != null && !(row[firstNameIndex] is DBNull))
                    info.FirstName = Convert.ToString(row[firstNameIndex]);
                if (lastNameIndex >= 0 && row[lastNameIndex] != null && !(row[lastNameIndex] is DBNull))
                    info.LastName = Convert.ToString(row[lastNameIndex]);
                // Kept as raw text and not validated here; a malformed value only fails later,
                // when GroupSysList parses it.
                if (groupSysListIndex >= 0 && row[groupSysListIndex] != null && !(row[groupSysListIndex] is DBNull))
                    info.groupSysList = Convert.ToString(row[groupSysListIndex]);
                if (phoneIndex >= 0 && row[phoneIndex] != null && !(row[phoneIndex] is DBNull))
                    info.Phone = Convert.ToString(row[phoneIndex]);
                if (extIndex >= 0 && row[extIndex] != null && !(row[extIndex] is DBNull))
                    info.Ext = Convert.ToString(row[extIndex]);
                if (emailAddressIndex >= 0 && row[emailAddressIndex] != null && !(row[emailAddressIndex] is DBNull))
                    info.EmailAddress = Convert.ToString(row[emailAddressIndex]);
                if (orgNameIndex >= 0 && row[orgNameIndex] != null && !(row[orgNameIndex] is DBNull))
                    info.OrgName = Convert.ToString(row[orgNameIndex]);
                if (orgDescriptionIndex >= 0 && row[orgDescriptionIndex] != null && !(row[orgDescriptionIndex] is DBNull))
                    info.OrgDescription = Convert.ToString(row[orgDescriptionIndex]);
                if (licenseKeyIndex >= 0 && row[licenseKeyIndex] != null && !(row[licenseKeyIndex] is DBNull))
                    info.licenseKey = Convert.ToString(row[licenseKeyIndex]);
                if (primaryOrgNameIndex >= 0 && row[primaryOrgNameIndex] != null && !(row[primaryOrgNameIndex] is DBNull))
                    info.PrimaryOrgName = Convert.ToString(row[primaryOrgNameIndex]);
                if (demoFromEmailIndex >= 0 && row[demoFromEmailIndex] != null && !(row[demoFromEmailIndex] is DBNull))
                    info.demoFromEmail = Convert.ToString(row[demoFromEmailIndex]);
                if (emailServerIndex >= 0 && row[emailServerIndex] != null && !(row[emailServerIndex] is DBNull))
                    info.emailServer = Convert.ToString(row[emailServerIndex]);
                if (tourFromEmailIndex >= 0 && row[tourFromEmailIndex] != null && !(row[tourFromEmailIndex] is DBNull))
                    info.tourFromEmail = Convert.ToString(row[tourFromEmailIndex]);
                if (purchaseFromEmailIndex >= 0 && row[purchaseFromEmailIndex] != null && !(row[purchaseFromEmailIndex] is DBNull))
                    info.purchaseFromEmail = Convert.ToString(row[purchaseFromEmailIndex]);
                if (notesFromEmailIndex >= 0 && row[notesFromEmailIndex] != null && !(row[notesFromEmailIndex] is DBNull))
                    info.notesFromEmail = Convert.ToString(row[notesFromEmailIndex]);
                if (serverWebAddressIndex >= 0 && row[serverWebAddressIndex] != null && !(row[serverWebAddressIndex] is DBNull))
                    info.serverWebAddress = Convert.ToString(row[serverWebAddressIndex]);
                if (supportFromEmailIndex >= 0 && row[supportFromEmailIndex] != null && !(row[supportFromEmailIndex] is DBNull))
                    info.supportFromEmail = Convert.ToString(row[supportFromEmailIndex]);
                if (emailFromNameIndex >= 0 && row[emailFromNameIndex] != null && !(row[emailFromNameIndex] is DBNull))
                    info.emailFromName = Convert.ToString(row[emailFromNameIndex]);
                if (supportToEmailIndex >= 0 && row[supportToEmailIndex] != null && !(row[supportToEmailIndex] is DBNull))
                    info.supportToEmail = Convert.ToString(row[supportToEmailIndex]);
                if (orgPictureIndex >= 0 && row[orgPictureIndex] != null && !(row[orgPictureIndex] is DBNull))
                    info.orgPicture = Convert.ToString(row[orgPictureIndex]);
                if (locationNameIndex >= 0 && row[locationNameIndex] != null && !(row[locationNameIndex] is DBNull))
                    info.locationName = Convert.ToString(row[locationNameIndex]);
                if (marqueeTextIndex >= 0 && row[marqueeTextIndex] != null && !(row[marqueeTextIndex] is DBNull))
                    info.marqueeText = Convert.ToString(row[marqueeTextIndex]);
                if (marqueeFontColorCodeIndex >= 0 && row[marqueeFontColorCodeIndex] != null && !(row[marqueeFontColorCodeIndex] is DBNull))
                    info.marqueeFontColorCode = Convert.ToString(row[marqueeFontColorCodeIndex]);
                if (settingsDateUpdatedIndex >= 0 && row[settingsDateUpdatedIndex] != null && !(row[settingsDateUpdatedIndex] is DBNull))
                    info.settingsDateUpdated = Convert.ToString(row[settingsDateUpdatedIndex]);
                if (versionStringIndex >= 0 && row[versionStringIndex] != null && !(row[versionStringIndex] is DBNull))
                    info.versionString = Convert.ToString(row[versionStringIndex]);
                // Convert.ToBoolean maps numeric columns to true when nonzero. It accepts string
                // columns only as True or False in any letter case, and throws FormatException for
                // other text.
                if (showCustomerSearchTabIndex >= 0 && row[showCustomerSearchTabIndex] != null && !(row[showCustomerSearchTabIndex] is DBNull))
                    info.showCustomerSearchTab = Convert.ToBoolean(row[showCustomerSearchTabIndex]);
                if (showWorkListsTabIndex >= 0 && row[showWorkListsTabIndex] != null && !(row[showWorkListsTabIndex] is DBNull))
                    info.showWorkListsTab = Convert.ToBoolean(row[showWorkListsTabIndex]);
                if (showGuestLogTabIndex >= 0 && row[showGuestLogTabIndex] != null && !(row[showGuestLogTabIndex] is DBNull))
                    info.showGuestLogTab = Convert.ToBoolean(row[showGuestLogTabIndex]);
                if (showResourcesTabIndex >= 0 && row[showResourcesTabIndex] != null && !(row[showResourcesTabIndex] is DBNull))
                    info.showResourcesTab = Convert.ToBoolean(row[showResourcesTabIndex]);
                if (enableStatusCounterIndex >= 0 && row[enableStatusCounterIndex] != null && !(row[enableStatusCounterIndex] is DBNull))
                    info.enableStatusCounter = Convert.ToBoolean(row[enableStatusCounterIndex]);
                if (marqueeScrollingIndex >= 0 && row[marqueeScrollingIndex] != null && !(row[marqueeScrollingIndex] is DBNull))
                    info.marqueeScrolling = Convert.ToBoolean(row[marqueeScrollingIndex]);
                if (marqueeFullScreenOnlyIndex >= 0 && row[marqueeFullScreenOnlyIndex] != null && !(row[marqueeFullScreenOnlyIndex] is DBNull))
                    info.marqueeFullScreenOnly = Convert.ToBoolean(row[marqueeFullScreenOnlyIndex]);

                // Healthcare stays null when its value is absent, so callers can tell "not set"
                // apart from false.
                if (healthcareIndex >= 0 && row[healthcareIndex] != null && !(row[healthcareIndex] is DBNull))
                    info.Healthcare = AdvConvert.ToBoolean(row[healthcareIndex]);

                list.Add(info);
            }
            // Calls Sort on the finished list. LoginCheckItem's CompareTo orders items by
            // ascending UserSys and treats equal UserSys values as equal.
            list.Sort();
            return list;
        }

        #region IComparable Members

        /// <summary>
        /// Passes this as x, so the item itself is never the null side; a null or DBNull obj gives
        /// 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.Compare(this, obj);
        }

        #endregion

        #region IComparer Members

        /// <summary>
        /// The casts to object select the object overload. Without them, this call would resolve to
        /// this same method and recurse without end.
        /// </summary>
        public int Compare(LoginCheckItem x, LoginCheckItem y)
        {
            return Compare((object) x, (object)y);
        }

        /// <summary>
        /// Null and DBNull sort before any item and are equal to each other. Otherwise both values
        /// are cast with as. If either is not a LoginCheckItem, the cast yields null and reading
        /// UserSys throws NullReferenceException.
        /// </summary>
        public int Compare(object x, object y)
        {
            if (x == null || x is DBNull)
            {
                if (y == null || y is DBNull)
                    return 0;
                else
                    return -1;
            }
            if (y == null || y is DBNull)
                return 1;
            LoginCheckItem xInfo = x as LoginCheckItem, yInfo = y as LoginCheckItem;
            // int.CompareTo gives the sign of the order: UserSys 5 compared with 9 is negative, so
            // 5 comes first.
            return xInfo.UserSys.CompareTo(yInfo.UserSys);
        }
        #endregion

        /// <summary>
        /// Returns UserName unchanged, which is null when Create read no value for it.
        /// </summary>
        public override string ToString()
        {
            return Convert.ToString(UserName);        
        }

        #region IDisposable Members

        /// <summary>
        /// Stops following DAUser data changes and disposes the shared DataSet, clearing only this
        /// item's reference; sibling items from the same Create still point to the disposed set.
        /// </summary>
        public void Dispose()
        {
            // A new delegate with the same target and method equals the one the constructor added,
            // so this removes that handler.
            DataAccess.DAUser.CurrentObject.DataChanged -= new DataAccess.DelegateBDChanged(CurrentObject_DataChanged);
            // The null check and the reset to null let Dispose run again on this item without
            // disposing the DataSet a second time.
            if (this.dataSet != null)
            {
                this.dataSet.Dispose();
                this.dataSet = null;
            }
        }

        #endregion
        #endregion
    }
}
