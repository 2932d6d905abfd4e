/*
 * Holds the data type format records, loaded by a parameterless stored procedure through a lazily
 * created shared instance; DACustomColumns looks formats up here by DataTypeFormatSys.
 */
using GlobalLibrary;
using HelperLibrary;
using JalvoBex.BasicData;

namespace JalvoBex.DataAccess
{
    public class DADataTypeFormats : DataAccessBase<BDDataTypeFormats>
    {
        static DADataTypeFormats currentObject;
        public static DADataTypeFormats CurrentObject
        {
            get
            {
                if (currentObject == null)
                {
                    currentObject = new DADataTypeFormats();
                }
                return currentObject;
            }
        }

        public override string GetReloadQuery(DataAccessEventArgs e)
        {
            return "EXEC dbo.eb_GetDataTypeFormats ";

        }
    }
}
