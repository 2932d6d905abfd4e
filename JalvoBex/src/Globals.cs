/*
 * Holds the program-wide constants and a few static helpers. Most of it is a table of SQL command
 * prefixes, each one an EXEC of a single stored procedure in the dbo schema. After that come
 * display texts, date and time format strings, limits and contact values. The static members
 * return the assembly version and name, with hard-coded fallbacks if reading them fails. They also
 * work out a per-user data folder and a date-time pattern that depends on the current culture, and
 * they load two optional logo images. LoadCustomLogos calls SearchImages once for each logo name.
 * SearchImages tries a fixed list of extensions and passes each file that exists to LoadImage,
 * which turns any failure into null so the search can move on.
 */
#region using

using System;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Reflection;
using Microsoft.Win32;
using System.Globalization;

#endregion

namespace JalvoBex {
    /// <summary>
    /// Every member except the empty constructor is static or const, so an instance of this class
    /// carries no state. The const members are compile-time literals, and C# copies their values
    /// into every assembly that references them. Changing one therefore only takes effect in
    /// another assembly after that assembly is rebuilt.
    /// </summary>
    public class Globals {
        /// <summary>
        /// Each DB constant is the text EXEC dbo., then a procedure name, then a trailing space, so
        /// an argument list can be concatenated straight onto it. For example, DBDeleteLog + "5"
        /// gives EXEC dbo.DeleteLog 5. Without the space, the first argument would run into the
        /// procedure name. A constant is named DB plus the procedure name, with any eb_ prefix left
        /// out of the constant name but kept in the string.
        /// </summary>
        public const string DBBackupDatabase = "EXEC dbo.BackupDatabase ";
        public const string DBCleanupTransactionLog = "EXEC dbo.CleanupTransactionLog ";
        public const string DBDeleteDispatchServerPrinters = "EXEC dbo.DeleteDispatchServerPrinters ";
        public const string DBDeleteLog = "EXEC dbo.DeleteLog ";
        public const string DBDeleteSchedule = "EXEC dbo.DeleteSchedule ";
        /// <summary>
        /// DBDeleteSchedule and DBDeleteScheduleAction run two separate procedures. The first name
        /// is a prefix of the second, so a plain text search for DBDeleteSchedule also finds
        /// DBDeleteScheduleAction.
        /// </summary>
        public const string DBDeleteScheduleAction = "EXEC dbo.DeleteScheduleAction ";
        /// <summary>
        /// The dispatch-server printer and queue procedures in this first group have no eb_ prefix.
        /// The text after dbo. has to match the database name exactly, not the eb_ pattern used by
        /// most of the block below.
        /// </summary>
        public const string DBDispatchServerPrintersCheck = "EXEC dbo.DispatchServerPrintersCheck ";
        public const string DBDispatchServerPrintersDateUpdatedCheck = "EXEC dbo.DispatchServerPrintersDateUpdatedCheck ";
        public const string DBDispatchServerPrintersRowcount = "EXEC dbo.DispatchServerPrintersRowcount ";
        public const string DBDispatchServerQueueMaintenance = "EXEC dbo.DispatchServerQueueMaintenance ";
        /// <summary>
        /// From here on the procedures carry the eb_ prefix, but the constant names leave it out.
        /// DBAccountCheckExists, for example, runs eb_AccountCheckExists. A new constant added to
        /// this block needs the prefix inside its string even though its name has none.
        /// </summary>
        public const string DBAccountCheckExists = "EXEC dbo.eb_AccountCheckExists ";
        public const string DBAddContactNote = "EXEC dbo.eb_AddContactNote ";
        public const string DBAddImage = "EXEC dbo.eb_AddImage ";
        /// <summary>
        /// When the procedure name has an underscore after eb_, as in eb_Anomalies_GetBySQLString,
        /// the constant keeps that underscore, which gives DBAnomalies_GetBySQLString.
        /// </summary>
        public const string DBAnomalies_GetBySQLString = "EXEC dbo.eb_Anomalies_GetBySQLString ";
        public const string DBAssignIdToUser = "EXEC dbo.eb_AssignIdToUser ";
        public const string DBAuthenticateOrganization = "EXEC dbo.eb_AuthenticateOrganization ";
        public const string DBChangeViewHome = "EXEC dbo.eb_ChangeViewHome ";
        public const string DBCheckCachedData = "EXEC dbo.eb_CheckCachedData ";
        public const string DBCheckFutureStatus = "EXEC dbo.eb_CheckFutureStatus ";
        public const string DBCheckInstallKey = "EXEC dbo.eb_CheckInstallKey ";
        public const string DBCheckNetwork = "EXEC dbo.eb_CheckNetwork ";
        public const string DBCheckResourceAvailability = "EXEC dbo.eb_CheckResourceAvailability ";
        public const string DBCheckUserExists = "EXEC dbo.eb_CheckUserExists ";
        public const string DBColumns_GetByColumnSys = "EXEC dbo.eb_Columns_GetByColumnSys ";
        public const string DBColumns_GetList = "EXEC dbo.eb_Columns_GetList ";
        public const string DBContactGroupLogAdd = "EXEC dbo.eb_ContactGroupLogAdd ";
        public const string DBContactGroupsAdd = "EXEC dbo.eb_ContactGroupsAdd ";
        public const string DBContactGroupsRemove = "EXEC dbo.eb_ContactGroupsRemove ";
        public const string DBDeleteADTemplateHeader = "EXEC dbo.eb_DeleteADTemplateHeader ";
        public const string DBDeleteADTemplateLine = "EXEC dbo.eb_DeleteADTemplateLine ";
        public const string DBDeleteChatHistory = "EXEC dbo.eb_DeleteChatHistory ";
        public const string DBDeleteChatOfflineMessages = "EXEC dbo.eb_DeleteChatOfflineMessages ";
        public const string DBDeleteColumnCategories = "EXEC dbo.eb_DeleteColumnCategories ";
        public const string DBDeleteContactColumnValues = "EXEC dbo.eb_DeleteContactColumnValues ";
        public const string DBDeleteContactTagAssignmentHistory = "EXEC dbo.eb_DeleteContactTagAssignmentHistory ";
        public const string DBDeleteContactTagHistory = "EXEC dbo.eb_DeleteContactTagHistory ";
        public const string DBDeleteContactZones = "EXEC dbo.eb_DeleteContactZones ";
        public const string DBDeleteCustomColumnOptions = "EXEC dbo.eb_DeleteCustomColumnOptions ";
        public const string DBDeleteCustomColumns = "EXEC dbo.eb_DeleteCustomColumns ";
        public const string DBDeleteDataTypeFormats = "EXEC dbo.eb_DeleteDataTypeFormats ";
        public const string DBDeleteFutureStatusColumnValues = "EXEC dbo.eb_DeleteFutureStatusColumnValues ";
        public const string DBDeleteGPSHistory = "EXEC dbo.eb_DeleteGPSHistory ";
        public const string DBDeleteNote = "EXEC dbo.eb_DeleteNote ";
        public const string DBDeleteOrganizationEmployeeListDetails = "EXEC dbo.eb_DeleteOrganizationEmployeeListDetails ";
        public const string DBDeleteOrganizationEmployeeLists = "EXEC dbo.eb_DeleteOrganizationEmployeeLists ";
        public const string DBDeleteOrganizationFilterCustomColumns = "EXEC dbo.eb_DeleteOrganizationFilterCustomColumns ";
        public const string DBDeleteOrganizationFilterDetails = "EXEC dbo.eb_DeleteOrganizationFilterDetails ";
        public const string DBDeleteOrganizationFilters = "EXEC dbo.eb_DeleteOrganizationFilters ";
        public const string DBDeleteOrganizationMessage = "EXEC dbo.eb_DeleteOrganizationMessage ";
        public const string DBDeleteOrganizationUserSetting = "EXEC dbo.eb_DeleteOrganizationUserSetting ";
        public const string DBDeletePayrollTypeStatuses = "EXEC dbo.eb_DeletePayrollTypeStatuses ";
        public const string DBDeletePendingNotifications = "EXEC dbo.eb_DeletePendingNotifications ";
        public const string DBDeletePoints = "EXEC dbo.eb_DeletePoints ";
        public const string DBDeleteQuestionProfile = "EXEC dbo.eb_DeleteQuestionProfile ";
        public const string DBDeleteResourceTagAssignmentHistory = "EXEC dbo.eb_DeleteResourceTagAssignmentHistory ";
        public const string DBDeleteResourceTagHistory = "EXEC dbo.eb_DeleteResourceTagHistory ";
        public const string DBDeleteStatusHistoryColumnValues = "EXEC dbo.eb_DeleteStatusHistoryColumnValues ";
        public const string DBDeleteTagHistory = "EXEC dbo.eb_DeleteTagHistory ";
        public const string DBDeleteTags = "EXEC dbo.eb_DeleteTags ";
        public const string DBDeleteTemplatePayrollTypes = "EXEC dbo.eb_DeleteTemplatePayrollTypes ";
        public const string DBDeleteViewCustomColumns = "EXEC dbo.eb_DeleteViewCustomColumns ";
        public const string DBDeleteViewFilters = "EXEC dbo.eb_DeleteViewFilters ";
        public const string DBDeleteViewGroupByHeaders = "EXEC dbo.eb_DeleteViewGroupByHeaders ";
        public const string DBDeleteZones = "EXEC dbo.eb_DeleteZones ";
        public const string DBDemoCreateData = "EXEC dbo.eb_DemoCreateData ";
        public const string DBEnableDisableDeleteAccount = "EXEC dbo.eb_EnableDisableDeleteAccount ";
        public const string DBEventAcceptStatus = "EXEC dbo.eb_EventAcceptStatus ";
        public const string DBExtendTrial = "EXEC dbo.eb_ExtendTrial ";
        public const string DBForgotPassword = "EXEC dbo.eb_ForgotPassword ";
        public const string DBFutureStatusCleanup = "EXEC dbo.eb_FutureStatusCleanup ";
        public const string DBFutureStatusRemove = "EXEC dbo.eb_FutureStatusRemove ";
        public const string DBGeneratePhoneList = "EXEC dbo.eb_GeneratePhoneList ";
        public const string DBGetAccountContacts = "EXEC dbo.eb_GetAccountContacts ";
        public const string DBGetAccountInformation = "EXEC dbo.eb_GetAccountInformation ";
        public const string DBGetAccountRepresentatives = "EXEC dbo.eb_GetAccountRepresentatives ";
        public const string DBGetAccountRepresentativeTypes = "EXEC dbo.eb_GetAccountRepresentativeTypes ";
        public const string DBGetAccounts = "EXEC dbo.eb_GetAccounts ";
        public const string DBGetADItemType = "EXEC dbo.eb_GetADItemType ";
        public const string DBGetADTemplateHeader = "EXEC dbo.eb_GetADTemplateHeader ";
        public const string DBGetADTemplateLine = "EXEC dbo.eb_GetADTemplateLine ";
        public const string DBGetAllGuests = "EXEC dbo.eb_GetAllGuests ";
        public const string DBGetAllGuestsForGrouping = "EXEC dbo.eb_GetAllGuestsForGrouping ";
        public const string DBGetAllUserSettings = "EXEC dbo.eb_GetAllUserSettings ";
        public const string DBGetAllHTMLStatusBoards = "EXEC dbo.eb_GetAllHTMLStatusBoards ";
        public const string DBGetAvailableColors = "EXEC dbo.eb_GetAvailableColors ";
        public const string DBGetAvailableContactGroups = "EXEC dbo.eb_GetAvailableContactGroups ";
        public const string DBGetAvailableSecurityGroups = "EXEC dbo.eb_GetAvailableSecurityGroups ";
        public const string DBGetAvailableStatuses = "EXEC dbo.eb_GetAvailableStatuses ";
        public const string DBGetAvailableStatusTypes = "EXEC dbo.eb_GetAvailableStatusTypes ";
        /// <summary>
        /// This constant sits among the eb_ entries but runs GetBiometricID, which has no eb_
        /// prefix. The biometric constants further down follow the same pattern.
        /// </summary>
        public const string DBGetBiometricID = "EXEC dbo.GetBiometricID ";
        public const string DBGetCalendarDetails = "EXEC dbo.eb_GetCalendarDetails ";
        public const string DBGetCalendarDisplay = "EXEC dbo.eb_GetCalendarDisplay ";
        public const string DBGetCalendarHeaders = "EXEC dbo.eb_GetCalendarHeaders ";
        public const string DBGetChatOfflineMessages = "EXEC dbo.eb_GetChatOfflineMessages ";
        public const string DBGetColorSettings = "EXEC dbo.eb_GetColorSettings ";
        public const string DBGetColumnCategories = "EXEC dbo.eb_GetColumnCategories ";
        public const string DBGetCompanyList = "EXEC dbo.eb_GetCompanyList ";
        public const string DBGetContactColumnValues = "EXEC dbo.eb_GetContactColumnValues ";
        public const string DBGetContactGroups = "EXEC dbo.eb_GetContactGroups ";
        public const string DBGetContactInfoByCellPhone = "EXEC dbo.eb_GetContactInfoByCellPhone ";
        public const string DBGetContactInfoFromList = "EXEC dbo.eb_GetContactInfoFromList ";
        public const string DBGetContactInformation = "EXEC dbo.eb_GetContactInformation ";
        public const string DBGetContactList = "EXEC dbo.eb_GetContactList ";
        public const string DBGetContactLocation = "EXEC dbo.eb_GetContactLocation ";
        public const string DBGetContactNotes = "EXEC dbo.eb_GetContactNotes ";
        public const string DBGetContactNotesUnread = "EXEC dbo.eb_GetContactNotesUnread ";
        public const string DBGetContactSelectionList = "EXEC dbo.eb_GetContactSelectionList ";
        public const string DBGetContactsLastTimeCard = "EXEC dbo.eb_GetContactsLastTimeCard ";
        public const string DBGetContactStatus = "EXEC dbo.eb_GetContactStatus ";
        public const string DBGetContactTagAssignmentHistory = "EXEC dbo.eb_GetContactTagAssignmentHistory ";
        public const string DBGetContactTagHistory = "EXEC dbo.eb_GetContactTagHistory ";
        public const string DBGetContactZones = "EXEC dbo.eb_GetContactZones ";
        public const string DBGetCustomColumnOptions = "EXEC dbo.eb_GetCustomColumnOptions ";
        public const string DBGetCustomColumns = "EXEC dbo.eb_GetCustomColumns ";
        public const string DBGetCustomerInformation = "EXEC dbo.eb_GetCustomerInformation ";
        public const string DBGetCustomerRepresentatives = "EXEC dbo.eb_GetCustomerRepresentatives ";
        public const string DBGetDataTypeFormats = "EXEC dbo.eb_GetDataTypeFormats ";
        public const string DBGetDays = "EXEC dbo.eb_GetDays ";
        public const string DBGetDownloads = "EXEC dbo.eb_GetDownloads ";
        public const string DBGetEIOBoardPrice = "EXEC dbo.eb_GetEIOBoardPrice ";
        public const string DBGetEmployeeDetail = "EXEC dbo.eb_GetEmployeeDetail ";
        public const string DBGetEvents = "EXEC dbo.eb_GetEvents ";
        public const string DBGetEXTemplateHeader = "EXEC dbo.eb_GetEXTemplateHeader ";
        public const string DBGetFilterDataTypes = "EXEC dbo.eb_GetFilterDataTypes ";
        public const string DBGetFutureStatusColumnValues = "EXEC dbo.eb_GetFutureStatusColumnValues ";
        public const string DBGetFutureStatuses = "EXEC dbo.eb_GetFutureStatuses ";
        public const string DBGetGPSHistory = "EXEC dbo.eb_GetGPSHistory ";
        public const string DBGetGroupContacts = "EXEC dbo.eb_GetGroupContacts ";
        public const string DBGetGuestsSignedIn = "EXEC dbo.eb_GetGuestsSignedIn ";
        public const string DBGetHTMLStatusBoard = "EXEC dbo.eb_GetHTMLStatusBoard ";
        public const string DBGetHTMLStatusBoardVersion = "EXEC dbo.eb_GetHTMLStatusBoardVersion ";
        public const string DBGetIncomingSms = "EXEC dbo.eb_GetIncomingSms ";
        public const string DBGetInstallationHistory = "EXEC dbo.eb_GetInstallationHistory ";
        public const string DBGetLocales = "EXEC dbo.eb_GetLocales ";
        /// <summary>
        /// The list is mostly alphabetical but not strictly so. These localization entries, and a
        /// few others, are out of place relative to their neighbours. Search for a constant by
        /// name, not by where it ought to sit, before adding one that may already exist.
        /// </summary>
        public const string DBGetCustomColumnOptionLocalization = "EXEC dbo.eb_GetCustomColumnOptionLocalization ";
        public const string DBGetQuestionLocalization = "EXEC dbo.eb_GetQuestionLocalization ";
        public const string DBGetQuestionProfiles = "EXEC dbo.eb_GetQuestionProfiles ";
        public const string DBGetLastChatMessages = "EXEC dbo.eb_GetLastChatMessages ";
        public const string DBGetMarqueeSettings = "EXEC dbo.eb_GetMarqueeSettings ";
        public const string DBGetMobileCarriers = "EXEC dbo.eb_GetMobileCarriers ";
        public const string DBGetMyCompanyList = "EXEC dbo.eb_GetMyCompanyList ";
        public const string DBGetMyFriendsList = "EXEC dbo.eb_GetMyFriendsList ";
        public const string DBGetMyPictures = "EXEC dbo.eb_GetMyPictures ";
        public const string DBGetNewTimeCardData = "EXEC dbo.eb_GetNewTimeCardData ";
        public const string DBGetNotifications = "EXEC dbo.eb_GetNotifications ";
        public const string DBGetOrganizationCellNumbers = "EXEC dbo.eb_GetOrganizationCellNumbers ";
        public const string DBGetOrganizationEmployeeListDetails = "EXEC dbo.eb_GetOrganizationEmployeeListDetails ";
        public const string DBGetOrganizationEmployeeLists = "EXEC dbo.eb_GetOrganizationEmployeeLists ";
        public const string DBGetOrganizationFilterCustomColumns = "EXEC dbo.eb_GetOrganizationFilterCustomColumns ";
        public const string DBGetOrganizationFilterDetails = "EXEC dbo.eb_GetOrganizationFilterDetails ";
        public const string DBGetOrganizationFilters = "EXEC dbo.eb_GetOrganizationFilters ";
        public const string DBGetOrganizationGroups = "EXEC dbo.eb_GetOrganizationGroups ";
        public const string DBGetOrganizationInformation = "EXEC dbo.eb_GetOrganizationInformation ";
        public const string DBGetOrganizationList = "EXEC dbo.eb_GetOrganizationList ";
        public const string DBGetOrganizationLocations = "EXEC dbo.eb_GetOrganizationLocations ";
        public const string DBGetOrganizationMessages = "EXEC dbo.eb_GetOrganizationMessages ";
        public const string DBGetOrganizationNotesOptions = "EXEC dbo.eb_GetOrganizationNotesOptions ";
        public const string DBGetOrganizationOperationHours = "EXEC dbo.eb_GetOrganizationOperationHours ";
        public const string DBGetOrganizations = "EXEC dbo.eb_GetOrganizations ";
        public const string DBGetOrganizationsChatServerAndPortNumber = "EXEC dbo.eb_GetOrganizationsChatServerAndPortNumber ";
        public const string DBGetOrganizationSettings = "EXEC dbo.eb_GetOrganizationSettings ";
        public const string DBGetOrganizationsTAPIServerSettings = "EXEC dbo.eb_GetOrganizationsTAPIServerSettings ";
        public const string DBGetOrganizationUsers = "EXEC dbo.eb_GetOrganizationUsers ";
        public const string DBGetOrganizationUserSettings = "EXEC dbo.eb_GetOrganizationUserSettings ";
        public const string DBGetPayrollTypes = "EXEC dbo.eb_GetPayrollTypes ";
        public const string DBGetPayrollTypeStatuses = "EXEC dbo.eb_GetPayrollTypeStatuses ";
        public const string DBGetPendingNotifications = "EXEC dbo.eb_GetPendingNotifications ";
        public const string DBGetPoints = "EXEC dbo.eb_GetPoints ";
        public const string DBGetPreferences = "EXEC dbo.eb_GetPreferences ";
        public const string DBGetPreviousStatus = "EXEC dbo.eb_GetPreviousStatus ";
        public const string DBGetPrices = "EXEC dbo.eb_GetPrices ";
        public const string DBGetPriceUserOptions = "EXEC dbo.eb_GetPriceUserOptions ";
        public const string DBGetReportCustomers = "EXEC dbo.eb_GetReportCustomers ";
        public const string DBGetReportFutureStatuses = "EXEC dbo.eb_GetReportFutureStatuses ";
        public const string DBGetReportGuests = "EXEC dbo.eb_GetReportGuests ";
        public const string DBGetReportLateReturn = "EXEC dbo.eb_GetReportLateReturn ";
        public const string DBGetReportPatientVisitSummary = "EXEC dbo.eb_GetReportPatientVisitSummary ";
        public const string DBGetReportStartEndTimes = "EXEC dbo.eb_GetReportStartEndTimes ";
        public const string DBGetReportTimeAndAttendance = "EXEC dbo.eb_GetReportTimeAndAttendance ";
        public const string DBGetResourceList = "EXEC dbo.eb_GetResourceList ";
        public const string DBGetResourceStatuses = "EXEC dbo.eb_GetResourceStatuses ";
        public const string DBGetResourceTagAssignmentHistory = "EXEC dbo.eb_GetResourceTagAssignmentHistory ";
        public const string DBGetResourceTagHistory = "EXEC dbo.eb_GetResourceTagHistory ";
        public const string DBGetSalesInformation = "EXEC dbo.eb_GetSalesInformation ";
        public const string DBGetSalesReport = "EXEC dbo.eb_GetSalesReport ";
        public const string DBGetSytariaCustomerInformation = "EXEC dbo.eb_GetSytariaCustomerInformation ";
        public const string DBGetSytariaCustomerNotes = "EXEC dbo.eb_GetSytariaCustomerNotes ";
        public const string DBGetSytariaCustomerNoteTypes = "EXEC dbo.eb_GetSytariaCustomerNoteTypes ";
        public const string DBGetSytariaCustomerSys = "EXEC dbo.eb_GetSytariaCustomerSys ";
        public const string DBGetServerTime = "EXEC dbo.eb_GetServerTime ";
        public const string DBGetServerTimeZoneOffset = "EXEC dbo.eb_GetServerTimeZoneOffset ";
        public const string DBGetSettingGroups = "EXEC dbo.eb_GetSettingGroups ";
        public const string DBGetStatusDetails = "EXEC dbo.eb_GetStatusDetails ";
        public const string DBGetStatusHistory = "EXEC dbo.eb_GetStatusHistory ";
        public const string DBGetStatusHistoryColumnValues = "EXEC dbo.eb_GetStatusHistoryColumnValues ";
        public const string DBGetStatusHistoryInfo = "EXEC dbo.eb_GetStatusHistoryInfo ";
        public const string DBGetStatusOptions = "EXEC dbo.eb_GetStatusOptions ";
        public const string DBGetTagHistory = "EXEC dbo.eb_GetTagHistory ";
        public const string DBGetTags = "EXEC dbo.eb_GetTags ";
        public const string DBGetTemplatePayrollTypes = "EXEC dbo.eb_GetTemplatePayrollTypes ";
        public const string DBGetTimeCardDetails = "EXEC dbo.eb_GetTimeCardDetails ";
        public const string DBGetTimeCards = "EXEC dbo.eb_GetTimeCards ";
        public const string DBGetTimeCardTemplate = "EXEC dbo.eb_GetTimeCardTemplate ";
        public const string DBGetToursReport = "EXEC dbo.eb_GetToursReport ";
        public const string DBGetTransactionHistory = "EXEC dbo.eb_GetTransactionHistory ";
        public const string DBGetUpgradePrice = "EXEC dbo.eb_GetUpgradePrice ";
        public const string DBGetUserCheckInReport = "EXEC dbo.eb_GetUserCheckInReport ";
        public const string DBGetUserContacts = "EXEC dbo.eb_GetUserContacts ";
        public const string DBGetUserList = "EXEC dbo.eb_GetUserList ";
        public const string DBGetUserPin = "EXEC dbo.eb_GetUserPin ";
        public const string DBGetUserReport = "EXEC dbo.eb_GetUserReport ";
        public const string DBGetUserSecurity = "EXEC dbo.eb_GetUserSecurity ";
        public const string DBGetUserSecurityGroups = "EXEC dbo.eb_GetUserSecurityGroups ";
        public const string DBGetUserSettings = "EXEC dbo.eb_GetUserSettings ";
        public const string DBGetUserSettingValue = "EXEC dbo.eb_GetUserSettingValue ";
        public const string DBGetUserStatuses = "EXEC dbo.eb_GetUserStatuses ";
        public const string DBGetUserStatusesForGrouping = "EXEC dbo.eb_GetUserStatusesForGrouping ";
        public const string DBGetVersion = "EXEC dbo.eb_GetVersion ";
        public const string DBGetViewCustomColumns = "EXEC dbo.eb_GetViewCustomColumns ";
        public const string DBGetViewFilters = "EXEC dbo.eb_GetViewFilters ";
        public const string DBGetViewGroupByHeaders = "EXEC dbo.eb_GetViewGroupByHeaders ";
        public const string DBGetZones = "EXEC dbo.eb_GetZones ";
        public const string DBGetZoneTypes = "EXEC dbo.eb_GetZoneTypes ";
        public const string DBGuestLogin = "EXEC dbo.eb_GuestLogin ";
        public const string DBImagesRemove = "EXEC dbo.eb_ImagesRemove ";
        public const string DBImagesUpdateMyImages = "EXEC dbo.eb_ImagesUpdateMyImages ";
        public const string DBInsertAlertEmailSMS = "EXEC dbo.eb_InsertAlertEmailSMS ";
        public const string DBInsertChatHistory = "EXEC dbo.eb_InsertChatHistory ";
        public const string DBInsertChatHistoryContacts = "EXEC dbo.eb_InsertChatHistoryContacts ";
        public const string DBInsertChatHistoryRecipients = "EXEC dbo.eb_InsertChatHistoryRecipients ";
        public const string DBInsertChatOfflineMessages = "EXEC dbo.eb_InsertChatOfflineMessages ";
        public const string DBInsertGetWebChat = "EXEC dbo.eb_InsertGetWebChat ";
        public const string DBInsertLog = "EXEC dbo.eb_InsertLog ";
        public const string DBInsertOrganizationEmployeeListDetails = "EXEC dbo.eb_InsertOrganizationEmployeeListDetails ";
        public const string DBInsertOrganizationFilterDetails = "EXEC dbo.eb_InsertOrganizationFilterDetails ";
        public const string DBInsertPayrollTypeStatuses = "EXEC dbo.eb_InsertPayrollTypeStatuses ";
        public const string DBInsertTagHistory = "EXEC dbo.eb_InsertTagHistory ";
        public const string DBInsertTemplatePayrollTypes = "EXEC dbo.eb_InsertTemplatePayrollTypes ";
        public const string DBInsertUpdateAccountContacts = "EXEC dbo.eb_InsertUpdateAccountContacts ";
        public const string DBInsertUpdateAccountReps = "EXEC dbo.eb_InsertUpdateAccountReps ";
        public const string DBInsertUpdateAccounts = "EXEC dbo.eb_InsertUpdateAccounts ";
        public const string DBInsertUpdateADTemplateHeader = "EXEC dbo.eb_InsertUpdateADTemplateHeader ";
        public const string DBInsertUpdateADTemplateLine = "EXEC dbo.eb_InsertUpdateADTemplateLine ";
        public const string DBInsertUpdateCalendarDetails = "EXEC dbo.eb_InsertUpdateCalendarDetails ";
        public const string DBInsertUpdateCalendarHeaders = "EXEC dbo.eb_InsertUpdateCalendarHeaders ";
        public const string DBInsertUpdateColumnCategories = "EXEC dbo.eb_InsertUpdateColumnCategories ";
        public const string DBInsertUpdateContactColumnValues = "EXEC dbo.eb_InsertUpdateContactColumnValues ";
        public const string DBInsertUpdateContactZones = "EXEC dbo.eb_InsertUpdateContactZones ";
        public const string DBInsertUpdateCustomColumnOptions = "EXEC dbo.eb_InsertUpdateCustomColumnOptions ";
        public const string DBInsertUpdateCustomColumns = "EXEC dbo.eb_InsertUpdateCustomColumns ";
        public const string DBInsertUpdateDataTypeFormats = "EXEC dbo.eb_InsertUpdateDataTypeFormats ";
        public const string DBInsertUpdateEventContacts = "EXEC dbo.eb_InsertUpdateEventContacts ";
        public const string DBInsertUpdateEventResources = "EXEC dbo.eb_InsertUpdateEventResources ";
        public const string DBInsertUpdateEvents = "EXEC dbo.eb_InsertUpdateEvents ";
        public const string DBInsertUpdateEXTemplateHeader = "EXEC dbo.eb_InsertUpdateEXTemplateHeader ";
        public const string DBInsertUpdateFutureStatusColumnValues = "EXEC dbo.eb_InsertUpdateFutureStatusColumnValues ";
        public const string DBInsertUpdateGPSHistory = "EXEC dbo.eb_InsertUpdateGPSHistory ";
        public const string DBInsertUpdateIncomingSms = "EXEC dbo.eb_InsertUpdateIncomingSms ";
        public const string DBInsertUpdateInstallationHistory = "EXEC dbo.eb_InsertUpdateInstallationHistory ";
        public const string DBInsertUpdateNotifications = "EXEC dbo.eb_InsertUpdateNotifications ";
        public const string DBInsertUpdateOrganizationCellNumbers = "EXEC dbo.eb_InsertUpdateOrganizationCellNumbers ";
        public const string DBInsertUpdateOrganizationEmployeeLists = "EXEC dbo.eb_InsertUpdateOrganizationEmployeeLists ";
        public const string DBInsertUpdateOrganizationFilterCustomColumns = "EXEC dbo.eb_InsertUpdateOrganizationFilterCustomColumns ";
        public const string DBInsertUpdateOrganizationFilters = "EXEC dbo.eb_InsertUpdateOrganizationFilters ";
        public const string DBInsertUpdateOrganizationMessages = "EXEC dbo.eb_InsertUpdateOrganizationMessages ";
        public const string DBInsertUpdateOrganizationNotesOptions = "EXEC dbo.eb_InsertUpdateOrganizationNotesOptions ";
        public const string DBInsertUpdateOrganizationOperationHours = "EXEC dbo.eb_InsertUpdateOrganizationOperationHours ";
        public const string DBInsertUpdateOrganizations = "EXEC dbo.eb_InsertUpdateOrganizations ";
        public const string DBInsertUpdateOrganizationUserSetting = "EXEC dbo.eb_InsertUpdateOrganizationUserSetting ";
        public const string DBInsertUpdatePayrollTypes = "EXEC dbo.eb_InsertUpdatePayrollTypes ";
        public const string DBInsertUpdatePendingNotifications = "EXEC dbo.eb_InsertUpdatePendingNotifications ";
        /// <summary>
        /// DBInsertUpdatePendingNotificationsNormal and DBInsertUpdatePendingNotifications run two
        /// different procedures. The longer one is a separate procedure, not a mode of the shorter
        /// one.
        /// </summary>
        public const string DBInsertUpdatePendingNotificationsNormal = "EXEC dbo.eb_InsertUpdatePendingNotificationsNormal ";
        public const string DBInsertUpdatePoints = "EXEC dbo.eb_InsertUpdatePoints ";
        public const string DBInsertUpdateQuestionLocalization = "EXEC dbo.eb_InsertUpdateQuestionLocalization ";
        public const string DBInsertUpdateQuestionProfile = "EXEC dbo.eb_InsertUpdateQuestionProfile ";
        /// <summary>
        /// DBCloneQuestionProfile sits among the InsertUpdate entries rather than in alphabetical
        /// order. DBCloneGuestHereToSeeProfile further down uses the same Clone naming for its own
        /// procedure.
        /// </summary>
        public const string DBCloneQuestionProfile = "EXEC dbo.eb_CloneQuestionProfile ";
        public const string DBInsertUpdateRepresentativeTypes = "EXEC dbo.eb_InsertUpdateRepresentativeTypes ";
        public const string DBInsertUpdateResources = "EXEC dbo.eb_InsertUpdateResources ";
        public const string DBInsertUpdateSytariaCustomer = "EXEC dbo.eb_InsertUpdateSytariaCustomer ";
        public const string DBInsertUpdateSytariaCustomerNotes = "EXEC dbo.eb_InsertUpdateSytariaCustomerNotes ";
        public const string DBInsertUpdateStaticComment = "EXEC dbo.eb_InsertUpdateStaticComment ";
        public const string DBInsertUpdateStatuses = "EXEC dbo.eb_InsertUpdateStatuses ";
        public const string DBInsertUpdateStatusHistoryColumnValues = "EXEC dbo.eb_InsertUpdateStatusHistoryColumnValues ";
        public const string DBInsertUpdateTags = "EXEC dbo.eb_InsertUpdateTags ";
        public const string DBInsertUpdateTimecardTemplate = "EXEC dbo.eb_InsertUpdateTimecardTemplate ";
        public const string DBInsertUpdateTransactionHistory = "EXEC dbo.eb_InsertUpdateTransactionHistory ";
        public const string DBInsertUpdateUser = "EXEC dbo.eb_InsertUpdateUser ";
        public const string DBInsertUpdateUserFromAD = "EXEC dbo.eb_InsertUpdateUserFromAD ";
        public const string DBInsertUpdateUserSetting = "EXEC dbo.eb_InsertUpdateUserSetting ";
        public const string DBInsertUpdateViewCustomColumns = "EXEC dbo.eb_InsertUpdateViewCustomColumns ";
        public const string DBInsertUpdateViewFilters = "EXEC dbo.eb_InsertUpdateViewFilters ";
        public const string DBInsertUpdateViewGroupByHeaders = "EXEC dbo.eb_InsertUpdateViewGroupByHeaders ";
        public const string DBInsertUpdateZones = "EXEC dbo.eb_InsertUpdateZones ";
        /// <summary>
        /// These three biometric constants run InsertUpdateBiometric, DeleteBiometric and
        /// FlagBiometricForDelete. None of those procedures has the eb_ prefix, even though the
        /// constants sit inside the eb_ block.
        /// </summary>
        public const string DBInsertUpdateBiometric = "EXEC dbo.InsertUpdateBiometric ";
        public const string DBDeleteBiometric = "EXEC dbo.DeleteBiometric ";
        public const string DBFlagBiometricForDelete = "EXEC dbo.FlagBiometricForDelete ";
        public const string DBKioskRegistration = "EXEC dbo.eb_KioskRegistration ";
        public const string DBLoginIDCheck = "EXEC dbo.eb_LoginIDCheck ";
        public const string DBMergeSytariaCustomers = "EXEC dbo.eb_MergeSytariaCustomers ";
        public const string DBMoveResource = "EXEC dbo.eb_MoveResource ";
        public const string DBMyCompaniesAdd = "EXEC dbo.eb_MyCompaniesAdd ";
        public const string DBMyCompaniesRemove = "EXEC dbo.eb_MyCompaniesRemove ";
        public const string DBMyFriendsAdd = "EXEC dbo.eb_MyFriendsAdd ";
        public const string DBMyFriendsRemove = "EXEC dbo.eb_MyFriendsRemove ";
        public const string DBOrganizationCreate = "EXEC dbo.eb_OrganizationCreate ";
        public const string DBOrganizationGroupAdd = "EXEC dbo.eb_OrganizationGroupAdd ";
        public const string DBOrganizationGroupCheckExists = "EXEC dbo.eb_OrganizationGroupCheckExists ";
        public const string DBOrganizationGroupModify = "EXEC dbo.eb_OrganizationGroupModify ";
        public const string DBOrganizationGroupRemove = "EXEC dbo.eb_OrganizationGroupRemove ";
        public const string DBOrganizationLocationAdd = "EXEC dbo.eb_OrganizationLocationAdd ";
        public const string DBOrganizationLocationCheckExists = "EXEC dbo.eb_OrganizationLocationCheckExists ";
        public const string DBOrganizationLocationModify = "EXEC dbo.eb_OrganizationLocationModify ";
        public const string DBOrganizationLocationRemove = "EXEC dbo.eb_OrganizationLocationRemove ";
        public const string DBPayrollTypeCheckExists = "EXEC dbo.eb_PayrollTypeCheckExists ";
        public const string DBPhoneCheckValidUser = "EXEC dbo.eb_PhoneCheckValidUser ";
        public const string DBPhoneGetStatusOptions = "EXEC dbo.eb_PhoneGetStatusOptions ";
        public const string DBPhoneGetUserStatus = "EXEC dbo.eb_PhoneGetUserStatus ";
        public const string DBPhoneLookupByName = "EXEC dbo.eb_PhoneLookupByName ";
        public const string DBPhoneUpdatePin = "EXEC dbo.eb_PhoneUpdatePin ";
        public const string DBProcessFutureStatus = "EXEC dbo.eb_ProcessFutureStatus ";
        public const string DBProcessReturnTimes = "EXEC dbo.eb_ProcessReturnTimes ";
        public const string DBProcessSignOutAllUsers = "EXEC dbo.eb_ProcessSignOutAllUsers ";
        public const string DBReturningButtons_Delete = "EXEC dbo.eb_ReturningButtons_Delete ";
        public const string DBReturningButtons_GetByOrganizationSys = "EXEC dbo.eb_ReturningButtons_GetByOrganizationSys ";
        public const string DBReturningButtons_GetByReturningButtonSys = "EXEC dbo.eb_ReturningButtons_GetByReturningButtonSys ";
        public const string DBReturningButtons_GetList = "EXEC dbo.eb_ReturningButtons_GetList ";
        public const string DBReturningButtons_Insert = "EXEC dbo.eb_ReturningButtons_Insert ";
        public const string DBReturningButtons_Update = "EXEC dbo.eb_ReturningButtons_Update ";
        public const string DBRevokeLicense = "EXEC dbo.eb_RevokeLicense ";
        public const string DBSavePreferences = "EXEC dbo.eb_SavePreferences ";
        public const string DBSaveUserSettings = "EXEC dbo.eb_SaveUserSettings ";
        public const string DBSearchChatHistory = "EXEC dbo.eb_SearchChatHistory ";
        public const string DBSearchColumnCategories = "EXEC dbo.eb_SearchColumnCategories ";
        public const string DBSearchCompany = "EXEC dbo.eb_SearchCompany ";
        public const string DBSearchContactColumnValues = "EXEC dbo.eb_SearchContactColumnValues ";
        public const string DBSearchContacts = "EXEC dbo.eb_SearchContacts ";
        public const string DBSearchCustomColumnOptions = "EXEC dbo.eb_SearchCustomColumnOptions ";
        public const string DBSearchCustomColumns = "EXEC dbo.eb_SearchCustomColumns ";
        public const string DBSearchDataTypeFormats = "EXEC dbo.eb_SearchDataTypeFormats ";
        public const string DBSearchFutureStatusColumnValues = "EXEC dbo.eb_SearchFutureStatusColumnValues ";
        public const string DBSearchGuests = "EXEC dbo.eb_SearchGuests ";
        public const string DBSearchMyCustomers = "EXEC dbo.eb_SearchMyCustomers ";
        public const string DBSearchPendingNotifications = "EXEC dbo.eb_SearchPendingNotifications ";
        public const string DBSearchSettingValueTypes = "EXEC dbo.eb_SearchSettingValueTypes ";
        public const string DBSearchStatusHistoryColumnValues = "EXEC dbo.eb_SearchStatusHistoryColumnValues ";
        public const string DBSendEmail = "EXEC dbo.eb_SendEmail ";
        public const string DBSetColorSettings = "EXEC dbo.eb_SetColorSettings ";
        public const string DBSetCommentForTAPI = "EXEC dbo.eb_SetCommentForTAPI ";
        public const string DBSetContactLocation = "EXEC dbo.eb_SetContactLocation ";
        public const string DBSetFutureStatus = "EXEC dbo.eb_SetFutureStatus ";
        public const string DBSetNoteRead = "EXEC dbo.eb_SetNoteRead ";
        public const string DBSetPendingNotificationRead = "EXEC dbo.eb_SetPendingNotificationRead ";
        public const string DBSetStatus = "EXEC dbo.eb_SetStatus ";
        public const string DBSetStatusForTAPI = "EXEC dbo.eb_SetStatusForTAPI ";
        public const string DBStatusAdd = "EXEC dbo.eb_StatusAdd ";
        public const string DBStatusButtons_Delete = "EXEC dbo.eb_StatusButtons_Delete ";
        public const string DBStatusButtons_GetByOrganizationSys = "EXEC dbo.eb_StatusButtons_GetByOrganizationSys ";
        public const string DBStatusButtons_GetByStatusButtonSys = "EXEC dbo.eb_StatusButtons_GetByStatusButtonSys ";
        public const string DBStatusButtons_GetCustomButton = "EXEC dbo.eb_StatusButtons_GetCustomButton ";
        public const string DBStatusButtons_GetList = "EXEC dbo.eb_StatusButtons_GetList ";
        public const string DBStatusButtons_Insert = "EXEC dbo.eb_StatusButtons_Insert ";
        public const string DBStatusButtons_Update = "EXEC dbo.eb_StatusButtons_Update ";
        public const string DBStatusCheckExists = "EXEC dbo.eb_StatusCheckExists ";
        public const string DBStatusModify = "EXEC dbo.eb_StatusModify ";
        public const string DBStatusRemove = "EXEC dbo.eb_StatusRemove ";
        public const string DBSubmitLostTrialReason = "EXEC dbo.eb_SubmitLostTrialReason ";
        public const string DBTimeCardCreate = "EXEC dbo.eb_TimeCardCreate ";
        public const string DBTimeCardDelete = "EXEC dbo.eb_TimeCardDelete ";
        public const string DBTimeCardDetailCreate = "EXEC dbo.eb_TimeCardDetailCreate ";
        public const string DBTimeCardDetailUpdate = "EXEC dbo.eb_TimeCardDetailUpdate ";
        public const string DBTrackGetPrices = "EXEC dbo.eb_TrackGetPrices ";
        public const string DBTrackTours = "EXEC dbo.eb_TrackTours ";
        public const string DBTrialRegistration = "EXEC dbo.eb_TrialRegistration ";
        public const string DBUpdateChatHistoryScheduleAction = "EXEC dbo.eb_UpdateChatHistoryScheduleAction ";
        public const string DBUpdateContactGroupList = "EXEC dbo.eb_UpdateContactGroupList ";
        public const string DBUpdateContactLastTimeCard = "EXEC dbo.eb_UpdateContactLastTimeCard ";
        public const string DBUpdateFullOrganizationSettings = "EXEC dbo.eb_UpdateFullOrganizationSettings ";
        public const string DBUpdateFutureStatus = "EXEC dbo.eb_UpdateFutureStatus ";
        public const string DBUpdateInstallStatusUsingMAC = "EXEC dbo.eb_UpdateInstallStatusUsingMAC ";
        public const string DBUpdateLicenseInformation = "EXEC dbo.eb_UpdateLicenseInformation ";
        public const string DBUpdateLogo = "EXEC dbo.eb_UpdateLogo ";
        public const string DBUpdateMarqueeSettings = "EXEC dbo.eb_UpdateMarqueeSettings ";
        public const string DBUpdateOrganization = "EXEC dbo.eb_UpdateOrganization ";
        public const string DBUpdateOrganizationMessageSortOrder = "EXEC dbo.eb_UpdateOrganizationMessageSortOrder ";
        public const string DBUpdateOrganizationsChatServerAndPortNumber = "EXEC dbo.eb_UpdateOrganizationsChatServerAndPortNumber ";
        public const string DBUpdateOrganizationSettings = "EXEC dbo.eb_UpdateOrganizationSettings ";
        public const string DBUpdateOrganizationsTAPIServerSettings = "EXEC dbo.eb_UpdateOrganizationsTAPIServerSettings ";
        public const string DBUpdateRegistration = "EXEC dbo.eb_UpdateRegistration ";
        public const string DBUpdateStatusHistory = "EXEC dbo.eb_UpdateStatusHistory ";
        public const string DBUpdateStatusSortOrder = "EXEC dbo.eb_UpdateStatusSortOrder ";
        public const string DBUpdateUserID = "EXEC dbo.eb_UpdateUserID ";
        public const string DBUpdateUserSettings = "EXEC dbo.eb_UpdateUserSettings ";
        public const string DBUpdateVersions = "EXEC dbo.eb_UpdateVersions ";
        public const string DBUserSecurityGroupsAdd = "EXEC dbo.eb_UserSecurityGroupsAdd ";
        public const string DBUserSecurityGroupsRemove = "EXEC dbo.eb_UserSecurityGroupsRemove ";
        public const string DBUsersRemove = "EXEC dbo.eb_UsersRemove ";
        public const string DBVerifyUser = "EXEC dbo.eb_VerifyUser ";
        public const string DBVersionCheck = "EXEC dbo.eb_VersionCheck ";
        public const string DBViewColumns_Delete = "EXEC dbo.eb_ViewColumns_Delete ";
        public const string DBViewColumns_DeleteByViewSys = "EXEC dbo.eb_ViewColumns_DeleteByViewSys ";
        public const string DBViewColumns_GetByColumnSys = "EXEC dbo.eb_ViewColumns_GetByColumnSys ";
        public const string DBViewColumns_GetByViewColumnSys = "EXEC dbo.eb_ViewColumns_GetByViewColumnSys ";
        public const string DBViewColumns_GetByViewSys = "EXEC dbo.eb_ViewColumns_GetByViewSys ";
        public const string DBViewColumns_GetList = "EXEC dbo.eb_ViewColumns_GetList ";
        public const string DBViewColumns_Insert = "EXEC dbo.eb_ViewColumns_Insert ";
        public const string DBViewColumns_Update = "EXEC dbo.eb_ViewColumns_Update ";
        public const string DBViews_Delete = "EXEC dbo.eb_Views_Delete ";
        public const string DBViews_GetByOrganizationSys = "EXEC dbo.eb_Views_GetByOrganizationSys ";
        public const string DBViews_GetByViewSys = "EXEC dbo.eb_Views_GetByViewSys ";
        public const string DBViews_GetList = "EXEC dbo.eb_Views_GetList ";
        public const string DBViews_Insert = "EXEC dbo.eb_Views_Insert ";
        public const string DBViews_Update = "EXEC dbo.eb_Views_Update ";
        public const string DBWebGetColors = "EXEC dbo.eb_WebGetColors ";
        public const string DBWebSetColors = "EXEC dbo.eb_WebSetColors ";
        /// <summary>
        /// DBWebSetColorsClassic runs its own procedure, eb_WebSetColorsClassic, which is separate
        /// from the eb_WebSetColors run by the constant above it.
        /// </summary>
        public const string DBWebSetColorsClassic = "EXEC dbo.eb_WebSetColorsClassic ";
        /// <summary>
        /// From here down to DBWeeklyMaintenance, the procedure names carry no eb_ prefix. Each
        /// constant name is DB plus the exact procedure name.
        /// </summary>
        public const string DBGetDailyFrequencyType = "EXEC dbo.GetDailyFrequencyType ";
        public const string DBGetDispatchInformation = "EXEC dbo.GetDispatchInformation ";
        public const string DBGetDispatchQueueStatus = "EXEC dbo.GetDispatchQueueStatus ";
        public const string DBGetDispatchServerPrinters = "EXEC dbo.GetDispatchServerPrinters ";
        public const string DBGetEDIReferenceFile = "EXEC dbo.GetEDIReferenceFile ";
        public const string DBGetLogHeader = "EXEC dbo.GetLogHeader ";
        public const string DBGetLogHeaderType = "EXEC dbo.GetLogHeaderType ";
        public const string DBGetLogLine = "EXEC dbo.GetLogLine ";
        public const string DBGetLogLineType = "EXEC dbo.GetLogLineType ";
        public const string DBGetLogStatusType = "EXEC dbo.GetLogStatusType ";
        public const string DBGetMonthlyFrequencyType = "EXEC dbo.GetMonthlyFrequencyType ";
        public const string DBGetRecurrentType = "EXEC dbo.GetRecurrentType ";
        public const string DBGetSchedule = "EXEC dbo.GetSchedule ";
        public const string DBGetScheduleAction = "EXEC dbo.GetScheduleAction ";
        public const string DBGetScheduleActionType = "EXEC dbo.GetScheduleActionType ";
        public const string DBGetScheduleHistory = "EXEC dbo.GetScheduleHistory ";
        public const string DBGetScheduleType = "EXEC dbo.GetScheduleType ";
        public const string DBGetSecurityKeys = "EXEC dbo.GetSecurityKeys ";
        public const string DBGetSys = "EXEC dbo.GetSys ";
        /// <summary>
        /// DBGetSys and DBGetSysVB run two separate procedures, GetSys and GetSysVB. The second is
        /// not a parameter or option of the first.
        /// </summary>
        public const string DBGetSysVB = "EXEC dbo.GetSysVB ";
        public const string DBGetWeekDay = "EXEC dbo.GetWeekDay ";
        public const string DBGetWeekOrder = "EXEC dbo.GetWeekOrder ";
        public const string DBInsertLogHeader = "EXEC dbo.InsertLogHeader ";
        public const string DBInsertLogLine = "EXEC dbo.InsertLogLine ";
        public const string DBInsertScheduleHistory = "EXEC dbo.InsertScheduleHistory ";
        public const string DBInsertUpdateDispatchQueue = "EXEC dbo.InsertUpdateDispatchQueue ";
        public const string DBInsertUpdateDispatchQueueEDI = "EXEC dbo.InsertUpdateDispatchQueueEDI ";
        public const string DBInsertUpdateDispatchQueueEmail = "EXEC dbo.InsertUpdateDispatchQueueEmail ";
        public const string DBInsertUpdateDispatchServerPrinters = "EXEC dbo.InsertUpdateDispatchServerPrinters ";
        public const string DBInsertUpdateDispatchServers = "EXEC dbo.InsertUpdateDispatchServers ";
        public const string DBInsertUpdateSytariaServerStatistics = "EXEC dbo.InsertUpdateSytariaServerStatistics ";
        public const string DBInsertUpdateSchedule = "EXEC dbo.InsertUpdateSchedule ";
        public const string DBInsertUpdateScheduleAction = "EXEC dbo.InsertUpdateScheduleAction ";
        public const string DBInsertUpdateSecurityKeys = "EXEC dbo.InsertUpdateSecurityKeys ";
        public const string DBLogAnomaly = "EXEC dbo.LogAnomaly ";
        public const string DBLoginCheck = "EXEC dbo.LoginCheck ";
        public const string DBLookupByName = "EXEC dbo.LookupByName ";
        public const string DBManageNextDeliveryMethod = "EXEC dbo.ManageNextDeliveryMethod ";
        public const string DBReprintJob = "EXEC dbo.ReprintJob ";
        public const string DBSecurityObjectsGet = "EXEC dbo.SecurityObjectsGet ";
        public const string DBSetSession = "EXEC dbo.SetSession ";
        /// <summary>
        /// The constant name spells Sp with a capital S, while the procedure text is
        /// sp_GetColorList. Only the string is sent to the server, so the string's spelling is what
        /// must match. Whether SQL Server treats a difference in case as the same name depends on
        /// the database collation.
        /// </summary>
        public const string DBSp_GetColorList = "EXEC dbo.sp_GetColorList ";
        public const string DBTextReplace = "EXEC dbo.TextReplace ";
        public const string DBUpdateChatStatus = "EXEC dbo.UpdateChatStatus ";
        public const string DBUpdateDispatchQueueStatus = "EXEC dbo.UpdateDispatchQueueStatus ";
        public const string DBUpdateDispatchServerPrinters = "EXEC dbo.UpdateDispatchServerPrinters ";
        public const string DBUpdateDocumentTypes = "EXEC dbo.UpdateDocumentTypes ";
        public const string DBUpdateScheduleAction = "EXEC dbo.UpdateScheduleAction ";
        public const string DBWeeklyMaintenance = "EXEC dbo.WeeklyMaintenance ";
        /// <summary>
        /// From here on, eb_ procedures and procedures without the prefix are mixed again. Check
        /// each string rather than assuming the prefix from its neighbours.
        /// </summary>
        public const string DBGetFlattenContactColumnValues = "EXEC dbo.eb_GetFlattenContactColumnValues ";
        public const string DBDeleteQuestionGroupHeaders = "EXEC dbo.eb_DeleteQuestionGroupHeaders ";
        public const string DBDeleteQuestions = "EXEC dbo.eb_DeleteQuestions ";
        public const string DBGetQuestionAnswers = "EXEC dbo.eb_GetQuestionAnswers ";
        public const string DBGetQuestionGroupHeaders = "EXEC dbo.eb_GetQuestionGroupHeaders ";
        public const string DBGetQuestions = "EXEC dbo.eb_GetQuestions ";
        public const string DBInsertUpdateQuestionAnswers = "EXEC dbo.eb_InsertUpdateQuestionAnswers ";
        public const string DBInsertUpdateQuestionGroupDetails = "EXEC dbo.eb_InsertUpdateQuestionGroupDetails ";
        public const string DBInsertUpdateQuestionGroupHeaders = "EXEC dbo.eb_InsertUpdateQuestionGroupHeaders ";
        public const string DBInsertUpdateQuestions = "EXEC dbo.eb_InsertUpdateQuestions ";
        public const string DBGetFlattenQuestionAnswers = "EXEC dbo.eb_GetFlattenQuestionAnswers ";
        public const string DBGetGuestHereToSeeProfiles = "EXEC dbo.eb_GetGuestHereToSeeProfiles ";
        public const string DBGetGuestHereToSeeProfileDetails = "EXEC dbo.eb_GetGuestHereToSeeProfileDetails ";
        public const string DBCloneGuestHereToSeeProfile = "EXEC dbo.eb_CloneGuestHereToSeeProfile ";
        public const string DBInsertUpdateGuestHereToSeeProfile = "EXEC dbo.eb_InsertUpdateGuestHereToSeeProfile ";
        public const string DBInsertUpdateGuestHereToSeeProfileDetails = "EXEC dbo.eb_InsertUpdateGuestHereToSeeProfileDetails ";
        public const string DBGetContactAllColumnValuesFormatted = "EXEC dbo.eb_GetContactAllColumnValuesFormatted ";
        public const string DBSetResourceStatus = "EXEC dbo.eb_SetResourceStatus ";
        public const string DBSearchResourceStatusHistory = "EXEC dbo.eb_SearchResourceStatusHistory ";
        public const string DBDeleteFiles = "EXEC dbo.eb_DeleteFiles ";
        public const string DBGetFiles = "EXEC dbo.eb_GetFiles ";
        public const string DBInsertUpdateFiles = "EXEC dbo.eb_InsertUpdateFiles ";
        public const string DBUpdateCustomColumnFile = "EXEC dbo.eb_UpdateCustomColumnFile ";
        public const string DBGetImages = "EXEC dbo.eb_GetImages ";
        public const string DBInsertUpdateImages = "EXEC dbo.eb_InsertUpdateImages ";
        /// <summary>
        /// These extended-property procedures have no eb_ prefix, while the question decision and
        /// sort-order entries after them do.
        /// </summary>
        public const string DBDeleteQuestionExtendedProperties = "EXEC dbo.DeleteQuestionExtendedProperties ";
        public const string DBDeleteQuestionProfileExtendedProperties = "EXEC dbo.DeleteQuestionProfileExtendedProperties ";
        public const string DBDeleteCustomColumnExtendedProperties = "EXEC dbo.DeleteCustomColumnExtendedProperties ";
        public const string DBGetQuestionExtendedProperties = "EXEC dbo.GetQuestionExtendedProperties ";
        public const string DBGetCustomColumnExtendedProperties = "EXEC dbo.GetCustomColumnExtendedProperties ";
        public const string DBGetQuestionProfileExtendedProperties = "EXEC dbo.GetQuestionProfileExtendedProperties ";
        public const string DBInsertUpdateQuestionExtendedProperties = "EXEC dbo.InsertUpdateQuestionExtendedProperties ";
        public const string DBInsertUpdateQuestionProfileExtendedProperties = "EXEC dbo.InsertUpdateQuestionProfileExtendedProperties ";
        public const string DBInsertUpdateCustomColumnExtendedProperties = "EXEC dbo.InsertUpdateCustomColumnExtendedProperties ";
        public const string DBGetExtendedProperties = "EXEC dbo.GetExtendedProperties ";
        public const string DBGetQuestionDecisions = "EXEC dbo.eb_GetQuestionDecisions ";
        public const string DBInsertUpdateQuestionDecisions = "EXEC dbo.eb_InsertUpdateQuestionDecisions ";
        public const string DBUpdateCustomColumnOptionSortOrder = "EXEC dbo.eb_UpdateCustomColumnOptionSortOrder ";
        public const string DBUpdateQuestionSortOrder = "EXEC dbo.eb_UpdateQuestionSortOrder ";
        /// <summary>
        /// These resource-status and screening entries run procedures without a prefix, whereas
        /// DBSetResourceStatus and DBSearchResourceStatusHistory above run eb_ ones.
        /// DBGetResourceStatuses, which runs eb_GetResourceStatuses, and DBGetResourceStatusesList,
        /// which runs GetResourceStatusesList, are two different procedures.
        /// </summary>
        public const string DBGetResourcesCurrentStatus = "EXEC dbo.GetResourcesCurrentStatus ";
        public const string DBGetResourceStatusesList = "EXEC dbo.GetResourceStatusesList ";
        public const string DBGetResourceStatusTypes = "EXEC dbo.GetResourceStatusTypes ";
        public const string DBGetScreeningSetting = "EXEC dbo.GetScreeningSetting ";
        public const string DBInsertUpdateScreeningSetting = "EXEC dbo.InsertUpdateScreeningSetting ";
        public const string DBGetLastGuestLogForContact = "EXEC dbo.GetLastGuestLogForContact ";
        public const string DBGetReportTemplateList = "EXEC dbo.GetReportTemplateList ";
        public const string DBGetReportTemplate = "EXEC dbo.GetReportTemplate ";
        public const string DBInsertUpdateReportTemplate = "EXEC dbo.InsertUpdateReportTemplate ";
        /// <summary>
        /// The IOT device pair uses the eb_ prefix, while DBGetBiometrics on the next line runs
        /// GetBiometrics without it.
        /// </summary>
        public const string DBGetIOTDevices = "EXEC dbo.eb_GetIOTDevices ";
        public const string DBInsertUpdateIOTDevices = "EXEC dbo.eb_InsertUpdateIOTDevices ";
        public const string DBGetBiometrics = "EXEC dbo.GetBiometrics ";
        /// <summary>
        /// The contact and branding values are plain constants. ErrorSavingRegistryValues holds its
        /// own copy of the support address and phone text inside its message, so changing
        /// EmailSupport alone leaves that message as it is.
        /// </summary>
        public const string EmailSupport = "support@workplace-vendor.example";
        public const string ManufacturerName = "Sytaria";
        public const string ManufacturerUrl = "https://www.workplace-vendor.example/";
        public const string ErrorEmailSubject = "Workplace Help Desk Notification";
        /// <summary>
        /// Because this is const false, any branch of the form if (SuppressMessages) has a constant
        /// condition. The compiler treats its body as unreachable and leaves it out. Changing the
        /// value means rebuilding every assembly that reads it.
        /// </summary>
        public const bool SuppressMessages = false;
        /// <summary>
        /// Plain English names for three time units. They are fixed at compile time and not
        /// localised, so a comparison against them matches only this exact spelling, unless the
        /// caller chooses a case-insensitive comparison.
        /// </summary>
        public const string ButtonTypeMinuteName = "Minute";
        public const string ButtonTypeHourName = "Hour";
        public const string ButtonTypeDayName = "Day";
        /// <summary>
        /// The DB formats put a four-digit year first and use a zero-padded 24-hour clock (HH), so
        /// text built with them sorts in time order. For example, 09:05:00 sorts before 10:00:00,
        /// whereas an unpadded H would give 9:05:00, which sorts after 10:00:00 as text. MM means
        /// month and mm means minutes, so swapping their case changes the meaning without any
        /// error.
        /// </summary>
        public const string DateTimeDBFormat = "yyyy-MM-dd HH:mm:ss";
        public const string DateDBFormat = "yyyy-MM-dd";
        /// <summary>
        /// In .NET custom format strings, ':' is a placeholder for the culture's time separator,
        /// not a literal colon. Text produced with these DB formats only contains colons when it is
        /// formatted with CultureInfo.InvariantCulture or with a culture whose time separator is a
        /// colon.
        /// </summary>
        public const string TimeDBFormat = "HH:mm:ss";
        /// <summary>
        /// In the OL formats, '/' is a placeholder for the culture's date separator, not a literal
        /// slash. Under a culture whose separator is '.', DateOLFormat produces month.day.year with
        /// dots unless InvariantCulture is passed. The month-day-year order itself is fixed
        /// whatever the culture, unlike DateTimeEBFormat below.
        /// </summary>
        public const string DateTimeOLFormat = "MM/dd/yyyy HH:mm";
        public const string DateOLFormat = "MM/dd/yyyy";
        public const string TimeOLFormat = "HH:mm";
        /// <summary>
        /// TimeRegFormat holds the same text as TimeOLFormat, a 24-hour clock to the minute. The
        /// two are separate constants, so changing one does not change the other.
        /// </summary>
        public const string TimeRegFormat = "HH:mm";
        /// <summary>
        /// Both counts are typed long and both hold 20. They are separate constants, so one can be
        /// changed without the other.
        /// </summary>
        public const long MaxSQLAsyncCount = 20L;
        public const long MaxSQLSyncCount = 20L;
        /// <summary>
        /// 10485760 equals 10 × 1024 × 1024. DefaultMaxLogCachedItems and MaxLogFilePieces below
        /// are plain counts of 25 and 4. All three are int constants, so none of them can exceed
        /// int.MaxValue, which is 2147483647.
        /// </summary>
        public const int DefaultMaxLogFileSize = 10485760;
        public const int DefaultMaxLogCachedItems = 25;
        public const string DefaultAdminMasterPassword = "<ADMIN_MASTER_PASSWORD>";
        public const int MaxLogFilePieces = 4;
        /// <summary>
        /// The error and message texts from here on are literal English with no format placeholders
        /// such as {0}. They can be shown as they are, and passing them through string.Format would
        /// leave them unchanged.
        /// </summary>
        public const string ErrorSavingButtonsOrder = "Error saving buttons order";
        public const string ErrorDeletingButton = "Error deleting button.";
        public const string ErrorDeletingView = "Error deleting view.";
        public const string ErrorUpdatingStatus = "Failed to update status";
        public const string ErrorSavingView = "Failed to save view data";
        /// <summary>
        /// These two long messages have double spaces between sentences and point the user to a
        /// details choice. They differ only in saying Returning Button or Status Button.
        /// </summary>
        public const string ErrorSavingReturningButton = "Error saving Returning Button.  This button may already exist.  Please set a unique Returning Button or click Cancel.  Click details for more information.";
        public const string ErrorSavingStatusButton = "Error saving Status Button.  This button may already exist.  Please set a unique Status Button or click Cancel.  Click details for more information.";
        public const string ButtonDoesntExist = "Button doesn't exist";
        public const string GeneralError = "Errors occured, see Details";
        /// <summary>
        /// ViewsSettingsNotCorrect and ViewsNotConfigured word two different empty cases. The first
        /// is views that are set up but whose filter matches no status information. The second is
        /// views that have not been set up at all.
        /// </summary>
        public const string ViewsSettingsNotCorrect = "No status information is available that matches the view filter criteria, please review your view settings.";
        public const string ViewsNotConfigured = "The views haven't been configured yet, please check the application settings first";
        public const string NoStatusButtons = "No Status Buttons defined yet.";
        public const string NoReturningButtons = "No Returning Buttons defined yet.";
        public const string ValidOrgSysIsRequired = "A valid organization id is required before making changes to this screen, check your user name and password.";
        public const string InvalidDateRange = "Invalid Date Range";
        /// <summary>
        /// The Msg constants are short labels that name a step or a form. They are only text, and
        /// nothing in this class links a label to the form it names, so renaming a form leaves its
        /// label unchanged.
        /// </summary>
        public const string MsgSendingEmail = "Sending an email";
        public const string MsgMeasuringStringWithControl = "Measuring String In CF with control.";
        public const string MsgMeasuringStringWithGraphics = "Measuring String In CF with graphics.";
        public const string MsgMouseDownOnaGrid = "Mouse down on a grid.";
        public const string MsgLoadAddEditViewForm = "Loading AddEdit View From";
        public const string MsgLoadAdminForm = "Loading Admin Form";
        public const string MsgLoadAssignIdForm = "Loading AssignID Form";
        public const string MsgLoadEmployeeLoginForm = "Loading EmployeeLogin Form";
        public const string MsgLoadAdminPasswordForm = "Loading AdminPassword Form";
        public const string MsgLoadGuestCompanyForm = "Loading GuestCompany Form";
        public const string MsgLoadGuestConfirmationForm = "Loading GuestConfirmation Form";
        public const string MsgLoadGuestLoginForm = "Loading GuestLogin Form";
        public const string MsgLoadGuestSignInForm = "Loading GuestSignIn Form";
        public const string MsgLoadGuestSignOutForm = "Loading GuestSignOut Form";
        public const string MsgLoadGuestToSeeForm = "Loading GuestToSee Form";
        public const string MsgLoadKeyBoardForm = "Loading KeyBoard Form";
        public const string MsgLoadLoggedInForm = "Loading LoggedIn Form";
        public const string MsgLoadMainForm = "Loading Main Form";
        public const string MsgLoadNoteForm = "Loading Note Form";
        public const string MsgLoadReadNotesForm = "Loading Read Notes Form";
        public const string MsgLoadRegistrationForm = "Loading Registration Form";
        public const string MsgConfirmationMessageForm = "Loading Confirmation Message Form";
        public const string MsgLoadStatusBoardForm = "Loading StatusBoard Form";
        public const string MsgLoadStatusDetailsForm = "Loading StatusDetails Form";
        public const string MsgLoadStatusSelectionForm = "Loading Status Selection Form";
        public const string MsgConfirmRestartSyetmForm = "Confirm Restarting System Form";
        /// <summary>
        /// The message text asks the user to restart the program with administrator rights. It is
        /// only text and does not check or change any rights itself.
        /// </summary>
        public const string ErrorSavingRegistryValues = "The Kiosk must be run as an Administrator to save changes. Please exit the program and restart it as an Administrator. If you need assistance, please contact Sytaria at support@workplace-vendor.example or 555.010.0100.";
        /// <summary>
        /// Four one-word caption texts, fixed at compile time and not localised.
        /// </summary>
        public const string ErrErrorHeader = "Error";
        public const string ErrWarningHeader = "Warning";
        public const string ErrInfoHeader = "Info";
        public const string ErrQuestionHeader = "Question";

