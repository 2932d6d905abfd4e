/*
 * Marks records that carry a nullable sync-required flag; BDRollCallViews implements it.
 */
#region Using directives

using System;

#endregion // Using directives

namespace JalvoBex
{
    public interface IBDSyncItem
    {
        Boolean? SyncRequired { get; set; }
    }
}
