/*
 * Supplies custom column option records for the current user's organization and narrows them by
 * column and by an organization filter. One shared instance, reached through CurrentObject, holds
 * the loaded List, and GetReloadQuery builds the stored-procedure call that fills it.
 * FindByCustomColumnSys and the FilterList overloads read that list. The overloads without a
 * filter argument take the selected filter from the board settings. Filtering works on a copy, so
 * the shared list stays unchanged.
 */
using System;
using System.Collections.Generic;
using JalvoBex.BasicData;
using HelperLibrary;

namespace JalvoBex.DataAccess
{
    public class DACustomColumnOptions : DataAccessBase<BDCustomColumnOptions>
    {
        /// <summary>
        /// Created on the first read of CurrentObject and reused after that; the static helpers
        /// read its List and board.
        /// </summary>
        private static DACustomColumnOptions currentObject;
        public static DACustomColumnOptions CurrentObject
        {
            get
            {
                if (currentObject == null)
                {
                    currentObject = new DACustomColumnOptions();
                }
                return currentObject;
            }
        }

        /// <summary>
        /// Passes the current user's OrganizationSys and CurrentValue set to true, formatted by
        /// daBoard.PrepareParameters, to dbo.eb_SearchCustomColumnOptions.
        /// </summary>
        public override string GetReloadQuery(DataAccessEventArgs e)
        {
            ArrayList<Item> items = new ArrayList<Item>();
            items.Add(new Item("OrganizationSys", daBoard.CurrentUser.OrganizationSys));
            items.Add(new Item("CurrentValue", true));
            return "EXEC dbo.eb_SearchCustomColumnOptions " + daBoard.PrepareParameters(items);
        }

        /// <summary>
        /// Find BDCustomColumnOptions by CustomColumnSys
        /// </summary>
        public List<BDCustomColumnOptions> FindByCustomColumnSys(int customColumnSys)
        {
            List<BDCustomColumnOptions> bdCustomColumnOptionsList = new List<BDCustomColumnOptions>();
            // Scans the shared instance's list rather than this one's, and returns an empty list
            // when nothing matches.
            foreach (BDCustomColumnOptions bdCustomColumnOptions in CurrentObject.List)
            {
                if (bdCustomColumnOptions.CustomColumnSys == customColumnSys)
                {
                    bdCustomColumnOptionsList.Add(bdCustomColumnOptions);
                }
            }
            return bdCustomColumnOptionsList;
        }

        public static List<BDCustomColumnOptions> FilterList()
        {
            // When daBoard is null the filter is null, so only a copy of the list comes back.
            return DACustomColumnOptions.FilterList(CurrentObject.daBoard?.DASettings.SelectedFilter, null, CurrentObject.List);
        }

        public static List<BDCustomColumnOptions> FilterList(List<BDCustomColumnOptions> list)
        {
            return DACustomColumnOptions.FilterList(CurrentObject.daBoard?.DASettings.SelectedFilter, null, list);
        }

        public static List<BDCustomColumnOptions> FilterList(int? filterSys, int? customColumnSys, List<BDCustomColumnOptions> list)
        {
            if (list == null)
            {
                return new List<BDCustomColumnOptions>();
            }

            // The copy keeps removals from touching the caller's list.
            List<BDCustomColumnOptions> result = new List<BDCustomColumnOptions>(list);

            if (customColumnSys != null)
            {
                // Walks backwards so RemoveAt does not shift items that are still to be checked.
                for (int index = result.Count - 1; index >= 0; index--)
                {
                    if (result[index].CustomColumnSys != customColumnSys.Value)
                    {
                        result.RemoveAt(index);
                    }
                }
            }

            // Filter:
            if (filterSys != null && filterSys.Value > 0)
            {
                // A filterSys of zero or less counts as no filter. If the filter or its column
                // list is not found, the column-filtered copy is returned as it is.
                BDOrganizationFilter selectedFilter = DAOrganizationFilter.CurrentObject.ItemBySys(filterSys.Value);
                List<BDOrganizationFilterCustomColumn> orgFilterCustomColumnList = DAOrganizationFilterCustomColumn.FilterList(filterSys.Value, customColumnSys);
                if (selectedFilter != null && orgFilterCustomColumnList != null)
                {
                    List<int> filterDataSysList = DAOrganizationFilterDetail.FilterDataSys(filterSys.Value, FilterDataTypes.CustomFieldOptions, customColumnSys, DAOrganizationFilterDetail.CurrentObject.List);

                    // Custom Column Options
                    for (int index = result.Count - 1; index >= 0; index--)
                    {
                        // Options of columns the filter does not list are kept, and for a listed
                        // column AllCustomColumnOptions decides. For example, column 5 with that
                        // flag false keeps option 12 only if 12 is in filterDataSysList.
                        bool isAll = true;
                        foreach (BDOrganizationFilterCustomColumn orgFilterCustomColumn in orgFilterCustomColumnList)
                        {
                            if (orgFilterCustomColumn.CustomColumnSys == result[index].CustomColumnSys)
                            {
                                isAll = orgFilterCustomColumn.AllCustomColumnOptions;
                                break;
                            }
                        }

                        // BinarySearch gives a correct answer only when filterDataSysList is
                        // sorted ascending.
                        if (!isAll && filterDataSysList.BinarySearch(result[index].CustomColumnOptionSys) < 0)
                        {
                            result.RemoveAt(index);
                        }
                    }
                }
            }
            return result;
        }
    }
}