        /// <summary>
        /// Both logos are null until LoadCustomLogos runs, and they stay null after it if no
        /// loadable file is found, so anything that reads them has to allow for null. Each call to
        /// LoadCustomLogos replaces both references with newly loaded images.
        /// </summary>
        public static Image LeftLogo;
        public static Image RightLogo;

        /// <summary>
        /// Unlike the constants above, ProductName and the OS strings are ordinary mutable static
        /// fields. Any code can reassign them at run time, and every later reader sees the new
        /// value. They are also read at run time rather than copied into other assemblies.
        /// </summary>
        public static string ProductName = "Sytaria Kiosk";
        /// <summary>
        /// The OS values are major.minor version texts. As strings they can be tested for equality
        /// but they do not sort numerically: as text, 6.10 would sort before 6.2.
        /// </summary>
        public static string OSWin2000 = "5.0";
        public static string OSWinXP = "5.1";
        public static string OSWin2003 = "5.2";
        public static string OSWinVista = "6.0";
        public static string OSWin7 = "6.1";

        /// <summary>
        /// Returns the four-part version of the assembly that contains this class. If reading it
        /// throws, it returns the three-part fallback 9.0.0 instead, so a caller that splits the
        /// result on dots can get either four or three parts.
        /// </summary>
        public static string Version
        {
            get
            {
                try
                {
                    // ToString(4) asks for all four parts. A Version with fewer defined parts
                    // throws ArgumentException, and a null Version throws NullReferenceException.
                    // Both are caught by the catch below.
                    return Assembly.GetExecutingAssembly().GetName().Version.ToString(4);
                }
                catch (Exception ex)
                {
                    // Trace.WriteLine is compiled only when the TRACE symbol is defined. When it
                    // is not defined, the argument, including the PrintExceptionRec call, is not
                    // evaluated either. In both cases the exception is swallowed, not rethrown.
                    System.Diagnostics.Trace.WriteLine(HelperLibrary.AdvMessageBox.PrintExceptionRec(ex));
                }
                // This line is reached only after an exception, because the try block returns
                // whenever it succeeds.
                return "9.0.0";
            }
        }

