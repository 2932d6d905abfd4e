/*
 * Declares a void callback that receives a SQLLoadDataCompletedAsyncEventArgs.
 */
namespace JalvoBex
{
    public delegate void SQLLoadDataAsync(SQLLoadDataCompletedAsyncEventArgs e);
}
