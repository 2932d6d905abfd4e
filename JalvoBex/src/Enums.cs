using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace JalvoBex
{
    /// <summary>
    /// Provides the security objects a user can be granted.
    /// </summary>
    public enum AvailableSecurityObject
    {
        /// <summary>
        /// Values start at 10000000 and each following member adds one, so EBChangeAllUsers is
        /// 10000001 and EBMyCustomerSearch is 10000021. Putting a new member in the middle shifts
        /// every value after it.
        /// </summary>
        EBAdmin = 10000000,
        EBChangeAllUsers,
        EBAddGroups,
        EBDeleteGroups,
        EBEditGroups,
        EBAddContacts,
        EBDeleteContacts,
        EBEditContacts,
        EBAddUsers,
        EBDeleteUsers,
        EBEditUsers,
        EBSmallView,
        EBMyCompanies,
        EBMyFriends,
        EBMySettings,
        EBUpdateMyStatus,
        EBUpdateOthersStatus,
        EBUpdateGroupStatus,
        EBCreateTimecard,
        EBReviewTimecard,
        EBMyCustomerManagement,
        EBMyCustomerSearch,
        /// <summary>
        /// Set on its own to 10000050, so it does not move when members are added above it up to
        /// EBMyCustomerSearch.
        /// </summary>
        EBMasterAdmin = 10000050,
        /// <summary>
        /// Zero means no security object, well below the granted range.
        /// </summary>
        None = 0
    }

    /// <summary>
    /// Provides the dock positions of the board.
    /// </summary>
    public enum BoardDockPositions
    {
        Left,
        Top,
        Right,
        Bottom,
        Floating
    }

    /// <summary>
    /// Provides the time units of the buttons.
    /// </summary>
    public enum ButtonFormatTypes
    {
        /// <summary>
        /// Starts at 1, so Hour is 2 and Day is 3; 0 is not a valid unit.
        /// </summary>
        Minute = 1,
        Hour,
        Day
    }

    /// <summary>
    /// Provides a set of data set names.
    /// </summary>
    public enum DSName
    {
        #region Enumeration Values
        /// <summary>
        /// Members take 0 upward in this order, so new names belong at the end to keep the stored
        /// numbers stable.
        /// </summary>
        StatusUpdates,
        UserStatuses,
        ContactColumnValues,
        ViewHeaders,
        CustomColumns,
        View,
        ViewColumns,
        ViewGroupByHeaders,
        ViewFilters,
        Organization,
        OrgSettings,
        DataTypeFormats,
        ServerTimeZoneOffset,
        StatusButtons,
        RequiredStatuses,
        CheckCachedData,
        AvailableStatuses,
        DataTypeFormatsForList,
        ReturningButtons,
        OrganizationLocations,
        OrganizationGroups,
        CheckLoginData,
        UserIDs,
        Locations,
        Accounts,
        Resources,
        StatusDetails,
        COMs,
        DoorControl
        #endregion
    }

    /// <summary>
    /// Provides the actions of the exit button.
    /// </summary>
    public enum ExitButtonOptions
    {
        Minimize,
        Shutdown
    }

    /// <summary>
    /// Provides the functions of a left mouse click.
    /// </summary>
    public enum LeftMouseClickFunctions
    {
        Menu_Option,
        Update_Status
    }

    /// <summary>
    /// Provides the types of notes.
    /// </summary>
    public enum NoteTypes
    {
        Normal,
        WYWO
    }

    /// <summary>
    /// Provides the formats of phone numbers.
    /// </summary>
    public enum PhoneNumberFormats
    {
        None,
        Default,
        National,
        International,
        RFC3966,
        E164,
        AsIs = None,
        DefaultNoCode = Default,
        NationalCode = National,
        CountryCode = International
    }

    /// <summary>
    /// Provides the view types of the schedule.
    /// </summary>
    public enum ScheduleViewTypes
    {
        Day,
        Week,
        Month,
        WorkWeek,
        Timeline,
        ListView
    }

    /// <summary>
    /// Provides the security groups.
    /// </summary>
    public enum SecurityGroup
    {
        /// <summary>
        /// The numbers start at 10000000 like AvailableSecurityObject, but EBMasterAdmin here is
        /// 10000006, not 10000050; the two enums must not be cast into each other.
        /// </summary>
        EBAdmin = 10000000,
        EBReceptionist,
        EBGroupManager,
        EBTimecardManager,
        EBCustomerManager,
        EBViewReports,
        EBMasterAdmin,
        EBStudentViewOnly,
        EBStudentEditTime,
        EBChatHistoryManager,
        EBUserManager
    }

    /// <summary>
    /// Provides the standard columns of the board.
    /// </summary>
    public enum StandardColumns
    {
        MyFriend,
        Title,
        FullName,
        UserName,
        LastNameFirstName,
        FirstName,
        LastName,
        Ext,
        Phone,
        Cell,
        Pager,
        Fax,
        Status,
        ReturningDateTime,
        Returning,
        Time,
        DateUpdated,
        UpdatedBy,
        Comment,
        ReceptionistComment,
        StatusLocation,
        Location,
        Email,
        Counter,
        Picture,
        SendNote,
        UpdateStatus,
        Age,
        WaitTime,
        Priority, AutoLocationName, RFCodeLocationUpdated, PreviousAutoLocationName, PanicDetected, MotionDetected,
        RFCodeMotionDetected, RFCodePanicDetected, EmailAddress, FirstNameLastName, ImageSys, LocationName, Position,
        ReturningDate, ReturningTime, StaticComment, StatusLocationName, StatusName, ContactSkypeUsername, SkypeStatusSys,
        PhoneStatus, SignatureSys, RollCallStatus, RollCallTimestamp, LocationType, RFCodeSys, ContactSys,
        /// <summary>
        /// COUNT is the last member and equals the number of columns before it (56); add new
        /// columns above it so the count stays right.
        /// </summary>
        COUNT
    }

    /// <summary>
    /// Provides the interfaces for calendar synchronization.
    /// </summary>
    public enum SynchronizationInterface
    {
        Outlook,
        GroupWise,
        Internal,
        NoSychronization
    }

    /// <summary>
    /// Provides the types of the tool strip items.
    /// </summary>
    public enum ToolStripItemType
    {
        MyStatus,
        GroupStatus,
        Refresh,
        Search,
        EIOBoard,
        Calendar,
        Synchronize,
        Timesheets,
        Administrator,
        Reports,
        ResourceSchedulingWizard,
        SendNote,
        ReadNotes,
        IncomingAlerts,
        Settings,
        Chat,
        ChatHistory,
        TextMessage,
        EIOBoardWeb,
        SignInOut,
        SignInAs,
        About,
        ViewLog,
        Help,
        Exit,
        MiniView,
        StandardView,
        CustomersView,
        ResourcesView,
        GuestsView,
        MyCalendar,
        ResourceCalendar,
        UserManual,
        SupportFeedback,
        CalendarSync,
        ContactSync,
        TMessaging,
        TOpen,
        TCalendar,
        TResources,
        THelp
    }

    /// <summary>
    /// Provides the user type bits of the legend.
    /// </summary>
    [Flags]
    public enum UserTypeBitLegendModes
    {
        /// <summary>
        /// These are bit flags and can be combined; All is 7, that is Staff 1 plus Guest 2 plus
        /// Patient 4.
        /// </summary>
        UNKNOWN = 0,
        Staff = 1,
        Guest = 2,
        Patient = 4,
        All = Staff | Guest | Patient,
        None = 0, OneClickActive = 8, PastClickActive = 16, Healthcare = 32
    }

    /// <summary>
    /// Provides the types of users.
    /// </summary>
    public enum UserTypes
    {
        /// <summary>
        /// Same numbers as the legend bits for Staff (1) and Guest (2), but Patient is 3 here and 4
        /// there; to turn a type into a legend bit, use a shift, not a cast.
        /// </summary>
        Staff = 1,
        Guest,
        Patient,
        Client, Employee, ADM
    }

    /// <summary>
    /// Provides the ways to display whom a visitor can see.
    /// </summary>
    public enum VisitorContactToSeeDisplayOptions
    {
        /// <summary>
        /// Starts at 1; 0 is not a defined option.
        /// </summary>
        List = 1,
        Buttons
    }

    /// <summary>
    /// Provides whom a visitor can see.
    /// </summary>
    public enum VisitorContactToSeeOptions
    {
        /// <summary>
        /// Starts at 1; 0 is not a defined option.
        /// </summary>
        Staffs = 1,
        Groups
    }
}
