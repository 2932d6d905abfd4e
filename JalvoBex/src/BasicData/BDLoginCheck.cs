using System;
using System.Collections;
using System.Collections.Generic;

namespace JalvoBex.BasicData
{
    /// <summary>
    /// Defines a series of properties and methods for a kind of object which contains login information
    /// </summary>
    public class BDLoginCheck : IComparable, IComparer, IComparer<BDLoginCheck>
    {
        #region properties

        /// <summary>
        /// Returns or sets activeUser
        /// </summary>
        public int ActiveUser { get; set; }
        /// <summary>
        /// Returns or sets activeOrganization
        /// </summary>
        public int ActiveOrganization { get; set; }
        /// <summary>
        /// Returns or sets userName
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// Returns or sets password
        /// </summary>
        public string Password { get; set; }
        /// <summary>
        /// Returns or sets userSys
        /// </summary>
        public int UserSys { get; set; }
        /// <summary>
        /// Returns or sets contactSys
        /// </summary>
        public int ContactSys { get; set; }
        /// <summary>
        /// Returns or sets firstName
        /// </summary>
        public string FirstName { get; set; }
        /// <summary>
        /// Returns or sets lastName
        /// </summary>
        public string LastName { get; set; }
        /// <summary>
        /// Returns or sets organizationSys
        /// </summary>
        public int OrganizationSys { get; set; }
        /// <summary>
        /// Returns or sets primaryOrganizationSys
        /// </summary>
        public int PrimaryOrganizationSys { get; set; }
        /// <summary>
        /// Returns or sets groupSysList
        /// </summary>
        public string GroupSysList { get; set; }
        /// <summary>
        /// Returns or sets Phone
        /// </summary>
        public string Phone { get; set; }
        /// <summary>
        /// Returns or sets Ext
        /// </summary>
        public string Ext { get; set; }
        /// <summary>
        /// Returns or sets emailAddress
        /// </summary>
        public string EmailAddress { get; set; }
        /// <summary>
        /// Returns or sets notificationsDisabled
        /// </summary>
        public int NotificationsDisabled { get; set; }
        /// <summary>
        /// Returns or sets allowReceptionistCommentEdit
        /// </summary>
        public int AllowReceptionistCommentEdit { get; set; }
        /// <summary>
        /// Returns or sets allowAutoFutureStatusUpdate
        /// </summary>
        public int AllowAutoFutureStatusUpdate { get; set; }
        /// <summary>
        /// Returns or sets orgName
        /// </summary>
        public string OrgName { get; set; }
        /// <summary>
        /// Returns or sets orgDescription
        /// </summary>
        public string OrgDescription { get; set; }
        /// <summary>
        /// Returns or sets organizationLocationSys
        /// </summary>
        public int OrganizationLocationSys { get; set; }
        /// <summary>
        /// Returns or sets chatDisabled
        /// </summary>
        public int ChatDisabled { get; set; }
        /// <summary>
        /// Returns or sets futureStatusDisabled
        /// </summary>
        public int FutureStatusDisabled { get; set; }
        /// <summary>
        /// Returns or sets picturesDisabled
        /// </summary>
        public int PicturesDisabled { get; set; }
        /// <summary>
        /// Returns or sets licenseKey
        /// </summary>
        public string LicenseKey { get; set; }
        /// <summary>
        /// Returns or sets primaryOrgName
        /// </summary>
        public string PrimaryOrgName { get; set; }
        /// <summary>
        /// Returns or sets demoFromEmail
        /// </summary>
        public string DemoFromEmail { get; set; }
        /// <summary>
        /// Returns or sets emailServer
        /// </summary>
        public string EmailServer { get; set; }
        /// <summary>
        /// Returns or sets tourFromEmail
        /// </summary>
        public string TourFromEmail { get; set; }
        /// <summary>
        /// Returns or sets purchaseFromEmail
        /// </summary>
        public string PurchaseFromEmail { get; set; }
        /// <summary>
        /// Returns or sets notesFromEmail
        /// </summary>
        public string NotesFromEmail { get; set; }
        /// <summary>
        /// Returns or sets serverWebAddress
        /// </summary>
        public string ServerWebAddress { get; set; }
        /// <summary>
        /// Returns or sets sortOrder
        /// </summary>
        public int SortOrder { get; set; }
        /// <summary>
        /// Returns or sets showLocation
        /// </summary>
        public int ShowLocation { get; set; }
        /// <summary>
        /// Returns or sets orgPicture
        /// </summary>
        public string OrgPicture { get; set; }
        /// <summary>
        /// Returns or sets locationName
        /// </summary>
        public string LocationName { get; set; }
        /// <summary>
        /// Returns or sets serverTimeZoneOffset
        /// </summary>
        public int ServerTimeZoneOffset { get; set; }
        /// <summary>
        /// Returns or sets searchAllOrganizations
        /// </summary>
        public int SearchAllOrganizations { get; set; }
        /// <summary>
        /// Returns or sets hideStatusHistory
        /// </summary>
        public int HideStatusHistory { get; set; }
        /// <summary>
        /// Returns or sets intranet
        /// </summary>
        public int Intranet { get; set; }
        /// <summary>
        /// Returns or sets showLunchTimes
        /// </summary>
        public int ShowLunchTimes { get; set; }
        /// <summary>
        /// Returns or sets disableCalendarSync
        /// </summary>
        public int DisableCalendarSync { get; set; }
        /// <summary>
        /// Returns or sets disableEditDeleteFutureStatus
        /// </summary>
        public int DisableEditDeleteFutureStatus { get; set; }
        /// <summary>
        /// Returns or sets showCustomerLocationInStatusComment
        /// </summary>
        public int ShowCustomerLocationInStatusComment { get; set; }
        /// <summary>
        /// Returns or sets showCustomerLocationWithStatus
        /// </summary>
        public int ShowCustomerLocationWithStatus { get; set; }
        /// <summary>
        /// Returns or sets showLocationWithStatus
        /// </summary>
        public int ShowLocationWithStatus { get; set; }
        /// <summary>
        /// Returns or sets healthcare
        /// </summary>
        public bool Healthcare { get; set; }
        /// <summary>
        /// Returns or sets disableMyCustomers
        /// </summary>
        public int DisableMyCustomers { get; set; }
        /// <summary>
        /// Returns or sets onlyPromptForRequiredUpgrade
        /// </summary>
        public int OnlyPromptForRequiredUpgrade { get; set; }
        /// <summary>
        /// Returns or sets supportFromEmail
        /// </summary>
        public string SupportFromEmail { get; set; }
        /// <summary>
        /// Returns or sets hideStatusHistoryForOtherUsers
        /// </summary>
        public int HideStatusHistoryForOtherUsers { get; set; }
        /// <summary>
        /// Returns or sets encryptChat
        /// </summary>
        public int EncryptChat { get; set; }
        /// <summary>
        /// Returns or sets roundReturnTime
        /// </summary>
        public int RoundReturnTime { get; set; }
        /// <summary>
        /// Returns or sets emailFromName
        /// </summary>
        public string EmailFromName { get; set; }
        /// <summary>
        /// Returns or sets supportToEmail
        /// </summary>
        public string SupportToEmail { get; set; }
        /// <summary>
        /// Returns or sets showCounterColAdmins
        /// </summary>
        public int ShowCounterColAdmins { get; set; }
        /// <summary>
        /// Returns or sets showCounterColAllUsers
        /// </summary>
        public int ShowCounterColAllUsers { get; set; }
        /// <summary>
        /// Returns or sets disableStatusHistoryModifications
        /// </summary>
        public int DisableStatusHistoryModifications { get; set; }
        /// <summary>
        /// Marquee and tab settings that come with the login data; these have no property comments
        /// of their own.
        /// </summary>
        public int MarqueeFontSize { get; set; }
        public string MarqueeText { get; set; }
        public int MarqueeScrollRate { get; set; }
        public string MarqueeFontColorCode { get; set; }
        public string SettingsDateUpdated { get; set; }
        public string VersionString { get; set; }
        public bool ShowCustomerSearchTab { get; set; }
        public bool ShowGuestLogTab { get; set; }
        public bool ShowResourcesTab { get; set; }
        /// <summary>
        /// Returns or sets inStatusSys
        /// </summary>
        public int InStatusSys { get; set; }
        /// <summary>
        /// Returns or sets outStatusSys
        /// </summary>
        public int OutStatusSys { get; set; }
        /// <summary>
        /// Returns or sets unavailableStatusSys
        /// </summary>
        public int UnavailableStatusSys { get; set; }
        /// <summary>
        /// Returns or sets interfaceSys
        /// </summary>
        public int InterfaceSys { get; set; }
        /// <summary>
        /// Returns or sets enableStatusCounter
        /// </summary>
        public bool EnableStatusCounter { get; set; }
        /// <summary>
        /// Returns or sets marqueeScrolling
        /// </summary>
        public bool MarqueeScrolling { get; set; }
        /// <summary>
        /// Returns or sets marqueeFullScreenOnly
        /// </summary>
        public bool MarqueeFullScreenOnly { get; set; }
        /// <summary>
        /// Returns or sets serverTime
        /// </summary>
        public DateTime? ServerTime { get; set; }
        /// <summary>
        /// Returns or sets skypeUsername
        /// </summary>
        public string SkypeUsername { get; set; }
        #endregion
        #region Constructor
        /// <summary>
        /// Creates an instance of this class or subclass and sets instance properties to default values.
        /// </summary>
        public BDLoginCheck()
        {
        }
        #endregion
        #region Comparing

        /// <summary>
        /// Compare objs
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            // Ordering uses UserSys only; see Compare(object, object).
            return Compare(this, obj);
        }

        #endregion //IComparable Members

        #region IComparer<BDLoginCheck> Members

        public int Compare(BDLoginCheck x, BDLoginCheck y)
        {
            return Compare((object)x, (object)y);
        }

        #endregion

        #region IComparer Members

        /// <summary>
        /// Compare the x and y
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public int Compare(object x, object y)
        {
            // Null or DBNull sorts first and two such values are equal. Otherwise records are
            // ordered by UserSys; a non-BDLoginCheck argument throws InvalidCastException.
            int returnValue;

            if (x == null || x is DBNull)
            {
                if (y == null || y is DBNull)
                {
                    returnValue = 0;
                }
                else
                {
                    returnValue = -1;
                }
            }
            else if (y == null || y is DBNull)
            {
                returnValue = 1;
            }
            else
            {
                // Two logins with the same UserSys compare equal even when every other field
                // differs.
                returnValue = ((BDLoginCheck)x).UserSys.CompareTo(((BDLoginCheck)y).UserSys);
            }
            return returnValue;
        }

        #endregion
    }
}
