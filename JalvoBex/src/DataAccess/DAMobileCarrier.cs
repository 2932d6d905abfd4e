/*
 * Loads the list of mobile carriers through a parameterless stored procedure. It uses a single
 * shared instance created on first access.
 */
using JalvoBex.BasicData;

namespace JalvoBex.DataAccess
{
    public class DAMobileCarrier: DataAccessBase<BDMobileCarrier>
    {
        private static DAMobileCarrier currentObject;
        public static DAMobileCarrier CurrentObject
        {
            get
            {
                if (currentObject == null)
                {
                    currentObject = new DAMobileCarrier();
                }
                return currentObject;
            }
        }
        private DAMobileCarrier() { }

        public override string GetReloadQuery(DataAccessEventArgs e)
        {
            // No organization or user parameter is sent, so every user's reload runs the same
            // command.
            return "Exec dbo.eb_GetMobileCarriers ";
        }
    }
}
