namespace JalvoBex.DataAccess
{
    /// <summary>
    /// A cached list of board data that reloads itself through its query.
    /// </summary>
    public interface IDataAccess
    {
        void Init();
        string GetReloadQuery(DataAccessEventArgs e);
    }
}
