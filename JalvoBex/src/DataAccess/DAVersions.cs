/*
 * Loads the version records through eb_VersionCheck with All set to 1 and looks one up by
 * interface id. It opts out of the local cache and of compression or XML support, and it reloads
 * only while no DataSet is loaded.
 */
using JalvoBex.BasicData;
using HelperLibrary;


namespace JalvoBex.DataAccess
{
    public class DAVersions : DataAccessBase<BDVersions>
    {
        private static DAVersions _currentObject;
        public static DAVersions CurrentObject
        {
            get
            {
                if (_currentObject == null)
                {
                    _currentObject = new DAVersions();
                }
                return _currentObject;
            }
        }

        private DAVersions()
        {

        }
        public override string GetReloadQuery(DataAccessEventArgs e)
        {
            ArrayList<Item> parameters = new ArrayList<Item>();
            parameters.Add(new Item("All", 1));
            return "Exec dbo.eb_VersionCheck " + daBoard.PrepareParameters(parameters);
        }

        /// <summary>
        /// Opts version data out of the local cache.
        /// </summary>
        protected override bool EnableCache
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Sets e.ShouldReload and also returns it. It is true only while DataSet is null, so a
        /// loaded list is not refreshed by later reload checks.
        /// </summary>
        public override bool ShouldReload(DataAccessEventArgs e)
        {
            e.ShouldReload = DataSet == null;
            return e.ShouldReload;
        }

        public BDVersions ItemByInterfaceSys(EIOBoardApplicationType appType)
        {
            return ItemByInterfaceSys((int)appType);
        }
        /// <summary>
        /// Returns the first entry with that InterfaceSys, or null; the enum overload casts to int
        /// and calls this one.
        /// </summary>
        public BDVersions ItemByInterfaceSys(int interfaceSys)
        {
            foreach (BDVersions item in List)
            {
                if (item.InterfaceSys == interfaceSys)
                {
                    return item;
                }
            }
            return null;
        }

        protected override bool SupportCompressionAndXML
        {
            get
            {
                return false;
            }
        }
    }
}
