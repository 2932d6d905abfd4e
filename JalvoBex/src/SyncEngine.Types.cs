/*
 * Declares the sync run modes, a generic delegate that turns an item into a string, and a
 * sequential-layout SYSTEMTIME struct of eight 16-bit fields.
 */
#region Using Directives

using System;
using System.Data.SqlClient;
using System.Runtime.InteropServices;

using HelperLibrary;

using GlobalLibrary;

using JalvoBex.BasicData;
using JalvoBex.EIOBoardService;

#endregion // Using Directives

namespace JalvoBex
{
    /// <summary>Sync-type options defines various states and options for syncing</summary>
    public enum SyncEngineRunMode
    {
        Full,
        /// <summary>
        /// Second member, value 1. Full is 0, so an unassigned SyncEngineRunMode field holds Full.
        /// </summary>
        UploadLocalChangesToServerOnly
    }

    /// <summary>Delegates for various database operations</summary>
    public delegate string QueryActionDelegate<T>(T item);

    #region API and Other Structures

    /// <summary>
    /// Sequential layout keeps the fields in declared order, matching the Win32 SYSTEMTIME layout
    /// for interop.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SYSTEMTIME
    {
        public Int16 wYear;
        public Int16 wMonth;
        /// <summary>
        /// Day of week sits between month and day, the same order as the Win32 structure.
        /// </summary>
        public Int16 wDayOfWeek;
        public Int16 wDay;
        public Int16 wHour;
        public Int16 wMinute;
        public Int16 wSecond;
        public Int16 wMilliseconds;

    } // SYSTEMTIME

    #endregion // API and Other Structures
}
