namespace JalvoBex.BasicData
{
    /// <summary>
    /// Marks an item that can carry a recurrence pattern (FutureStatusItem); the pattern fields
    /// live on the item itself.
    /// </summary>
    public interface IRecurringItem
    {
    }
}
