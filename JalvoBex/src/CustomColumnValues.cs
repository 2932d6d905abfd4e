/*
 * Four kinds of column value, numbered 0 to 3 in declaration order.
 */
namespace JalvoBex
{
    public enum CustomColumnValues { ContactOrCurrentStatus, StatusHistory, FutureStatus, WorkItem }
}
