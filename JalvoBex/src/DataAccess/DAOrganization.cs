/*
 * Loads organizations, choosing between all organizations and only the user's own from the current
 * user. Cache loading and saving are limited to intranet users; for everyone else the cache is
 * never read and any existing cache file is removed. Reload(DABoard) is a shortcut that passes no
 * event arguments.
 */
using JalvoBex.BasicData;
using HelperLibrary;

namespace JalvoBex.DataAccess
{
    public class DAOrganization : DataAccessBase<BDOrganization>
    {
        private static DAOrganization currentObject;
        public static DAOrganization CurrentObject
        {
            get
            {
                if (currentObject == null)
                {
                    currentObject = new DAOrganization();
                }
                return currentObject;
            }
        }
        private DAOrganization() { }

        public override string GetReloadQuery(DataAccessEventArgs e)
        {
            // The parameters are collected in order, and PrepareParameters turns them into the
            // argument text.
            HelperLibrary.ArrayList<HelperLibrary.Item> parameters = new HelperLibrary.ArrayList<HelperLibrary.Item>();

            // intranet can see all organizations
            if (daBoard.CurrentUser.Intranet || (!daBoard.CurrentUser.Intranet && daBoard.CurrentUser.OrganizationSys == 1012))
            {
                // A null OrganizationSys is sent instead of an id for intranet users and for
                // organization 1012.
                parameters.Add(new HelperLibrary.Item("OrganizationSys", null));
            }
            else
            {
                parameters.Add(new HelperLibrary.Item("OrganizationSys", daBoard.CurrentUser.OrganizationSys));
            }

            // MiniSelect is always sent as true.
            parameters.Add(new HelperLibrary.Item("MiniSelect", true));

            return "Exec eb_GetOrganizations " + daBoard.PrepareParameters(parameters);
        }

        /// <summary>
        /// Convenience overload that passes null event arguments to the base Reload.
        /// </summary>
        public void Reload(DABoard daBoard)
        {
            Reload(daBoard, null);
        }

        /// <summary>
        /// Only intranet users may read the cache; a null board, a null user or a non-intranet user
        /// returns false without touching it.
        /// </summary>
        public override bool TryLoadCache(DABoard daBoard)
        {
            if (daBoard != null && daBoard.CurrentUser != null && daBoard.CurrentUser.Intranet)
            {
                return base.TryLoadCache(daBoard);
            }
            return false;
        }

        /// <summary>
        /// For intranet users, saving is handled by the base class.
        /// </summary>
        public override bool TrySaveCache(DABoard daBoard)
        {
            if (daBoard != null && daBoard.CurrentUser != null && daBoard.CurrentUser.Intranet)
            {
                return base.TrySaveCache(daBoard);
            }
            else
            {
                // Any other user gets the cache file deleted and false returned, so no
                // organization list is left on disk for them.
                DeleteCacheFile(daBoard);
                return false;
            }
        }
    }
}
