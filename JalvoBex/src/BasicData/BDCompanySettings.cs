/*
 * Holds company-wide switches and connection values as one in-memory object. Each setting lives in
 * an internal field with a default, and a public property reads it. Code in the assembly can write
 * any field directly. Callers outside the assembly can change only the few properties that have a
 * setter. The IBasicData members let the object be passed where that interface is expected, with
 * CurrentValue fixed at true.
 */
using System;
using System.Data;
using JalvoBex.DataAccess;

namespace JalvoBex.BasicData
{
    /// <summary>
    /// No constructor is declared, so a new instance starts with the field initializers below as
    /// its defaults.
    /// </summary>
    public class BDCompanySettings :IBasicData
    {
        /// <summary>
        /// This property is read-only outside the assembly. Its backing field is declared further
        /// down, which C# allows because member order within a class does not matter.
        /// </summary>
        public bool OnlyShowPatientSearchResultIfThereIsMoreThanOneExactMatch { get { return onlyShowPatientSearchResultIfThereIsMoreThanOneExactMatch; } }

        /// <summary>
        /// Any code in the assembly can set internal fields like this one directly, without going
        /// through the property. The public setter gives the same write access to callers outside
        /// the assembly.
        /// </summary>
        internal bool doNotShowPatientSearchResultOneExactMatch = false;
        public bool DoNotShowPatientSearchResultOneExactMatch { get { return doNotShowPatientSearchResultOneExactMatch; } set { doNotShowPatientSearchResultOneExactMatch = value; } }

        internal bool onlyShowPatientSearchResultIfThereIsMoreThanOneExactMatch = false;

        /// <summary>
        /// This property and the next five, together with
        /// DoNotShowPatientSearchResultOneExactMatch, are the only settings here with public
        /// setters. Every other setting is read-only outside the assembly.
        /// </summary>
        internal bool enablePagingSystems = false;
        public bool EnablePagingSystems { get { return enablePagingSystems; } set { enablePagingSystems = value; } }

        /// <summary>
        /// Only three settings default to true: this one, GTMintegration and
        /// guestsEnableNameSearch.
        /// </summary>
        internal bool showMyFriends = true;
        public bool ShowMyFriends { get { return showMyFriends; } set { showMyFriends = value; } }

        internal bool showPatientsOnlyInStatusBoard = false;
        public bool ShowPatientsOnlyInStatusBoard { get { return showPatientsOnlyInStatusBoard; } set { showPatientsOnlyInStatusBoard = value; } }

        internal bool keepCallHistory = false;
        public bool KeepCallHistory { get { return keepCallHistory; } set { keepCallHistory = value; } }

        internal bool enableDialer = false;
        public bool EnableDialer { get { return enableDialer; } set { enableDialer = value; } }

        internal bool canOverrideTAPI = false;
        public bool CanOverrideTAPI { get { return canOverrideTAPI; } set { canOverrideTAPI = value; } }

        /// <summary>
        /// DateTime.MinValue stands for a timestamp that has not been assigned, and it sorts before
        /// any real date.
        /// </summary>
        internal DateTime dateUpdated = DateTime.MinValue;
        public DateTime DateUpdated { get { return dateUpdated; } }

        /// <summary>
        /// This string and the next two start as null rather than empty, so readers must handle
        /// null until something assigns them.
        /// </summary>
        internal string pictureLocation = null;
        public string PictureLocation { get { return pictureLocation; } }

        internal string supportToEmail = null;
        public string SupportToEmail { get { return supportToEmail; } }

        internal string tSPProviderName = null;
        public string TSPProviderName { get { return tSPProviderName; } }

        /// <summary>
        /// Unlike the other strings, the chat host and port have non-null defaults. Reading them
        /// before anything assigns them returns these values rather than null or zero.
        /// </summary>
        internal string chatServer = "chat.example";
        public string ChatServer { get { return chatServer; } }

        internal int chatServerPort = 5222;
        public int ChatServerPort { get { return chatServerPort; } }

        internal bool mSNStatus = false;
        public bool MSNStatus { get { return mSNStatus; } }

        internal bool aOLStatus = false;
        public bool AOLStatus { get { return aOLStatus; } }

        internal bool chatDisabled = false;
        public bool ChatDisabled { get { return chatDisabled; } }

        /// <summary>
        /// The field name differs from the property name only in letter case, which C# treats as
        /// separate identifiers. The field defaults to true.
        /// </summary>
        internal bool GTMintegration = true;
        public bool GTMIntegration { get { return GTMintegration; } }

