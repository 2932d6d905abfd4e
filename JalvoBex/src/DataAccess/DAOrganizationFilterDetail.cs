/*
 * Loads the detail rows that list which ids each organization filter includes, grouped by data
 * type. FindBy returns the matching rows. The FilterDataSys overloads return just their DataSys
 * ids, sorted ascending. The other data-access classes call the four-argument overload and
 * BinarySearch its result, so the sort is required. The shorter overloads default to the board's
 * selected filter and the shared List.
 */
using JalvoBex.BasicData;
using HelperLibrary;
using System.Collections.Generic;

namespace JalvoBex.DataAccess
{
    public class DAOrganizationFilterDetail : DataAccessBase<BDOrganizationFilterDetail>
    {
        /// <summary>
        /// Null until CurrentObject is first read.
        /// </summary>
        private static DAOrganizationFilterDetail currentObject;
        public static DAOrganizationFilterDetail CurrentObject
        {
            get
            {
                if (currentObject == null)
                {
                    currentObject = new DAOrganizationFilterDetail();
                }
                return currentObject;
            }
        }

        public override string GetReloadQuery(DataAccessEventArgs e)
        {
            HelperLibrary.ArrayList<HelperLibrary.Item> parameters = new HelperLibrary.ArrayList<HelperLibrary.Item>();
            parameters.Add(new HelperLibrary.Item("OrganizationSys", daBoard.CurrentUser.OrganizationSys));

            // Reloads the details for the current user's organization.
            return "EXEC dbo.eb_GetOrganizationFilterDetails " + daBoard.PrepareParameters(parameters);
        }

        /// <summary>
        /// Reads CurrentObject.List directly and keeps the list's own order.
        /// </summary>
        public static List<BDOrganizationFilterDetail> FindBy(int organizationFilterSys, FilterDataTypes filterDataType, int? customColumnSys)
        {
            List<BDOrganizationFilterDetail> items = new List<BDOrganizationFilterDetail>();

            foreach (BDOrganizationFilterDetail item in CurrentObject.List)
            {
                if (item.OrganizationFilterSys == organizationFilterSys)
                {
                    if (item.FilterDataTypeSys == (int)filterDataType)
                    {
                        // When customColumnSys is given, a row matches only if its column equals
                        // it and the requested type is CustomFieldOptions. Under any other type, a
                        // given column id matches no rows.
                        if (!customColumnSys.HasValue || (customColumnSys.HasValue && item.CustomColumnSys == customColumnSys.Value && filterDataType == FilterDataTypes.CustomFieldOptions))
                        {
                            items.Add(item);
                        }
                    }
                }
            }
            return items;
        }

        public static List<int> FilterDataSys(FilterDataTypes filterDataType)
        {
            // Passes null for the column, so all rows of the type match.
            return FilterDataSys(filterDataType, null);
        }

        public static List<int> FilterDataSys(FilterDataTypes filterDataType, int? customColumnSys)
        {
            // Uses -1 as the filter id when there is no board or no settings.
            return FilterDataSys(
                CurrentObject.daBoard != null && CurrentObject.daBoard.DASettings != null ? CurrentObject.daBoard.DASettings.SelectedFilter : -1,
                filterDataType,
                customColumnSys,
                CurrentObject.List);
        }

        public static List<int> FilterDataSys(int organizationFilterSys, FilterDataTypes filterDataType, int? customColumnSys, List<BDOrganizationFilterDetail> sourceList)
        {
            List<int> items = new List<int>();

            // A null source list gives an empty list.
            if (sourceList != null)
            {

                foreach (BDOrganizationFilterDetail item in sourceList)
                {
                    if (item.OrganizationFilterSys == organizationFilterSys)
                    {
                        if (item.FilterDataTypeSys == (int)filterDataType)
                        {
                            // The same column rule as FindBy applies: a column id narrows results
                            // only for CustomFieldOptions.
                            if (!customColumnSys.HasValue || (customColumnSys.HasValue && item.CustomColumnSys == customColumnSys.Value && filterDataType == FilterDataTypes.CustomFieldOptions))
                            {
                                // Duplicate DataSys values are kept.
                                items.Add(item.DataSys);
                            }
                        }
                    }
                }
            }

            // Ascending order is what lets callers use BinarySearch. For example, collected ids
            // [9, 3, 7] become [3, 7, 9].
            items.Sort();

            return items;
        }
    }
}