        /// <summary>
        /// GetExecutingAssembly returns the assembly that holds this code, not necessarily the
        /// program's entry executable. If Globals is compiled into a library, the name returned is
        /// the library's name.
        /// </summary>
        public static string ExecutingAssemblyName
        {
            get
            {
                try
                {
                    // GetName().Name is the simple assembly name, without version, culture or
                    // public key token.
                    return Assembly.GetExecutingAssembly().GetName().Name;
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(HelperLibrary.AdvMessageBox.PrintExceptionRec(ex));
                }
                // This fallback is used only when reading the assembly name throws. The exception
                // is logged the same way as in Version.
                return "Kiosk";
            }
        }

        public static string AppDataPath
        {
            get
            {
                // Reading LocalUserAppDataPath creates the version-level folder if it does not
                // exist, so this getter changes the disk even though it returns the folder above.
                // The result is worked out again on every read rather than stored.
                string path = Application.LocalUserAppDataPath;
                // A path with no separator, or whose only separator is its first character, is
                // returned unchanged.
                if (path.LastIndexOf(Path.DirectorySeparatorChar) > 0)
                {
                    // If the path ended in a separator, the cut removes only that trailing
                    // separator and keeps the version folder. For example, X\Product\1.0\ becomes
                    // X\Product\1.0.
                    path = path.Substring(0, path.LastIndexOf(Path.DirectorySeparatorChar));
                }
                return path;
            }
        }

