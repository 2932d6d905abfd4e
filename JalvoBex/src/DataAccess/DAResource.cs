/*
 * Loads the organization's resource list. That list holds two kinds of rows, which are split on
 * ResourceSys: rows above zero are resources, and rows at zero or below are resource types. Each
 * kind is narrowed by the selected organization filter. FilterResourceList matches ResourceSys
 * against the filter's Resources ids, and FilterResourceTypeList matches ResourceTypeSys against
 * its ResourceTypes ids. FilterList joins the two results. As with the other classes, these static
 * methods read CurrentObject.List and need it loaded first.
 */
using JalvoBex.BasicData;
using HelperLibrary;
using System.Collections.Generic;

namespace JalvoBex.DataAccess
{
    public class DAResource : DataAccessBase<BDResource>
    {
        /// <summary>
        /// Set on the first read of CurrentObject.
        /// </summary>
        private static DAResource currentObject;
        public static DAResource CurrentObject
        {
            get
            {
                if (currentObject == null)
                {
                    currentObject = new DAResource();
                }
                return currentObject;
            }
        }
        /// <summary>
        /// Private constructor; use CurrentObject.
        /// </summary>
        private DAResource() { }

        public override string GetReloadQuery(DataAccessEventArgs e)
        {
            HelperLibrary.ArrayList<HelperLibrary.Item> parameters = new HelperLibrary.ArrayList<HelperLibrary.Item>();
            parameters.Add(new HelperLibrary.Item("OrganizationSys", daBoard.CurrentUser.OrganizationSys));         
            // Passes the current user's organization to the procedure.
            return "Exec eb_GetResourceList " + daBoard.PrepareParameters(parameters);
        }

        #region Filter List

        /// <summary>
        /// Resources come first in the combined list, then resource types.
        /// </summary>
        public static List<BDResource> FilterList()
        {
            List<BDResource> items = new List<BDResource>();
            items.AddRange(FilterResourceList());
            items.AddRange(FilterResourceTypeList());
            return items;
        }

        public static List<BDResource> FilterResourceList()
        {
            // With no board attached, null is passed and no filter is applied.
            return FilterResourceList(CurrentObject.daBoard == null ? null : (int?)CurrentObject.daBoard.DASettings.SelectedFilter);
        }

        public static List<BDResource> FilterResourceList(int? filterSys)
        {
            // An unloaded list gives an empty result instead of null.
            if (CurrentObject.List == null)
            {
                return new List<BDResource>();
            }
            else
            {
                List<BDResource> items = new List<BDResource>(CurrentObject.List);

                // Drops type rows, leaving only rows with a positive ResourceSys. The loop runs
                // backward so RemoveAt does not skip entries.
                for (int i = items.Count - 1; i >= 0; i--)
                {                    
                    if (items[i].ResourceSys <= 0)
                    {
                        items.RemoveAt(i);
                    }
                }

                // Only a positive filter id filters further.
                if (filterSys.HasValue && filterSys.Value > 0)
                {
                    List<int> localFilter;

                    BDOrganizationFilter filter = DAOrganizationFilter.CurrentObject.ItemBySys(filterSys.Value);
                    // A missing filter or AllResources keeps every resource.
                    if (filter != null && !filter.AllResources)
                    {
                        localFilter = DAOrganizationFilterDetail.FilterDataSys(filterSys.Value, FilterDataTypes.Resources, null, DAOrganizationFilterDetail.CurrentObject.List);
                        // BinarySearch depends on FilterDataSys returning sorted ids. For example,
                        // with ids [10, 12], resource 11 is removed.
                        for (int i = items.Count - 1; i >= 0; i--)
                        {
                            if (localFilter.BinarySearch(items[i].ResourceSys) < 0)
                            {
                                items.RemoveAt(i);
                            }
                        }
                    }
                }

                return items;

            }
        }



        public static List<BDResource> FilterResourceTypeList()
        {
            // Same null-board fallback as FilterResourceList.
            return FilterResourceTypeList(CurrentObject.daBoard == null ? null : (int?)CurrentObject.daBoard.DASettings.SelectedFilter);
        }

        public static List<BDResource> FilterResourceTypeList(int? filterSys)
        {
            if (CurrentObject.List == null)
            {
                return new List<BDResource>();
            }
            else
            { 
                // Copied so the shared List is not changed.
                List<BDResource> items = new List<BDResource>(CurrentObject.List);

                // The opposite split from FilterResourceList: any row with a positive ResourceSys
                // is removed, keeping type rows.
                for (int i = items.Count - 1; i >= 0; i--)
                {
                    if (items[i].ResourceSys > 0)
                    {
                        items.RemoveAt(i);
                    }
                }

                if (filterSys.HasValue && filterSys.Value > 0)
                {
                    List<int> localFilter;
                    BDOrganizationFilter filter = DAOrganizationFilter.CurrentObject.ItemBySys(filterSys.Value);
                    // A missing filter or AllResourceTypes keeps every type row.
                    if (filter != null && !filter.AllResourceTypes)
                    {
                        localFilter = DAOrganizationFilterDetail.FilterDataSys(filterSys.Value, FilterDataTypes.ResourceTypes, null, DAOrganizationFilterDetail.CurrentObject.List);
                        for (int i = items.Count - 1; i >= 0; i--)
                        {
                            // Type rows are matched by ResourceTypeSys, not ResourceSys. For
                            // example, with ids [1, 4], a row with ResourceTypeSys 2 is dropped.
                            if (localFilter.BinarySearch(items[i].ResourceTypeSys) < 0)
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
