/*
 * Loads an organization's note options and narrows them by an organization filter. It uses a
 * lazily created single instance. GetReloadQuery passes the current user's organization to the
 * procedure. FilterList copies the loaded list and, for a positive filter id whose filter does not
 * allow all note options, keeps only options whose Sys appears in the sorted NoteOptions ids from
 * DAOrganizationFilterDetail.
 */
using JalvoBex.BasicData;
using HelperLibrary;
using System.Collections.Generic;

namespace JalvoBex.DataAccess
{
    public class DANoteOption : DataAccessBase<BDNoteOption>
    {
        /// <summary>
        /// Null until CurrentObject is first read.
        /// </summary>
        private static DANoteOption currentObject;
        public static DANoteOption CurrentObject
        {
            get
            {
                if (currentObject == null)
                {
                    currentObject = new DANoteOption();
                }
                return currentObject;
            }
        }
        /// <summary>
        /// Private so instances come only from CurrentObject.
        /// </summary>
        private DANoteOption() { }

        public override string GetReloadQuery(DataAccessEventArgs e)
        {
            HelperLibrary.ArrayList<HelperLibrary.Item> parameters = new HelperLibrary.ArrayList<HelperLibrary.Item>();
            parameters.Add(new HelperLibrary.Item("OrganizationSys", daBoard.CurrentUser.OrganizationSys));            
            return "Exec eb_GetOrganizationNotesOptions " + daBoard.PrepareParameters(parameters);
        }

        #region Filter List

        public static List<BDNoteOption> FilterList()
        {
            // Falls back to null, meaning unfiltered, when no board is attached.
            return FilterList(CurrentObject.daBoard == null ? null : (int?)CurrentObject.daBoard.DASettings.SelectedFilter);
        }

        public static List<BDNoteOption> FilterList(int? filterSys)
        {
            // An unloaded list gives an empty result instead of null.
            if (CurrentObject.List == null)
            {
                return new List<BDNoteOption>();
            }
            else
            {
                // Copied so removing entries leaves the shared List untouched.
                List<BDNoteOption> items = new List<BDNoteOption>(CurrentObject.List);

                if (filterSys.HasValue && filterSys.Value > 0)
                {
                    List<int> localFilter;
                    BDOrganizationFilter filter = DAOrganizationFilter.CurrentObject.ItemBySys(filterSys.Value);
                    // If the filter is missing or has AllNoteOptions set, every note option is
                    // kept.
                    if (filter != null && !filter.AllNoteOptions)
                    {
                        localFilter = DAOrganizationFilterDetail.FilterDataSys(filterSys.Value, FilterDataTypes.NoteOptions, null, DAOrganizationFilterDetail.CurrentObject.List);
                        // Backward iteration keeps RemoveAt from skipping items. BinarySearch
                        // works because FilterDataSys sorts its ids. For example, with ids [2, 4],
                        // options 2 and 4 survive and option 3 is dropped.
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