        internal bool usersCanDeleteChatHistory = false;
        public bool UsersCanDeleteChatHistory { get { return usersCanDeleteChatHistory; } }

        internal bool futureStatusDisabled =false;
        public bool FutureStatusDisabled { get { return futureStatusDisabled; } }

        internal bool picturesDisabled =false;
        public bool PicturesDisabled { get { return picturesDisabled; } }

        /// <summary>
        /// The default is -1 rather than 0, so an instance that was never assigned can be told
        /// apart from one set to 0.
        /// </summary>
        internal int sortOrder = -1;
        public int SortOrder { get { return sortOrder; } }

        internal bool showLocation =false;
        public bool ShowLocation { get { return showLocation; } }

        internal bool showResourcesForStatusUpdate = false;
        public bool ShowResourcesForStatusUpdate { get { return showResourcesForStatusUpdate; } }

        internal bool notificationsDisabled = false;
        public bool NotificationsDisabled { get { return notificationsDisabled; } }

        internal bool disableIncomingAlertTracking = false;
        public bool DisableIncomingAlertTracking { get { return disableIncomingAlertTracking; } }

        internal bool allowGroupChangesfromMenu=false;
        public bool AllowGroupChangesfromMenu { get { return allowGroupChangesfromMenu; } }

        internal bool showLunchTimes = false;
        public bool ShowLunchTimes { get { return showLunchTimes; } }

        internal bool allowReceptionistCommentEdit = false;
        public bool AllowReceptionistCommentEdit { get { return allowReceptionistCommentEdit; } }

        internal bool allowAutoFutureStatusUpdate = false;
        public bool AllowAutoFutureStatusUpdate { get { return allowAutoFutureStatusUpdate; } }

        internal bool searchAllOrganizations = false;
        public bool SearchAllOrganizations { get { return searchAllOrganizations; } }

        internal bool hideStatusHistory = false;
        public bool HideStatusHistory { get { return hideStatusHistory; } }

        internal bool disableCalendarSync = false;
        public bool DisableCalendarSync { get { return disableCalendarSync; } }

        internal bool disableEditDeleteFutureStatus = false;
        public bool DisableEditDeleteFutureStatus { get { return disableEditDeleteFutureStatus; } }

        internal bool hideOrganizationFromSearch = false;
        public bool HideOrganizationFromSearch { get { return hideOrganizationFromSearch; } }

        internal bool hideOrganizationFromReports = false;
        public bool HideOrganizationFromReports { get { return hideOrganizationFromReports; } }

        /// <summary>
        /// This flag and the next two are stored independently, and nothing in this class stops
        /// more than one of them from being true at once.
        /// </summary>
        internal bool showCustomerLocationWithStatus = false;
        public bool ShowCustomerLocationWithStatus { get { return showCustomerLocationWithStatus; } }

        internal bool showCustomerLocationInStatusComment = false;
        public bool ShowCustomerLocationInStatusComment { get { return showCustomerLocationInStatusComment; } }

        internal bool showLocationWithStatus = false;
        public bool ShowLocationWithStatus { get { return showLocationWithStatus; } }

        internal bool disableMyCustomers = false;
        public bool DisableMyCustomers { get { return disableMyCustomers; } }

        internal bool onlyPromptForRequiredUpgrade = false;
        public bool OnlyPromptForRequiredUpgrade { get { return onlyPromptForRequiredUpgrade; } }

        internal bool hideStatusHistoryForOtherUsers = false;
        public bool HideStatusHistoryForOtherUsers { get { return hideStatusHistoryForOtherUsers; } }

        internal bool encryptChat = false;
        public bool EncryptChat { get { return encryptChat; } }

        internal bool roundReturnTime = false;
        public bool RoundReturnTime { get { return roundReturnTime; } }

        /// <summary>
        /// The admin and all-users counter-column flags are separate fields, so one can be on while
        /// the other is off. EnableStatusCounter below is also independent of both.
        /// </summary>
        internal bool showCounterColAdmins = false;
        public bool ShowCounterColAdmins { get { return showCounterColAdmins; } }

        internal bool showCounterColAllUsers = false;
        public bool ShowCounterColAllUsers { get { return showCounterColAllUsers; } }

        internal bool disableStatusHistoryModifications = false;
        public bool DisableStatusHistoryModifications { get { return disableStatusHistoryModifications; } }

