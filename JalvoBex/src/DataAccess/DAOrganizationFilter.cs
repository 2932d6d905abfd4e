/*
 * Loads the organization's current filter definitions through the shared reload cycle;
 * DAAccount.FilterList looks filters up here by Sys to decide whether customer filtering applies.
 */
using JalvoBex.BasicData;
using HelperLibrary;

namespace JalvoBex.DataAccess
{
    public class DAOrganizationFilter : DataAccessBase<BDOrganizationFilter>
    {
        private static DAOrganizationFilter currentObject;
        public static DAOrganizationFilter CurrentObject
        {
            get
            {
                if(currentObject == null)
                {
                    currentObject = new DAOrganizationFilter();
                }
                return currentObject;
            }
        }

        public override string GetReloadQuery(DataAccessEventArgs e)
        {
            ArrayList<Item> parameters = new ArrayList<Item>();
            parameters.Add(new Item("OrganizationSys", daBoard.CurrentUser.OrganizationSys));
            parameters.Add(new Item("CurrentValue", true));
            return "EXEC dbo.eb_GetOrganizationFilters " + daBoard.PrepareParameters(parameters);
    
        }    

        /// <summary>
        /// Public, so code can create instances besides the shared CurrentObject.
        /// </summary>
        public DAOrganizationFilter() {}

    }
}
