/*
 * Lists filter data kinds. UNKNOWN is 0, the enum default, and NoteOptions is 9.
 */
namespace JalvoBex
{
    public enum FilterDataTypes
    {
        UNKNOWN,
        Statuses,
        Locations,
        Groups,
        CustomFields,
        CustomFieldOptions,
        Resources,
        ResourceTypes,
        Customers,
        NoteOptions,
    }
}
