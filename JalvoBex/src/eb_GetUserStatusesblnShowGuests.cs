namespace JalvoBex
{
    /// <summary>
    /// The blnShowGuests argument of eb_GetUserStatuses; DAUser sends the same 2.
    /// </summary>
    public enum eb_GetUserStatusesblnShowGuests
    {
        Automatic = 2
    }
}
