/*
 * Work-list subset of the mapped columns, with None as 0, then AssignedToContactSys 1 through
 * WorkItemTitle 10.
 */
namespace JalvoBex
{
    public enum CustomColumnWorkListMappedColumn { None = 0, AssignedToContactSys, CreatedByContactSys, DateAssigned,
        DateCompleted, DateRequested, DateStarted, RequestedByContactSys, WorkItemComment, WorkItemStatusTypeSys, WorkItemTitle }
}
