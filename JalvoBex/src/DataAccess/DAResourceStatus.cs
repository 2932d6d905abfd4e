/*
 * Loads the list of resource statuses for the current user's organization through a stored
 * procedure. A single instance is created on first access, and only the reload command text is
 * customized.
 */
using JalvoBex.BasicData;

namespace JalvoBex.DataAccess
{
    public class DAResourceStatus : DataAccessBase<BDResourceStatus>
    {
        /// <summary>
        /// Null until CurrentObject is first read.
        /// </summary>
        private static DAResourceStatus currentObject;
        public static DAResourceStatus CurrentObject
        {
            get
            {
                if (currentObject == null)
                {
                    currentObject = new DAResourceStatus();
                }
                return currentObject;
            }
        }

        public override string GetReloadQuery(DataAccessEventArgs e)
        {
            HelperLibrary.ArrayList<HelperLibrary.Item> parameters = new HelperLibrary.ArrayList<HelperLibrary.Item>();
            parameters.Add(new HelperLibrary.Item("OrganizationSys", daBoard.CurrentUser.OrganizationSys));            
            // Unlike several of the other procedures, this one is called with the dbo schema
            // prefix.
            return "EXEC dbo.GetResourceStatusesList " + daBoard.PrepareParameters(parameters);
        }
    }
}
