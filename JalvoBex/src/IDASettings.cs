using JalvoBex.BasicData;
using GlobalLibrary;
using HelperLibrary;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace JalvoBex
{
    /// <summary>
    /// IDA settings interface.
    /// </summary>
    public interface IDASettings
    {
        #region Properties
        /// <summary>
        /// Multiple actions enabled.
        /// </summary>
        bool MultipleActions { get; set; }
        /// <summary>
        /// Action list.
        /// </summary>
        string ActionList { get; set; }
        /// <summary>
        /// New message sound file.
        /// </summary>
        string ChatSound { get; set; }
        /// <summary>
        /// Grid column sort history.
        /// </summary>
        string GridColumnSortHistory { get; set; }
        /// <summary>
        /// Default idle comment.
        /// </summary>
        string DefIdleComment { get; set; }
        /// <summary>
        /// Last imported timecard file.
        /// </summary>
        string LastTimecardPath { get; set; }
        /// <summary>
        /// Last timecard's value for enforcing working hours.
        /// </summary>
        bool LastTimecardEnforceWorkingHours { get; set; }
        /// <summary>
        /// Last timecard's working hours starting time.
        /// </summary>
        string LastTimecardWorkingHoursStartTime { get; set; }
        /// <summary>
        /// Last timecard's working hours ending time.
        /// </summary>
        string LastTimecardWorkingHoursEndTime { get; set; }
        /// <summary>
        /// Last timecard's value for exporting all timecard entries.
        /// </summary>
        bool LastTimecardExportAll { get; set; }
        /// <summary>
        /// The Read Note dialog columns that are not displayed.
        /// </summary>
        string ReadNoteColumns { get; set; }
        /// <summary>
        /// Preference of display index of standard columns. Please use GetStandardColumnsDisplayIndex function to get the correct display index of the column that we want to know.
        /// </summary>
        int[] StandardColumnsDisplayIndex { get; set; }
        /// <summary>
        /// Preference of display index of custom columns.
        /// </summary>
        MapArrayList<int, int> CustomColumnsDisplayIndex { get; set; }
        /// <summary>
        /// Preference of size(width) of standard columns. Please use GetStandardColumnsSize function to get the correct size of the column that we want to know.
        /// </summary>
        int[] StandardColumnsSize { get; set; }
        /// <summary>
        /// Preference of size(width) of custom columns.
        /// </summary>
        MapArrayList<int, int> CustomColumnsSize { get; set; }
        /// <summary>
        /// Automatically accept status changes.
        /// </summary>
        bool AcceptNewStatusChange { get; set; }
        /// <summary>
        /// Add future status to calendar synchronization interface.
        /// </summary>
        bool AddFutureStatusToCalendarSync { get; set; }
        /// <summary>
        /// Allow sending my system information to EB.
        /// </summary>
        bool AllowSendMySysInfo { get; set; }
        /// <summary>
        /// Automatically open the status pane when opening the application.
        /// </summary>
        bool AutoOpenStatusPane { get; set; }
        /// <summary>
        /// Start the application minimized. 
        /// </summary>
        bool StartApplicationMinimized { get; set; }
        /// <summary>
        /// Automatically set my status back free when an appointment is finished.
        /// </summary>
        bool AutoBusyReturn { get; set; }
        /// <summary>
        /// Automatically synchronize busy appointment.
        /// </summary>
        bool AutoBusySync { get; set; }
        /// <summary>
        /// Automatically return to the default status when ACD state is changed.
        /// </summary>
        bool AutoDefaultReturn { get; set; }
        /// <summary>
        /// Automatically synchronize the default status when the selected organization is changed.
        /// </summary>
        bool AutoDefaultSync { get; set; }
        /// <summary>
        /// Automatically set my status back free when an appointment is finished.
        /// </summary>
        bool AutoFreeReturn { get; set; }
        /// <summary>
        /// Automatically synchronize free appointment.
        /// </summary>
        bool AutoFreeSync { get; set; }
        /// <summary>
        /// Automatically set my status back free when an appointment is finished.
        /// </summary>
        bool AutoOutOfOfficeReturn { get; set; }
        /// <summary>
        /// Automatically synchronize out of office appointment.
        /// </summary>
        bool AutoOutOfOfficeSync { get; set; }
        /// <summary>
        /// Automatically synchronize selected appointments.
        /// </summary>
        bool AutoSync { get; set; }
        /// <summary>
        /// Synchronize Guests with appointment visitors.
        /// </summary>
        bool AutoPreregGuests { get; set; }
        /// <summary>
        /// Automatically set my status back free when an appointment is finished.
        /// </summary>
        bool AutoTentativeReturn { get; set; }
        /// <summary>
        /// Automatically synchronize tentative appointment.
        /// </summary>
        bool AutoTentativeSync { get; set; }
        /// <summary>
        /// Play the sound every time you receive a new chat.
        /// </summary>
        bool ChatFirstPlay { get; set; }
        /// <summary>
        /// Open the new chat dialog minimized .
        /// </summary>
        bool ChatOpenMinimized { get; set; }
        /// <summary>
        /// Play the sound when a new message arrives.
        /// </summary>
        bool ChatPlayEachTime { get; set; }
        /// <summary>
        /// Display the data and time stamp of last time the status was updated under the image of status.
        /// </summary>
        bool DisplayDataTimeStamp { get; set; }
        /// <summary>
        /// Do not prompt for upgrades on startup.
        /// </summary>
        bool DoNotPromptforUpgradesonStartup { get; set; }
        /// <summary>
        /// Dot not remind me until next version.
        /// </summary>
        bool DoNotRemindMeUntilNextVersion { get; set; }
        /// <summary>
        /// Do not synchronize appointment with present time and past time.
        /// </summary>
        bool DontSyncOldAppoint { get; set; }
        /// <summary>
        /// Choose if you want to enable appointment ribbon.
        /// </summary>
        bool EnableAppointmentRibbon { get; set; }
        /// <summary>
        /// Choose if you want to enable chat or not.
        /// </summary>
        bool EnableChat { get; set; }
        /// <summary>
        /// Enable chat dialog history.
        /// </summary>
        bool EnableChatHistory { get; set; }
        /// <summary>
        /// Enable or disable new chat message blinking icon.
        /// </summary>
        bool EnableChatNudgeAnimation { get; set; }
        /// <summary>
        /// Choose if you want to enable GTM or not.
        /// </summary>
        bool EnableGTM { get; set; }
        /// <summary>
        /// Enable TAPI for Server Database.
        /// </summary>
        bool EnableServerTAPI { get; set; }
        /// <summary>
        /// Enable the timeout to accept new status.
        /// </summary>
        bool EnableTimeoutToAcceptNewStatusChange { get; set; }
        /// <summary>
        /// GTM developer key.
        /// </summary>
        string GTMEIOBoardDeveloperKey { get; set; }
        /// <summary>
        /// GTM Key.
        /// </summary>
        string GTMKey { get; set; }
        /// <summary>
        /// The version that user has asked BC to ignore it to check new updates from it.
        /// </summary>
        string IgnoredVersion { get; set; }
        /// <summary>
        /// Finish Call status is finish call by default or not.
        /// </summary>
        bool IsDefFinishCallStatus { get; set; }
        /// <summary>
        /// Idle status is idle by default or not.
        /// </summary>
        bool IsDefIdleStatus { get; set; }
        /// <summary>
        /// Lock status is lock by default or not.
        /// </summary>
        bool IsDefLockStatus { get; set; }
        /// <summary>
        /// Login status is login by default or not.
        /// </summary>
        bool IsDefLoginStatus { get; set; }
        /// <summary>
        /// Logout status is logout by default or not.
        /// </summary>
        bool IsDefLogoutStatus { get; set; }
        /// <summary>
        /// On call status is on call by default or not.
        /// </summary>
        bool IsDefOnCallStatus { get; set; }
        /// <summary>
        /// Resume status is resume by default or not.
        /// </summary>
        bool IsDefResumeStatus { get; set; }
        /// <summary>
        /// Return from idle status is return from idle by default or not.
        /// </summary>
        bool IsDefReturnFromIdleStatus { get; set; }
        /// <summary>
        /// Suspend status is suspend by default or not.
        /// </summary>
        bool IsDefSuspendStatus { get; set; }
        /// <summary>
        /// Unlock status is unlock by default or not.
        /// </summary>
        bool IsDefUnlockStatus { get; set; }
        /// <summary>
        /// SSend via email when send notes dialog opens.
        /// </summary>
        bool NotesDefaultSendEmail { get; set; }
        /// <summary>
        /// Send via SMS when send notes dialog opens.
        /// </summary>
        bool NotesDefaultSendTextMessage { get; set; }
        /// <summary>
        /// Send via email when note alert opens.
        /// </summary>
        bool PopupsDefaultSendEmail { get; set; }
        /// <summary>
        /// Send via SMS when note alert opens.
        /// </summary>
        bool PopupsDefaultSendTextMessage { get; set; }
        /// <summary>
        /// Play sound when on status alert.
        /// </summary>
        bool PopupsPlaySoundOnStatusAlert { get; set; }
        /// <summary>
        /// Sound to play on status alert.
        /// </summary>
        string StatusAlertSound { get; set; }
        /// <summary>
        /// Send via email when a new note arrives.
        /// </summary>
        bool PopupsDefaultSendEmailOnNoteAlert { get; set; }
        /// <summary>
        /// Send via SMS when a new note arrives.
        /// </summary>
        bool PopupsDefaultSendTextMessageOnNoteAlert { get; set; }
        /// <summary>
        /// Play sound when on note alert.
        /// </summary>
        bool PopupsPlaySoundOnNoteAlert { get; set; }
        /// <summary>
        /// Sound to play on note alert.
        /// </summary>
        string NoteAlertSound { get; set; }
        /// <summary>
        /// Send via email when new chat arrives.
        /// </summary>
        bool PopupsDefaultSendEmailOnChatAlert { get; set; }
        /// <summary>
        /// Send via SMS when a new chat arrives.
        /// </summary>
        bool PopupsDefaultSendTextMessageOnChatAlert { get; set; }
        /// <summary>
        /// Send an email when there is a guest sign in.
        /// </summary>
        bool PopupsDefaultSendEmailOnGuestSignInAlert { get; set; }
        /// <summary>
        /// Send a Text Message when there is a guest sign in.
        /// </summary>
        bool PopupsDefaultSendTextMessageOnGuestSignInAlert { get; set; }
        /// <summary>
        /// Play sound when on guest alert.
        /// </summary>
        bool PopupsPlaySoundOnGuestAlert { get; set; }
        /// <summary>
        /// Sound to play on guest alert.
        /// </summary>
        string GuestAlertSound { get; set; }
        /// <summary>
        /// Popup new chat when it's received.
        /// </summary>
        bool PopupNewChat { get; set; }
        /// <summary>
        /// Automatically popup new notifications.
        /// </summary>
        bool PopupNewNote { get; set; }
        /// <summary>
        /// Popup a notification when someone signs using the iPad.
        /// </summary>
        bool PopupGuestSignIn { get; set; }
        /// <summary>
        /// Blink the tray icon on new note or alert.
        /// </summary>
        bool BlinkTrayIconOnUnreadNoteOrAlert { get; set; }
        /// <summary>
        /// Prompt for the Calendar folder in Outlook when doing synchronization.
        /// </summary>
        bool PromptForCalendarFolder { get; set; }
        /// <summary>
        /// Prompt for synchronization on startup.
        /// </summary>
        bool PromptForSynchronizationOnStartup { get; set; }
        /// <summary>
        /// Skip resource wizard when it's open automatically.
        /// </summary>
        bool ResourceWizardSkip { get; set; }
        /// <summary>
        /// Round return time to next half hour.
        /// </summary>
        bool RoundReturnTimeToNextHalfHour { get; set; }
        /// <summary>
        /// Round timecard time.
        /// </summary>
        bool RoundTimecardTime { get; set; }
        /// <summary>
        /// Round time always up.
        /// </summary>
        bool RoundTimecardTimeAlwaysUp { get; set; }
        /// <summary>
        /// Round time always down.
        /// </summary>
        bool RoundTimecardTimeAlwaysDown { get; set; }
        /// <summary>
        /// Do not create an appointment when adding the status directly in EvtaRio.
        /// </summary>
        bool SetCommentBlank { get; set; }
        /// <summary>
        /// Exclude confidential appointments.
        /// </summary>
        bool SetCommentForConfidentialEvents { get; set; }
        /// <summary>
        /// Exclude personal appointments.
        /// </summary>
        bool SetCommentForPersonalEvents { get; set; }
        /// <summary>
        /// Exclude private appointments.
        /// </summary>
        bool SetCommentForPrivateEvents { get; set; }
        /// <summary>
        /// Display Grid Lines.
        /// </summary>
        bool ShowGridLinesInTheStandardAndMiniView { get; set; }
        /// <summary>
        /// Used to indicate whether to show tooltips in the standard view or not.
        /// </summary>
        bool StandardViewShowTooltip { get; set; }
        /// <summary>
        /// Used to indicate whether show tooltips in the mini view or not.
        /// </summary>
        bool MiniViewShowTooltip { get; set; }
        /// <summary>
        /// Large scene buttons flag.
        /// </summary>
        bool ShowLargeButtons { get; set; }
        /// <summary>
        /// Display the notify icon on the task bar notification area.
        /// </summary>
        bool ShowNotifyIcon { get; set; }
        /// <summary>
        /// Display the other party name when calling a guest.
        /// </summary>
        bool ShowOtherPartyNameOnCall { get; set; }
        /// <summary>
        /// Display the name of the room in status comment.
        /// </summary>
        bool ShowOutlookLocationInStatusComment { get; set; }
        /// <summary>
        /// Show the status pane. This setting persist between sessions.
        /// </summary>
        bool ShowPane { get; set; }
        /// <summary>
        /// Display the color of the status as the background color of the person's name.
        /// </summary>
        bool ShowStatusColorAsBackColorForTheName { get; set; }
        /// <summary>
        /// Display the color of the status as the background color.
        /// </summary>
        bool ShowStatusColorAsBackColorForTheStatus { get; set; }
        /// <summary>
        /// Automatically update my status when I login.
        /// </summary>
        bool ShowUpdateStatusInLogin { get; set; }
        /// <summary>
        /// Automatically update my status when I logout.
        /// </summary>
        bool ShowUpdateStatusInLogout { get; set; }
        /// <summary>
        /// Automatically update my status when I return from idle.
        /// </summary>
        bool ShowUpdateStatusInRetFromIdle { get; set; }
        /// <summary>
        /// Automatically update my status when I'm on call.
        /// </summary>
        bool ShowUpdateStatusOnCall { get; set; }
        /// <summary>
        /// Automatically update my status when I finish call.
        /// </summary>
        bool ShowUpdateStatusOnFinishCall { get; set; }
        /// <summary>
        /// Automatically update my status when I resume using my computer.
        /// </summary>
        bool ShowUpdateStatusOnResume { get; set; }
        /// <summary>
        /// Automatically update my status when I unlock my computer.
        /// </summary>
        bool ShowUpdateStatusOnUnlock { get; set; }
        /// <summary>
        /// Appointment synchronization day periods
        /// </summary>
        int AppointmentSyncDays { get; set; }
        /// <summary>
        /// Font size.
        /// </summary>
        int BoardFontSize { get; set; }
        /// <summary>
        /// Width of the list.
        /// </summary>
        int BoardSplitX { get; set; }
        /// <summary>
        /// Height of the tree.
        /// </summary>
        int BoardSplitY { get; set; }
        /// <summary>
        /// Amount of the first button. This might be the number of minutes or the number of hours the status is set for. Setting available in the contextual menu for the button.
        /// </summary>
        int Button1Amount { get; set; }
        /// <summary>
        /// Amount of the second button. This might be the number of minutes or the number of hours the status is set for. Setting available in the contextual menu for the button.
        /// </summary>
        int Button2Amount { get; set; }
        /// <summary>
        /// Amount of the third button. This might be the number of minutes or the number of hours the status is set for. Setting available in the contextual menu for the button.
        /// </summary>
        int Button3Amount { get; set; }
        /// <summary>
        /// Amount of the fourth button. This might be the number of minutes or the number of hours the status is set for. Setting available in the contextual menu for the button.
        /// </summary>
        int Button4Amount { get; set; }
        /// <summary>
        /// Font size.
        /// </summary>
        int ChatFontSize { get; set; }
        /// <summary>
        /// Idle update period
        /// </summary>
        int DefIdlePeriod { get; set; }
        /// <summary>
        /// Prompt to change status when returning from idle.
        /// </summary>
        bool PromptToChangeStatusWhenReturningFromIdle { get; set; }
        /// <summary>
        /// Idle Period([min]) before prompting.
        /// </summary>
        int PromptToChangeStatusIdlePeriod { get; set; }
        /// <summary>
        /// If idle change doesn't apply if current status is in list.
        /// </summary>
        bool DefIdleChangeIfMyStatusIsIn { get; set; }
        /// <summary>
        /// Number of the columns in mini view.
        /// </summary>
        int MiniColumnsNumber { get; set; }
        /// <summary>
        /// Column width of mini view.
        /// </summary>
        int MiniViewColumnWidth { get; set; }
        /// <summary>
        /// Automatically size columns to fit in mini view.
        /// </summary>
        bool AutoSizeMiniViewColumns { get; set; }
        /// <summary>
        /// Default number of days that will happen for next sync date synchronization use.
        /// </summary>
        int NextSyncDateDay { get; set; }
        /// <summary>
        /// Pane height. This setting persist between sessions.
        /// </summary>
        int PaneHeight { get; set; }
        /// <summary>
        /// Pane width. This setting persist between sessions.
        /// </summary>
        int PaneWidth { get; set; }
        /// <summary>
        /// Checking status interval in milliseconds. This value will apply after application is restarted.
        /// </summary>
        int RefreshInterval { get; set; }
        /// <summary>
        /// Round time.
        /// </summary>
        int RoundTime { get; set; }
        /// <summary>
        /// Interval check period in minutes.
        /// </summary>
        int SyncInterval { get; set; }
        /// <summary>
        /// Number of seconds to wait before new status change.
        /// </summary>
        int TimeoutToAcceptNewStatusChange { get; set; }
        /// <summary>
        /// Selected schedule date.
        /// </summary>
        DateTime SelectedScheduleEndDate { get; set; }
        /// <summary>
        /// Selected schedule date.
        /// </summary>
        DateTime SelectedScheduleStartDate { get; set; }
        /// <summary>
        /// Selected schedule time.
        /// </summary>
        TimeSpan SelectedScheduleTimeScale { get; set; }
        /// <summary>
        /// Color where alternate rows are displayed.
        /// </summary>
        Color AlternateRowColor { get; set; }
        /// <summary>
        /// Color of the text in the list.
        /// </summary>
        Color BoardForecolor { get; set; }
        /// <summary>
        /// Font color.
        /// </summary>
        Color ChatFontColor { get; set; }
        /// <summary>
        /// Main Form Size.
        /// </summary>
        Size MainFormSize { get; set; }
        /// <summary>
        /// Main Form Location.
        /// </summary>
        Point MainFormLocation { get; set; }
        /// <summary>
        /// Uses for guest notification. 0: All guests. 1: Only who ask to see me. 2: Only who wants to see the administrator/team leader (by default prefers the Administrator).
        /// </summary>
        GuestPopupNotificationMode GuestPopupNotificationSelectedMode { get; set; }
        /// <summary>
        /// Main Form window state.
        /// </summary>
        FormWindowState MainFormWindowState { get; set; }
        /// <summary>
        /// Font style.
        /// </summary>
        FontStyle ChatFontStyle { get; set; }
        /// <summary>
        /// Font name.
        /// </summary>
        string ChatFontName { get; set; }
        /// <summary>
        /// First button time. This is used for displaying a contextual menu to choose which part of the ACD to show.
        /// </summary>
        DateTime Button1Time { get; set; }
        /// <summary>
        /// Second button time. This is used for displaying a contextual menu to choose which part of the ACD to show.
        /// </summary>
        DateTime Button2Time { get; set; }
        /// <summary>
        /// Third button time. This is used for displaying a contextual menu to choose which part of the ACD to show.
        /// </summary>
        DateTime Button3Time { get; set; }
        /// <summary>
        /// Fourth button time. This is used for displaying a contextual menu to choose which part of the ACD to show.
        /// </summary>
        DateTime Button4Time { get; set; }
        /// <summary>
        /// First quick button option of skip weekends and show next week's schedule.
        /// </summary>
        bool Button1SkipWeekends { get; set; }
        /// <summary>
        /// Second quick button option of skip weekends and show next week's schedule.
        /// </summary>
        bool Button2SkipWeekends { get; set; }
        /// <summary>
        /// Third quick button option of skip weekends and show next week's schedule.
        /// </summary>
        bool Button3SkipWeekends { get; set; }
        /// <summary>
        /// Fourth button option of skip weekends and show next week's schedule.
        /// </summary>
        bool Button4SkipWeekends { get; set; }
        /// <summary>
        /// Busy appointment to change back to.
        /// </summary>
        int AutoBusyReturnStatus { get; set; }
        /// <summary>
        /// Busy appointment label.
        /// </summary>
        int AutoBusySyncStatus { get; set; }
        /// <summary>
        /// ACD state to back to.
        /// </summary>
        int AutoDefaultReturnStatus { get; set; }
        /// <summary>
        /// Key of the default status to synchronize.
        /// </summary>
        int AutoDefaultSyncStatus { get; set; }
        /// <summary>
        /// Free appointment to change back to.
        /// </summary>
        int AutoFreeReturnStatus { get; set; }
        /// <summary>
        /// Free appointment to synchronize.
        /// </summary>
        int AutoFreeSyncStatus { get; set; }
        /// <summary>
        /// Out of office appointment to change back to.
        /// </summary>
        int AutoOutOfOfficeReturnStatus { get; set; }
        /// <summary>
        /// Out of office appointment label.
        /// </summary>
        int AutoOutOfOfficeSyncStatus { get; set; }
        /// <summary>
        /// Tentative appointment to change back to.
        /// </summary>
        int AutoTentativeReturnStatus { get; set; }
        /// <summary>
        /// Tentative appointment to synchronize.
        /// </summary>
        int AutoTentativeSyncStatus { get; set; }
        /// <summary>
        /// Default idle status.
        /// </summary>
        int DefIdleStatus { get; set; }
        /// <summary>
        /// Key of the default status when lock the application.
        /// </summary>
        int DefLockStatus { get; set; }
        /// <summary>
        /// Key of the default status when login the application.
        /// </summary>
        int DefLoginStatus { get; set; }
        /// <summary>
        /// Selected status when creating a new patient.
        /// </summary>
        int NewPatientSelectedStatusSys { get; set; }
        /// <summary>
        /// Key of the default status when logout the application.
        /// </summary>
        int DefLogoutStatus { get; set; }
        /// <summary>
        /// Key of the default status when on call.
        /// </summary>
        int DefOnCallStatus { get; set; }
        /// <summary>
        /// Key of the default status when suspend the system.
        /// </summary>
        int DefSuspendStatus { get; set; }
        /// <summary>
        /// Latest selected calendar.
        /// </summary>
        int SelectedCalendar { get; set; }
        /// <summary>
        /// Cached last selected location.
        /// </summary>
        int SelectedLocation { get; set; }
        /// <summary>
        /// Determines if we should remember the last selected location or not (Based on RALVINIX Admin setting "Only display statuses from selected user type").
        /// </summary>
        bool SelectedLocationLocked { get; }
        /// <summary>
        /// Cached last selected user type.
        /// </summary>
        int SelectedUserType { get; set; }
        /// <summary>
        /// Determines if we should remember the last selected user type or not (Based on RALVINIX Admin setting "Only display statuses from selected user type").
        /// </summary>
        bool SelectedUserTypeLocked { get; }
        /// <summary>
        /// Cached last selected filter.
        /// </summary>
        int SelectedFilter { get; set; }
        /// <summary>
        /// Determines if we should remember the last selected filter or not (Based on RALVINIX Admin setting "Only display statuses from selected user type").
        /// </summary>
        bool SelectedFilterLocked { get; }
        /// <summary>
        /// Cached last selected organization.
        /// </summary>
        int SelectedOrganization { get; set; }
        /// <summary>
        /// Cached column visibility.
        /// </summary>
        MapArrayList<int, bool> CustomColumnsVisible { get; set; }
        /// <summary>
        /// Visible standard columns.
        /// </summary>
        string StandardColumnsVisible { get; set; }
        /// <summary>
        /// Selected view. Selected view. 0: standard, 1: Mini.
        /// </summary>
        int SelectedView { get; set; }
        /// <summary>
        /// Left mouse click acts as. 0: popup menu, 1: display password, 2: try putting in a meeting, 3: status message, 4: Update status and copy to clipboard, 5: choose default action.
        /// </summary>
        LeftMouseClickFunctions LeftClickActAs { get; set; }
        /// <summary>
        /// Hide menu items of the context menu in notification area.
        /// </summary>
        string ToolStripHideItems { get; set; }
        /// <summary>
        /// Show menu items of the context menu in notification area.
        /// </summary>
        string ToolStripShowItems { get; set; }
        /// <summary>
        /// Show menu items completely of the context menu in notification area.
        /// </summary>
        string ToolStripShowItemsCompletely { get; set; }
        /// <summary>
        /// First button setting. Standard or meeting.
        /// </summary>
        ButtonFormatTypes Button1Type { get; set; }
        /// <summary>
        /// Second button setting. Standard or meeting.
        /// </summary>
        ButtonFormatTypes Button2Type { get; set; }
        /// <summary>
        /// Third button setting. Standard or meeting.
        /// </summary>
        ButtonFormatTypes Button3Type { get; set; }
        /// <summary>
        /// Fourth button setting. Standard or meeting.
        /// </summary>
        ButtonFormatTypes Button4Type { get; set; }
        /// <summary>
        /// 0: Outlook, 1: Smartphone/Pocket PC, 2: Both.
        /// </summary>
        SynchronizationInterface SynchronizationInterface { get; set; }
        /// <summary>
        /// The side of Outlook that will contain the panel. 0: No dock, 1: Left, 2: Top, 3: Right, 4: Bottom.
        /// </summary>
        BoardDockPositions BoardDockPosition { get; set; }
        /// <summary>
        /// Key of the selected status type.
        /// </summary>
        int SelectedStatusTypeSys { get; set; }
        /// <summary>
        /// Key of the default status when finished a call.
        /// </summary>
        int DefFinishCallStatus { get; set; }
        /// <summary>
        /// Key of the default status when resume from idle.
        /// </summary>
        int DefResumeStatus { get; set; }
        /// <summary>
        /// Key of the default status when return from idle.
        /// </summary>
        int DefReturnFromIdleStatus { get; set; }
        /// <summary>
        /// Key of the default status when unlock the application.
        /// </summary>
        int DefUnlockStatus { get; set; }
        /// <summary>
        /// Selected schedule view type.
        /// </summary>
        ScheduleViewTypes SelectedScheduleViewType { get; set; }
        /// <summary>
        /// Selected calendar resources.
        /// </summary>
        string SelectedCalendarResources { get; set; }
        /// <summary>
        /// Key of the current selected status.
        /// </summary>
        int SelectedStatusSys { get; set; }
        /// <summary>
        /// Exit menu button action. 0: Close the panel, 1: Only exit the panel, 2: Shutdown RALVINIX, 3: Always prompt for shutdown.
        /// </summary>
        ExitButtonOptions ExitButtonShouldShutdown { get; set; }
        /// <summary>
        /// Select the mini view background color Options. 0: Applies to all the colors. 1: Applies to all except the status.
        /// </summary>
        MiniViewBackgroundColorOptions MiniViewBackgroundColor { get; set; }
        /// <summary>
        /// Default send as. 1: Normal, 2: To follow, 3: Request wake up or callback.
        /// </summary>
        NoteTypes NotesDefaultSendWYWO { get; set; }
        /// <summary>
        /// Selected group of the board.
        /// </summary>
        int SelectedGroup { get; set; }
        /// <summary>
        /// Monitor notes to this extension as well. (Requires CT).
        /// </summary>
        bool MonitorDefaultExtension { get; set; }
        /// <summary>
        /// Retrieved from web.config.
        /// </summary>
        string ExtensionMonitored { get; set; }
        /// <summary>
        /// Log TAPI activity to C:\TAPILOG.TXT.
        /// </summary>
        bool TAPILogEnabled { get; set; }
        /// <summary>
        /// Use TAPI for dialing numbers.
        /// </summary>
        bool ClickToCall { get; set; }
        /// <summary>
        /// Occurs when enable dialer in setting so that we want to show it or hide it first.
        /// </summary>
        bool EnableDialerSetting { get; set; }
        /// <summary>
        /// Occurs when show dialer on incoming and outgoing events.
        /// </summary>
        bool ShowDialerOnEvent { get; set; }
        /// <summary>
        /// The start date of a call that will being displayed.
        /// </summary>
        DateTime CallHistoryFrom { get; set; }
        /// <summary>
        /// The end date of a call that will being displayed.
        /// </summary>
        DateTime CallHistoryTo { get; set; }
        /// <summary>
        /// The end date of a call is up to now or not.
        /// </summary>
        bool CallHistoryUpToNow { get; set; }
        /// <summary>
        /// The direction options of the calls that will be captured.
        /// </summary>
        CallHistoryDirectionOptions CallHistoryDirection { get; set; }
        /// <summary>
        /// Indicate whether we want to override phone provider by ourselves. This value is set in Board Configuration Window.
        /// </summary>
        bool OverrideProviderByUser { get; set; }
        /// <summary>
        /// Used to track the name of override provider.
        /// </summary>
        string OverriddenProviderName { get; set; }
        /// <summary>
        /// Preference of display index of guest view columns.
        /// </summary>
        Dictionary<string, object> GuestViewColumnsDisplayIndex { get; set; }
        /// <summary>
        /// Preference of size(width) of guest view columns.
        /// </summary>
        Dictionary<string, object> GuestViewColumnsSize { get; set; }
        /// <summary>
        /// Visible guest view columns.
        /// </summary>
        Dictionary<string, object> GuestViewColumnsVisible { get; set; }
        /// <summary>
        /// Preference of display index of resource view columns.
        /// </summary>
        Dictionary<string, object> ResourceViewColumnsDisplayIndex { get; set; }
        /// <summary>
        /// Preference of size(width) of resource view columns.
        /// </summary>
        Dictionary<string, object> ResourceViewColumnsSize { get; set; }
        /// <summary>
        /// Visible resource view columns.
        /// </summary>
        Dictionary<string, object> ResourceViewColumnsVisible { get; set; }
        /// <summary>
        /// AES encrypted password for auto-login.
        /// </summary>
        string APassword { get; set; }
        /// <summary>
        /// AES encrypted username for auto-login.
        /// </summary>
        string AUserName { get; set; }
        /// <summary>
        /// Automatically login the application.
        /// </summary>
        bool AutoLogin { get; set; }
        /// <summary>
        /// Automatically start the EB Application.
        /// </summary>
        bool AutoStartEBApplication { get; set; }
        /// <summary>
        /// AES Encrypted webaddress.
        /// </summary>
        string AWebAddress { get; set; }
        /// <summary>
        /// EvtaRio Outlook Add-in target directory.
        /// </summary>
        string EBBoardOutlookAddInTargetDir { get; }
        /// <summary>
        /// EvtaRio target directory.
        /// </summary>
        string EBBoardAppTargetDir { get; }
        /// <summary>
        /// EvtaRio target directory.
        /// </summary>
        string EBBoardTargetDir { get; }
        /// <summary>
        /// Force full-screen mode.This setting does not persist between sessions.
        /// </summary>
        bool EnableFullScreen { get; set; }
        /// <summary>
        /// This is the first time the EBBoard is ran.
        /// </summary>
        bool FirstRun { get; set; }
        /// <summary>
        /// Create EBBoard log file.
        /// </summary>
        bool EnableLog { get; set; }
        /// <summary>
        /// Hide the splash screen of the EB Application.
        /// </summary>
        bool HideSplashScreen { get; set; }
        /// <summary>
        /// Password.
        /// </summary>
        string Password { get; set; }
        /// <summary>
        /// Show the tips of the welcome message when the system tray is enabled.
        /// </summary>
        bool ShowWarningSysTrayMessage { get; set; }
        /// <summary>
        /// Suppress connection errors.
        /// </summary>
        bool SuppressConnectionErrors { get; set; }
        /// <summary>
        /// Suppress message boxes.
        /// </summary>
        bool SuppressMessages { get; set; }
        /// <summary>
        /// Login name.
        /// </summary>
        string UserName { get; set; }
        /// <summary>
        /// Product's Version.
        /// </summary>
        string Version { get; }
        /// <summary>
        /// URL to RALVINIX Web Application.
        /// </summary>
        string WebAddress { get; set; }
        /// <summary>
        /// Enable or disable Windows Authentication.
        /// </summary>
        bool WindowsAuthentication { get; set; }
        /// <summary>
        /// Enable or disable Azure AD Authentication.
        /// </summary>
        bool AzureADAuthentication { get; set; }
        /// <summary>
        /// Used to indicate whether we want to enable the cache or not.
        /// </summary>
        bool EnableCache { get; set; }
        /// <summary>
        /// Load behavior value for the Outlook add-in, kept as an int so it matches the form Office
        /// stores it in.
        /// </summary>
        int EBAddin_LoadBehavior { get; set; }
        /// <summary>
        /// Load behavior value for the extension add-in, kept separately from the main add-in's
        /// value.
        /// </summary>
        int EBAddinExt_LoadBehavior { get; set; }
        /// <summary>
        /// Whether settings should be imported from the VB6 client.
        /// </summary>
        bool ImportFromVB6 { get; set; }
        /// <summary>
        /// Whether data should be imported from the VB6 client database.
        /// </summary>
        bool ImportFromVB6DB { get; set; }
        /// <summary>
        /// Saved position of the Outlook command bar, restored when the bar is rebuilt.
        /// </summary>
        int CommandBarPosition { get; set; }
        /// <summary>
        /// Saved row index of the command bar within its dock.
        /// </summary>
        int CommandBarRowIndex { get; set; }
        /// <summary>
        /// Saved top coordinate of the command bar.
        /// </summary>
        int CommandBarTop { get; set; }
        /// <summary>
        /// Saved left coordinate of the command bar.
        /// </summary>
        int CommandBarLeft { get; set; }
        /// <summary>
        /// Whether the command bar is shown.
        /// </summary>
        bool CommandBarVisible { get; set; }
        /// <summary>
        /// Value of chat font. Cannot be get or set through the registry.
        /// </summary>
        Font ChatFont { get; set; }
        /// <summary>
        /// The URL to the RALVINIX Web Service Reference.
        /// </summary>
        string WebServiceReference { get; }
        /// <summary>
        /// The URL to the RALVINIX Web Service in AbstractionLayer.
        /// </summary>
        string AWebServiceReference { get; }
        /// <summary>
        /// The URL to the RALVINIX Web Service if authenticating using Windows Authentication.
        /// </summary>
        string WebLoginReference { get; }
        #endregion
        #region Methods
        /// <summary>
        /// Resolves a standard column's display index; use this rather than reading
        /// StandardColumnsDisplayIndex directly.
        /// </summary>
        int GetStandardColumnsDisplayIndex(StandardColumns col);
        /// <summary>
        /// Resolves a standard column's width; use this rather than reading StandardColumnsSize
        /// directly.
        /// </summary>
        int GetStandardColumnsSize(StandardColumns col);
        /// <summary>
        /// Tells whether a standard column is visible, as held in StandardColumnsVisible.
        /// </summary>
        bool GetStandardColumnsVisible(StandardColumns col);
        /// <summary>
        /// Stores the display index for one standard column.
        /// </summary>
        void SetStandardColumnsDisplayIndex(StandardColumns col, int value);
        /// <summary>
        /// Stores the width for one standard column.
        /// </summary>
        void SetStandardColumnsSize(StandardColumns col, int value);
        /// <summary>
        /// Stores the visibility for one standard column.
        /// </summary>
        void SetStandardColumnsVisible(StandardColumns col, bool value);

        /// <summary>
        /// Sets display indexes for several custom columns in one call; each item pairs a column
        /// with its index.
        /// </summary>
        void SetStandardColumnsDisplayIndex(params MapItem<BDCustomColumns, int>[] customColumnAndDisplayIndex);

        /// <summary>
        /// Overload for custom columns, backed by the custom column maps rather than the standard
        /// arrays.
        /// </summary>
        int GetStandardColumnsDisplayIndex(BDCustomColumns col);
        /// <summary>
        /// Width of a custom column in the standard view.
        /// </summary>
        int GetStandardColumnsSize(BDCustomColumns col);
        /// <summary>
        /// Visibility of a custom column in the standard view.
        /// </summary>
        bool GetStandardColumnsVisible(BDCustomColumns col);
        /// <summary>
        /// Stores a custom column's display index in the standard view.
        /// </summary>
        void SetStandardColumnsDisplayIndex(BDCustomColumns col, int value);
        /// <summary>
        /// Stores a custom column's width in the standard view.
        /// </summary>
        void SetStandardColumnsSize(BDCustomColumns col, int value);
        /// <summary>
        /// Stores a custom column's visibility in the standard view.
        /// </summary>
        void SetStandardColumnsVisible(BDCustomColumns col, bool value);

        /// <summary>
        /// Display index of a column in the guest view, backed by GuestViewColumnsDisplayIndex.
        /// </summary>
        int GetGuestViewColumnsDisplayIndex(BDCustomColumns col);
        /// <summary>
        /// Width of a column in the guest view, backed by GuestViewColumnsSize.
        /// </summary>
        int GetGuestViewColumnsSize(BDCustomColumns col);
        /// <summary>
        /// Visibility of a guest view column; defaultValue is returned when nothing has been stored
        /// for the column.
        /// </summary>
        bool GetGuestViewColumnsVisible(BDCustomColumns col, bool defaultValue = true);
        /// <summary>
        /// Stores a guest view column's display index.
        /// </summary>
        void SetGuestViewColumnsDisplayIndex(BDCustomColumns col, int value);
        /// <summary>
        /// Stores a guest view column's width.
        /// </summary>
        void SetGuestViewColumnsSize(BDCustomColumns col, int value);
        /// <summary>
        /// Stores a guest view column's visibility.
        /// </summary>
        void SetGuestViewColumnsVisible(BDCustomColumns col, bool value);

        /// <summary>
        /// Display index of a column in the work list view.
        /// </summary>
        int GetWorkListViewColumnsDisplayIndex(BDCustomColumns col);
        /// <summary>
        /// Width of a column in the work list view.
        /// </summary>
        int GetWorkListViewColumnsSize(BDCustomColumns col);
        /// <summary>
        /// Visibility of a work list column; defaultValue applies when no value has been stored.
        /// </summary>
        bool GetWorkListViewColumnsVisible(BDCustomColumns col, bool defaultValue = true);
        /// <summary>
        /// Stores a work list column's display index.
        /// </summary>
        void SetWorkListViewColumnsDisplayIndex(BDCustomColumns col, int value);
        /// <summary>
        /// Stores a work list column's width.
        /// </summary>
        void SetWorkListViewColumnsSize(BDCustomColumns col, int value);
        /// <summary>
        /// Stores a work list column's visibility.
        /// </summary>
        void SetWorkListViewColumnsVisible(BDCustomColumns col, bool value);

        /// <summary>
        /// Display index of a column in the resource view, backed by
        /// ResourceViewColumnsDisplayIndex.
        /// </summary>
        int GetResourceViewColumnsDisplayIndex(BDCustomColumns col);
        /// <summary>
        /// Width of a column in the resource view, backed by ResourceViewColumnsSize.
        /// </summary>
        int GetResourceViewColumnsSize(BDCustomColumns col);
        /// <summary>
        /// Visibility of a resource view column; defaultValue applies when no value has been
        /// stored.
        /// </summary>
        bool GetResourceViewColumnsVisible(BDCustomColumns col, bool defaultValue = true);
        /// <summary>
        /// Stores a resource view column's display index.
        /// </summary>
        void SetResourceViewColumnsDisplayIndex(BDCustomColumns col, int value);
        /// <summary>
        /// Stores a resource view column's width.
        /// </summary>
        void SetResourceViewColumnsSize(BDCustomColumns col, int value);
        /// <summary>
        /// Stores a resource view column's visibility.
        /// </summary>
        void SetResourceViewColumnsVisible(BDCustomColumns col, bool value);

        /// <summary>
        /// Visibility of a notification area menu item; null means no preference is stored for it.
        /// </summary>
        bool? GetToolStripItemVisible(ToolStripItemType itemType);
        /// <summary>
        /// Stores a menu item's visibility; passing null clears the preference.
        /// </summary>
        void SetToolStripItemVisible(ToolStripItemType itemType, bool? visible);

        /// <summary>
        /// Whether a menu item is shown completely; null means no preference is stored.
        /// </summary>
        bool? GetToolStripItemCompletelyVisible(ToolStripItemType itemType);
        /// <summary>
        /// Stores the complete-visibility flag; passing null clears it.
        /// </summary>
        void SetToolStripItemCompletelyVisible(ToolStripItemType itemType, bool? visible);

        /// <summary>
        /// Stores the selected calendar resource keys, held in the SelectedCalendarResources
        /// string.
        /// </summary>
        void SetSelectedCalendarResources(List<int> list);
        /// <summary>
        /// Reads the selected calendar resource keys back from the SelectedCalendarResources
        /// string.
        /// </summary>
        List<int> GetSelectedCalendarResources();
        #endregion
    }
}