        /// <summary>
        /// Builds a date-and-time pattern from the current culture: the short date pattern, a
        /// space, then the long time pattern with its seconds removed. It reads
        /// DateTimeFormatInfo.CurrentInfo on every call, so the result follows the current thread's
        /// culture at the moment of reading and is never cached.
        /// </summary>
        public static string DateTimeEBFormat
        {
            get
            {
                // This starts from LongTimePattern rather than ShortTimePattern and then cuts the
                // seconds out of it. Any AM/PM designator in the long pattern is kept.
                string timePattern = DateTimeFormatInfo.CurrentInfo.LongTimePattern;
                // Removes every occurrence of the time separator followed by ss. For en-US,
                // h:mm:ss tt becomes h:mm tt. A pattern that writes seconds differently, such as a
                // single s or another character before ss, keeps its seconds.
                timePattern = timePattern.Replace(DateTimeFormatInfo.CurrentInfo.TimeSeparator + "ss", "");
                // Continuing the en-US example, M/d/yyyy, a space and h:mm tt give M/d/yyyy h:mm
                // tt. A culture whose patterns are dd.MM.yyyy and HH:mm:ss, with a colon as the
                // time separator, gives dd.MM.yyyy HH:mm.
                timePattern = DateTimeFormatInfo.CurrentInfo.ShortDatePattern + " " + timePattern;
                return timePattern;
            }
        }

