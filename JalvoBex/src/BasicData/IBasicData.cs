using System.Data;

namespace JalvoBex.BasicData
{
    /// <summary>
    /// One row of board data as the data-access classes hold it: its key, its display name and
    /// whether it is still current (a merged load drops rows that are not).
    /// </summary>
    public interface IBasicData
    {
        void Initialize(DataRow row);
        int Sys { get; }
        string Name { get; }
        bool CurrentValue { get; }
    }
}
