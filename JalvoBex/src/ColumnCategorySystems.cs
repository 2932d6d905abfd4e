/*
 * Names column categories: None 0, Contact 1, then counting up to Reports at 7.
 */
namespace JalvoBex
{
    public enum ColumnCategorySystems { None = 0, Contact = 1, Status, ContactInfo, HomeInfo, ResourcesView, WorkListView, Reports }

}
