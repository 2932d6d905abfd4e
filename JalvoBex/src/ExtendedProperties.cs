/*
 * Defines names for extended properties as one enum whose members take implicit sequential values
 * starting at zero.
 */
namespace JalvoBex
{
    public enum ExtendedProperties
    {
        /// <summary>
        /// UNKNOWN is value 0, the default for this enum type, so an unassigned field of this type
        /// reads as UNKNOWN.
        /// </summary>
        UNKNOWN,
        SplitVisitorNameEntry,
        EnableVisitorNameSearchTypeAhead,
        EnableCompanySearchTypeAhead,
        DocumentViewerAcceptanceMode,
        SignatureExistenceMode,
        PictureExistenceMode,
        EnablePictureCountdown,
        PictureCountdownPeriodInSeconds,
        AllowUserToSkipIfWatchedVideoWithAnotherPerson,
        AllowUserToSkipIfWatchedVideoWithAnotherPersonPeriod,
        AllowUserToSkipVideoIfAlreadyWatched,
        AllowUserToHaveMediaControls,
        PlayVideoImmediately,
        AutomaticallyProgressPageWhenVideoIsComplete,
        DoNotShowVideoIfWatchedWithIn,
        DoNotShowVideoIfWatchedWithInPeriod,
        FileLocation,
        PlayVideoFullscreen,
        HereToSeeProfile,
        FolderName,
        Url,
        OnlyAllowIdScanner2DBarcodes,
        WebPageViewerUrlMode,
        /// <summary>
        /// Values are implicit, so this member is 24. Inserting a member anywhere but the end
        /// shifts every later value.
        /// </summary>
        ForceUserToWatchWholeVideo,
    }
}
