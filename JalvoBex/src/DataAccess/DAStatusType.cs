/*
 * Loads the status types through eb_GetAvailableStatusTypes, with no parameters, and looks up a
 * type id by its name.
 */
using JalvoBex.BasicData;


namespace JalvoBex.DataAccess
{
    public class DAStatusType : DataAccessBase<BDStatusType>
    {
        private static DAStatusType _currentObject;
        public static DAStatusType CurrentObject
        {
            get
            {
                if (_currentObject == null)
                {
                    _currentObject = new DAStatusType();
                }
                return _currentObject;
            }
        }

        private DAStatusType()
        {

        }
        public override string GetReloadQuery(DataAccessEventArgs e)
        {
            return "Exec eb_GetAvailableStatusTypes ";
        }

        /// <summary>
        /// Compares names ignoring case and returns the first match's StatusTypeSys, or -1 when
        /// none matches. It scans the singleton's list rather than this instance's.
        /// </summary>
        public int GetStatusTypeSys(string statusType)
        {
            foreach (BDStatusType item in CurrentObject.List)
            {
                if (string.Compare(item.StatusTypeName, statusType, true) == 0)
                {
                    return item.StatusTypeSys;
                }
            }
            return -1;
        }
    }
}
