/*
 * Loads column categories for the current organization through the shared reload cycle, using a
 * lazily created shared instance and a query that always requests the whole set.
 */
using HelperLibrary;
using JalvoBex.BasicData;

namespace JalvoBex.DataAccess
{
    public class DAColumnCategories : DataAccessBase<BDColumnCategories>
    {
        #region Member Variable Declarations
        private static DAColumnCategories currentObject;
        #endregion

        #region Public Properties
        public static DAColumnCategories CurrentObject
        {
            get
            {
                if (currentObject == null)
                {
                    currentObject = new DAColumnCategories();
                }
                return currentObject;
            }
        }
        #endregion

        public override string GetReloadQuery(DataAccessEventArgs e)
        {
            ArrayList<Item> parameters = new ArrayList<Item>();
            // CurrentValue and NewSystemCategoryRequired are always sent as true; only
            // OrganizationSys varies with the signed-in user.
            parameters.Add(new Item("CurrentValue", true));
            parameters.Add(new Item("OrganizationSys", daBoard.CurrentUser.OrganizationSys));
            parameters.Add(new Item("NewSystemCategoryRequired", true));
            return "EXEC dbo.eb_SearchColumnCategories " + daBoard.PrepareParameters(parameters);

        }

        /// <summary>
        /// Public, so instances besides CurrentObject can be created.
        /// </summary>
        public DAColumnCategories() { }
    }

}
