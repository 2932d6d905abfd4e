/*
 * Loads the organization's account representative types through the shared DataAccessBase reload
 * cycle and exposes them through a lazily created shared instance. GetReloadQuery is the only
 * reload-specific code, and it always requests the full set for the current user's organization.
 */
using JalvoBex.BasicData;
using HelperLibrary;

namespace JalvoBex.DataAccess
{
    public class DAAccountRepresentativeType : DataAccessBase<BDAccountRepresentativeType>
    {
        #region Member Variable Declarations
        private static DAAccountRepresentativeType currentObject;
        #endregion

        #region Public Properties
        public static DAAccountRepresentativeType CurrentObject
        {
            get
            {
                if (currentObject == null)
                {
                    currentObject = new DAAccountRepresentativeType();
                }
                return currentObject;
            }
        }
        #endregion              

        #region Constructors
        private DAAccountRepresentativeType() { }
        #endregion

        #region Main Reload Implementation
        public override string GetReloadQuery(DataAccessEventArgs e)
        {
            ArrayList<Item> parameters = new ArrayList<Item>();
            // daBoard and its CurrentUser must be set before the query is built.
            parameters.Add(new Item("OrganizationSys", daBoard.CurrentUser.OrganizationSys));
            return "Exec eb_GetAccountRepresentativeTypes " + daBoard.PrepareParameters(parameters);
        }
        #endregion
    }
}
