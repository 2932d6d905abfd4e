/*
 * Loads an organization's locations and narrows them by an organization filter. It uses the same
 * lazily created single-instance pattern as the other data-access classes. GetReloadQuery builds
 * the procedure call from the current user's organization. FilterList copies the loaded List, then
 * keeps only locations whose Sys is listed in the filter's Locations details, unless the filter
 * covers all locations.
 */
using JalvoBex.BasicData;
using HelperLibrary;
using System.Collections.Generic;

namespace JalvoBex.DataAccess
{
    public class DALocation : DataAccessBase<BDLocation>
    {
        /// <summary>
        /// Holds the single instance; it is created on the first read of CurrentObject.
        /// </summary>
        private static DALocation currentObject;
        public static DALocation CurrentObject
        {
            get
            {
                if (currentObject == null)
                {
                    currentObject = new DALocation();
                }
                return currentObject;
            }
        }
        /// <summary>
        /// Private constructor keeps CurrentObject as the only access path.
        /// </summary>
        private DALocation() { }

        public override string GetReloadQuery(DataAccessEventArgs e)
        {
            HelperLibrary.ArrayList<HelperLibrary.Item> parameters = new HelperLibrary.ArrayList<HelperLibrary.Item>();
            parameters.Add(new HelperLibrary.Item("OrganizationSys", daBoard.CurrentUser.OrganizationSys));
            return "Exec dbo.eb_GetOrganizationLocations " + daBoard.PrepareParameters(parameters);
        }

        #region Filter List

        public static List<BDLocation> FilterList()
        {
            // A missing board yields null, so the full list comes back unfiltered.
            return FilterList(CurrentObject.daBoard == null ? null : (int?)CurrentObject.daBoard.DASettings.SelectedFilter);
        }

        public static List<BDLocation> FilterList(int? filterSys)
        {
            // Before any load has happened, callers get an empty list rather than null.
            if (CurrentObject.List == null)
            {
                return new List<BDLocation>();
            }
            else
            {
                List<BDLocation> items = new List<BDLocation>(CurrentObject.List);

                // Only a positive filter id triggers filtering.
                if (filterSys.HasValue && filterSys.Value > 0)
                {
                    List<int> localFilter;
                    BDOrganizationFilter filter = DAOrganizationFilter.CurrentObject.ItemBySys(filterSys.Value);
                    // A filter that cannot be found, or one with AllLocations set, leaves the copy
                    // intact.
                    if (filter != null && !filter.AllLocations)
                    {
                        localFilter = DAOrganizationFilterDetail.FilterDataSys(filterSys.Value, FilterDataTypes.Locations, null, DAOrganizationFilterDetail.CurrentObject.List);
                        // Iterating from the end lets RemoveAt run without skipping entries. The
                        // search relies on the ascending order FilterDataSys returns; a negative
                        // result means the location's Sys is not in the filter.
                        for (int i = items.Count - 1; i >= 0; i--)
                        {
                            if (localFilter.BinarySearch(items[i].Sys) < 0)
                            {
                                items.RemoveAt(i);
                            }
                        }
                    }
                }

                return items;
            }
        }

        #endregion
    }
}
