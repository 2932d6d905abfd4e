/*
 * Loads the custom-column settings of an organization's filters and selects those that belong to
 * one filter, optionally narrowed to one custom column. The shared instance is created on first
 * access. The two-argument FilterList reads CurrentObject.List, while the three-argument form
 * works on any list the caller supplies.
 */
using JalvoBex.BasicData;
using HelperLibrary;
using System.Collections.Generic;

namespace JalvoBex.DataAccess
{
    public class DAOrganizationFilterCustomColumn : DataAccessBase<BDOrganizationFilterCustomColumn>
    {
        /// <summary>
        /// Set on the first access to CurrentObject.
        /// </summary>
        private static DAOrganizationFilterCustomColumn currentObject;
        public static DAOrganizationFilterCustomColumn CurrentObject
        {
            get
            {
                if (currentObject == null)
                {
                    currentObject = new DAOrganizationFilterCustomColumn();
                }
                return currentObject;
            }
        }

        public override string GetReloadQuery(DataAccessEventArgs e)
        {
            HelperLibrary.ArrayList<HelperLibrary.Item> parameters = new HelperLibrary.ArrayList<HelperLibrary.Item>();
            parameters.Add(new HelperLibrary.Item("OrganizationSys", daBoard.CurrentUser.OrganizationSys));

            // Sends the current user's organization to the procedure.
            return "EXEC dbo.eb_GetOrganizationFilterCustomColumns " + daBoard.PrepareParameters(parameters);
        }
        /// <summary>
        /// Searches the loaded List of the shared instance.
        /// </summary>
        public static List<BDOrganizationFilterCustomColumn> FilterList(int organizationFilterSys, int? customColumnSys)
        {
            return FilterList(organizationFilterSys, customColumnSys, CurrentObject.List);
        }

        public static List<BDOrganizationFilterCustomColumn> FilterList(int organizationFilterSys, int? customColumnSys, List<BDOrganizationFilterCustomColumn> sourceList)
        {
            // A new list is built, so the source is never modified.
            List<BDOrganizationFilterCustomColumn> items = new List<BDOrganizationFilterCustomColumn>();

            // A null source gives an empty result.
            if(sourceList != null) {

                foreach (BDOrganizationFilterCustomColumn item in sourceList)
                {
                    if (item.OrganizationFilterSys == organizationFilterSys)
                    {
                        // A null customColumnSys accepts any column. For example, with filter 5
                        // and column 8, only rows with filter 5 and column 8 are added; with
                        // filter 5 and null, every row of filter 5 is added.
                        if (!customColumnSys.HasValue || customColumnSys.HasValue && item.CustomColumnSys == customColumnSys.Value)
                        {
                            items.Add(item);
                        }
                    }
                }
            }
            // Items keep the order they had in the source.
            return items;
        }
    }
}
