/*
 * Links a custom column to an extended property value, and lets callers read or set the property
 * key either as a raw integer or as the ExtendedProperties enum.
 */
namespace JalvoBex.BasicData
{
  public class BDCustomColumnExtendedProperty : IBDExtendedPropertyValue
  {
    #region "IBDExtendedPropertyValue"

    public int CustomColumnSys { get; set; }


    public int ExtendedPropertySys { get; set; }

    public string Value { get; set; }    

    #endregion

    public BDExtendedProperty BDExtendedProperty { get; set; }

    public ExtendedProperties ExtendedProperty
    {
      get
      {
        // An integer with no matching enum member maps to UNKNOWN rather than to an undefined enum
        // value.
        if (System.Enum.IsDefined(typeof(ExtendedProperties), ExtendedPropertySys))
        {
          return (ExtendedProperties)ExtendedPropertySys;
        }

        return ExtendedProperties.UNKNOWN;
      }
      set
      {
        // Writing through the enum keeps ExtendedPropertySys in step, so both views stay in
        // agreement.
        ExtendedPropertySys = (int)value;
      }
    }

  }
}
