/*
 * Enumerates setting groups in one enum with implicit values from zero. It covers broad areas such
 * as General, Chat and Telephone, and finer ones such as FirstButton, NoteAlerts or FreeStatus.
 */
namespace JalvoBex
{
    public enum SettingGroupTypes
    {
        /// <summary>
        /// UNKNOWN is 0, the default for an unassigned value of this type.
        /// </summary>
        UNKNOWN,
        General,
        Views,
        ToolbarButtons,
        DefaultStatus,
        UpdateStatusButtons,
        Chat,
        CalendarSynchronization,
        AutomaticSynchronization,
        Notes,
        Popup,
        Integration,
        GPSTracking,
        Telephone,
        Login,
        DisplayOptions,
        Update,
        ViewConfigurations,
        BoardStyle,
        BoardConfigurationOutlookOnly,
        MainFormApplicationOnly,
        SearchConfiguration,
        ToolbarButtonsOptions,
        LogOnAndLogOff,
        MouseAndKeyboardActivity,
        LockAndUnlockTheSystem,
        SuspendAndResumeTheSystem,
        TelephoneIntegration,
        DefaultStatusMisc,
        /// <summary>
        /// FirstButton through FourthButton are consecutive, holding values 29 to 32.
        /// </summary>
        FirstButton,
        SecondButton,
        ThirdButton,
        FourthButton,
        ChatOptions,
        CalendarSynchronizationOptions,
        AppointmentScreen,
        AutomaticSynchronizationConfigurations,
        FreeStatus,
        TentativeStatus,
        BusyStatus,
        OutOfOfficeStatus,
        NotesOptions,
        PopupOptions,
        NoteAlerts,
        ChatAlerts,
        GuestSignInAlerts,
        StatusChangeAlerts,
        GTMOptions,
        SkypeOptions,
        GPSTrackingOptions,
        /// <summary>
        /// PhoneOptions is last with value 50. Adding members only at the end keeps earlier values
        /// unchanged.
        /// </summary>
        PhoneOptions
    }
}
