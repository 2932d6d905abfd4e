/*
 * Lists the fields a custom column can map to. None is 0, and each later member is one more than
 * the member before it, in declaration order.
 */
namespace JalvoBex
{
    /// <summary>
    /// Values are implicit, so Age is 1 and AIMAccountName 2. Inserting or reordering a member
    /// renumbers every member after it, which changes what any stored integer means. Names shared
    /// with CustomColumnWorkListMappedColumn have different numbers here: AssignedToContactSys is 3
    /// here and 1 there. Converting between the two enums therefore has to go by name, not by
    /// integer cast.
    /// </summary>
    public enum CustomColumnMappedColumn { None = 0, Age, AIMAccountName, AssignedToContactSys,
        AutoLocationName, Cell, CheckInAgreement, Comment, ConfirmPassword, ContactCurrentValue, ContactInvisible, 
        ContactSkypeUsername, Counter, CreatedByContactSys, DateAssigned, DateCompleted, DateRequested, DateStarted, 
        DateUpdated, DOB, EmailAddress, Ext, Fax, FirstName, FirstNameLastName, GroupList, GuestCompanyName,
        GuestSignInTime, GuestSignOutTime, GuestStatusDateUpdated, GovernmentID, HomeAddress, HomeCity, HomeEmail, HomeFax,
        HomePhone, HomeState, HomeZip, ImageSys, IMEI, LastName, LastNameFirstName, LocationName, MedicalRecordNumber, MobileCarrierSys, MotionDetected,
        MSNAccountName, MyFriend, Pager, PanicDetected, Password, Phone, PhoneStatus, Position, PreRegistrationStartDate, PreRegistrationEndDate, 
        PreviousAutoLocationName, RequestedByContactSys, ResourceAutoLocationName, ResourceAvailability, ResourceDescription,
        ResourceModelNumber, ResourceMotionDetected, ResourceName, ResourcePanicDetected, ResourcePreviousAutoLocationName,
        ResourceRFCodeLocationUpdated, ResourceRFCodeMotionDetected, ResourceRFCodePanicDetected, ResourceSerialNumber,
        ResourceSessionEndDate, ResourceSessionStartDate, ResourceSessionUsers, ResourceStatusTypeName, ResourceTagSys, ResourceTypeName,
        ReturningDate, ReturningDateTime, ReturningTime, RFCodeLocationUpdated, RFCodeMotionDetected, RFCodePanicDetected,
        RollCallStatus, RollCallTimestamp,
        ShowHomeInfo, SignatureSys, SignInTime, SkypeStatusSys, StaticComment, StatusCustomerName, StatusLocationName,
        StatusName, TagSys, ToSeeContactName, UpdatedBy, UserID, UserName, UserPIN, UserSys, UserTypeSys, Video, WaitTime, WatchlistComment,
        WebPage, WorkingTimeEnd, WorkingTimeStart, WorkItemComment, WorkItemStatusTypeSys, WorkItemTitle };

}
