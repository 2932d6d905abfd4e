namespace JalvoBex
{
    /// <summary>
    /// Formats of string custom columns; a data type format names one in its Format text.
    /// </summary>
    public enum StringDataFormats
    {
        Default,
        Upper,
        Lower,
        Phone,
        Password
    }
}
