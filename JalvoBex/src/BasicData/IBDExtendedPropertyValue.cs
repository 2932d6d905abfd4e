namespace JalvoBex.BasicData
{
    /// <summary>
    /// The value of one extended property of a custom column, question or question profile; the
    /// stored text is read and written through BDExtendedPropertyValueEx.
    /// </summary>
    public interface IBDExtendedPropertyValue
    {
        int ExtendedPropertySys { get; }
        string Value { get; set; }
        BDExtendedProperty BDExtendedProperty { get; }
        ExtendedProperties ExtendedProperty { get; }
    }
}
