using System.Data;
using System.Globalization;
using System.IO;

namespace JalvoBex
{
    /// <summary>
    /// Turns a DataSet into text and back, schema included, so the cache restores it with its
    /// column types.
    /// </summary>
    public static class DASytariaWS
    {
        public static string Serialize(DataSet ds)
        {
            using (StringWriter writer = new StringWriter(CultureInfo.InvariantCulture))
            {
                ds.WriteXml(writer, XmlWriteMode.WriteSchema);
                return writer.ToString();
            }
        }

        public static DataSet Deserialize(string text)
        {
            DataSet ds = new DataSet();
            using (StringReader reader = new StringReader(text))
            {
                ds.ReadXml(reader, XmlReadMode.ReadSchema);
            }
            return ds;
        }
    }
}
