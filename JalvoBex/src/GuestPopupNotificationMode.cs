namespace JalvoBex
{
    /// <summary>
    /// Available modes for guest notification.
    /// </summary>
    public enum GuestPopupNotificationMode
    {
        //
        // Summary:
        //     All guests.
        AllGuests,
        //
        // Summary:
        //     Only guests who asked to see me.
        OnlyGuestsWhoAsk_toSeeMe,
        //
        // Summary:
        //  Only if guest is from group manager.
        OnlyIfGroupManager
    }
}
