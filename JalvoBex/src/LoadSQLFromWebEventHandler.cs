/*
 * Declares a delegate that takes an SQL string and returns a DataSet.
 */
namespace JalvoBex
{
    public delegate System.Data.DataSet LoadSQLFromWebEventHandler(string strSQL);
}