        internal bool processReturnTimes = false;
        public bool ProcessReturnTimes { get { return processReturnTimes; } }

        internal bool showCustomerSearchTab = false;
        public bool ShowCustomerSearchTab { get { return showCustomerSearchTab; } }

        internal bool showGuestLogTab = false;
        public bool ShowGuestLogTab { get { return showGuestLogTab; } }

        internal bool showWorkLists = false;
        public bool ShowWorkLists { get { return showWorkLists; } }

        internal bool showResourcesTab = false;
        public bool ShowResourcesTab { get { return showResourcesTab; } }

        internal bool enableStatusCounter = false;

        public bool EnableStatusCounter { get { return enableStatusCounter; } }

        internal bool signOutAllUsers = false;
        public bool SignOutAllUsers { get { return signOutAllUsers; } }

        internal bool signOutAllVisitors = false;
        public bool SignOutAllVisitors { get { return signOutAllVisitors; } }

        /// <summary>
        /// The four TAPI flags here and CanOverrideTAPI above are independent booleans. The class
        /// derives none of them from another, so any precedence between server and local TAPI
        /// settings is decided by the code that reads them.
        /// </summary>
        internal bool enableTAPI = false;
        public bool EnableTAPI { get { return enableTAPI; } }

        internal bool isTAPIServerMode = false;
        public bool IsTAPIServerMode { get { return isTAPIServerMode; } }

        internal bool enableTAPIFromServer = false;
        public bool EnableTAPIFromServer { get { return enableTAPIFromServer; } }

        internal bool updateTAPIFromServer = false;
        public bool UpdateTAPIFromServer { get { return updateTAPIFromServer; } }

        /// <summary>
        /// The guest fields come in show/require pairs for who-visiting, company and date of birth.
        /// The class does not turn on a show flag when its require flag is set, so a reader can see
        /// require true with show false.
        /// </summary>
        internal bool guestsEnableNameSearch = true;
        public bool GuestsEnableNameSearch { get { return guestsEnableNameSearch; } }
        internal bool guestsShowWhoVisiting = false;
        public bool GuestsShowWhoVisiting { get { return guestsShowWhoVisiting; } }
        internal bool guestsRequireWhoVisiting = false;
        public bool GuestsRequireWhoVisiting { get { return guestsRequireWhoVisiting; } }
        internal bool guestsShowCompany = false;
        public bool GuestsShowCompany { get { return guestsShowCompany; } }
        internal bool guestsRequireCompany = false;
        public bool GuestsRequireCompany { get { return guestsRequireCompany; } }
        internal bool guestsShowDOB = false;
        public bool GuestsShowDOB { get { return guestsShowDOB; } }
        internal bool guestsRequireDOB = false;
        public bool GuestsRequireDOB { get { return guestsRequireDOB; } }
        /// <summary>
        /// This flag sits next to the guest settings but does not depend on them. Like them, it is
        /// read-only outside the assembly.
        /// </summary>
        internal bool onlyAllowStatusUpdatesFromKiosk = false;
        public bool OnlyAllowStatusUpdatesFromKiosk { get { return onlyAllowStatusUpdatesFromKiosk; } }

        internal bool ignoreFutureStatusUpdateUntilStatusExpires = false;
        public bool IgnoreFutureStatusUpdateUntilStatusExpires { get { return ignoreFutureStatusUpdateUntilStatusExpires; } }

        internal bool companyNotesEnabled = false;
        public bool CompanyNotesEnabled { get { return companyNotesEnabled; } }

        internal bool skipExistingPatientCheck = false;
        public bool SkipExistingPatientCheck { get { return skipExistingPatientCheck; } }

        internal bool sendTextDirect = false;
        public bool SendTextDirect { get { return sendTextDirect; } }

        internal bool sendWelcomeMessageOnSignIn = false;
        public bool SendWelcomeMessageOnSignIn { get { return sendWelcomeMessageOnSignIn; } }

        void IBasicData.Initialize(System.Data.DataRow row)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int Sys
        {
            get { throw new Exception("Sys is not implemented in CompanySettings.");}
        }

        public string Name
        {
            get { throw new Exception("Name is not implemented in CompanySettings.");}
        }

        /// <summary>
        /// This always returns true, whatever the fields hold, so the object always reports itself
        /// as current through IBasicData.
        /// </summary>
        public bool CurrentValue
        {
            get { return true; }
        }
    }

}
