namespace JalvoBex
{
    /// <summary>
    /// How the company settings order a person's names; any other sort order gives "Last, First".
    /// </summary>
    public enum NameOrderTypes
    {
        FirstLastName = 1
    }
}