        /// <summary>
        /// All members are static, so an instance created through this public, empty constructor
        /// holds nothing.
        /// </summary>
        public Globals()
        {
        }

        /// <summary>
        /// Loads the left logo first, then the right, each through SearchImages. A missing or
        /// unreadable file leaves that one field null, while the other logo can still load.
        /// </summary>
        public static void LoadCustomLogos()
        {
            LeftLogo = SearchImages("LeftLogo");
            RightLogo = SearchImages("RightLogo");
        }

        /// <summary>
        /// Tries logoName with each extension in turn, in the folder worked out below. It returns
        /// the first file that both exists and loads, or null if none does. For LeftLogo the order
        /// is LeftLogo.gif, .bmp, .jpg, .png, .ico and .jpeg, so a .gif beats a .png with the same
        /// name.
        /// </summary>
        public static Image SearchImages(string logoName)
        {
            // StartupPath is a folder path, but FileInfo treats its last segment as a file name,
            // so DirectoryName is the folder above it. A StartupPath of C:\App\bin makes the
            // search run in C:\App.
            FileInfo startupInfo = new FileInfo(Application.StartupPath);
            string fileName;
            Image image;
            foreach (string extension in new string[] { ".gif", ".bmp", ".jpg", ".png", ".ico", ".jpeg" })
            {
                // The extension is appended to logoName exactly as given. A logoName that already
                // ends in an extension therefore produces names such as LeftLogo.png.gif.
                fileName = Path.Combine(startupInfo.DirectoryName, logoName + extension);
                // File.Exists returns false rather than throwing for a missing file or an
                // inaccessible path, so the loop just moves on to the next extension.
                if (File.Exists(fileName))
                {
                    image = LoadImage(fileName);
                    // A file that exists but fails to load gives null from LoadImage, and the
                    // search continues with the next extension instead of stopping. A corrupt
                    // LeftLogo.gif therefore still lets LeftLogo.png be used.
                    if (image != null)
                    {
                        return image;
                    }
                }
            }
            // Null here means either that no candidate file existed or that every existing one
            // failed to load. Each of those failures has already been logged by LoadImage.
            return null;
        }

        /// <summary>
        /// Returns the image stored in filename, or null after logging if opening or decoding
        /// fails. Callers get null instead of an exception, and SearchImages relies on that to go
        /// on to the next extension.
        /// </summary>
        public static Image LoadImage(string filename)
        {
            try
            {
                // GDI+ keeps reading from the stream a Bitmap was built from for as long as the
                // Bitmap lives, so that stream has to stay open while the image is in use. Closing
                // it straight after construction gives a Bitmap that raises a generic GDI+ error
                // when it is later drawn or saved. A missing or locked file makes File.OpenRead
                // throw, and data that is not an image makes Image.FromStream throw (Mono's
                // Bitmap constructor does not). Both end in the catch below.
                return Image.FromStream(File.OpenRead(filename));
            }
            catch (Exception ex)
            {
                // Logged the same way as the property fallbacks. The exception is swallowed, and
                // the method returns null on the line after.
                System.Diagnostics.Trace.WriteLine(HelperLibrary.AdvMessageBox.PrintExceptionRec(ex));
            }
            return null;
        }
    }
}
