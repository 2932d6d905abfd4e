/*
 * Loads an organization's groups through a stored procedure and narrows the loaded list by an
 * organization filter. One lazily created instance is shared. GetReloadQuery supplies the command
 * text using the current user's organization. The static FilterList overloads only read
 * CurrentObject.List, so they return nothing useful until that list has been loaded. Filtering
 * looks up the filter definition, then keeps only groups whose Sys appears in the sorted id list
 * that DAOrganizationFilterDetail builds for the Groups data type.
 */
using JalvoBex.BasicData;
using HelperLibrary;
using System.Collections.Generic;

namespace JalvoBex.DataAccess
{
    public class DAGroup : DataAccessBase<BDGroup>
    {
        /// <summary>
        /// Backing field for CurrentObject; it stays null until the first access creates the shared
        /// instance.
        /// </summary>
        private static DAGroup currentObject;
        public static DAGroup CurrentObject
        {
            get
            {
                if (currentObject == null)
                {
                    currentObject = new DAGroup();
                }
                return currentObject;
            }
        }
        /// <summary>
        /// Private, so CurrentObject is the only way to get an instance.
        /// </summary>
        private DAGroup() { }

        public override string GetReloadQuery(DataAccessEventArgs e)
        {
            HelperLibrary.ArrayList<HelperLibrary.Item> parameters = new HelperLibrary.ArrayList<HelperLibrary.Item>();
            parameters.Add(new HelperLibrary.Item("OrganizationSys", daBoard.CurrentUser.OrganizationSys));
            // The parameter text from PrepareParameters is appended directly after the procedure
            // name to form one EXEC statement.
            return "Exec dbo.eb_GetOrganizationGroups " + daBoard.PrepareParameters(parameters);
        }

        #region Filter List

        public static List<BDGroup> FilterList()
        {
            // With no board attached, null is passed, which the overload below treats as no
            // filter.
            return FilterList(CurrentObject.daBoard == null ? null : (int?)CurrentObject.daBoard.DASettings.SelectedFilter);
        }

        public static List<BDGroup> FilterList(int? filterSys)
        {
            if (CurrentObject.List == null)
            {
                return new List<BDGroup>();
            }
            else
            {
                // Works on a copy so that the removals below never alter the shared List.
                List<BDGroup> items = new List<BDGroup>(CurrentObject.List);

                // A null, zero or negative filter id returns the full copy unchanged.
                if (filterSys.HasValue && filterSys.Value > 0)
                {
                    List<int> localFilter;
                    BDOrganizationFilter filter = DAOrganizationFilter.CurrentObject.ItemBySys(filterSys.Value);
                    // An unknown filter id, or a filter marked AllGroups, keeps every group.
                    if (filter != null && !filter.AllGroups)
                    {
                        localFilter = DAOrganizationFilterDetail.FilterDataSys(filterSys.Value, FilterDataTypes.Groups, null, DAOrganizationFilterDetail.CurrentObject.List);
                        // Walks backwards so RemoveAt does not shift items that have not been
                        // checked yet. BinarySearch needs localFilter sorted, which FilterDataSys
                        // does. For example, with localFilter [3, 7, 9], a group with Sys 5 gets a
                        // negative result and is removed.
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
