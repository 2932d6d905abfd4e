/*
 * Carries reload state between data-access steps: a flag for whether a reload should run, a flag
 * for whether it must be full, and two DataSets. DAVersions sets ShouldReload in its override, and
 * DAUser reads ReloadAll to drop the incremental ContactLastUpdated parameter.
 */
using System;
using System.Data;

namespace JalvoBex.DataAccess
{
    public class DataAccessEventArgs : EventArgs
    {
        bool shouldReload;
        bool reloadAll;
        DataSet dsUpdateVersion = null;
        DataSet dsCopy = null;

        public bool ReloadAll
        {
            get
            {
                return reloadAll;
            }
            set
            {
                reloadAll = value;
            }
        }

        public DataSet DsCopy
        {
            get
            {
                return dsCopy;
            }
            set
            {
                dsCopy = value;
            }
        }


        public DataSet DsUpdateVersion
        {
            get
            {
                return dsUpdateVersion;
            }
            set
            {
                dsUpdateVersion = value;
            }
        }

        public bool ShouldReload
        {
            get
            {
                return shouldReload;
            }
            set
            {
                shouldReload = value;
            }
        }

        public DataAccessEventArgs()
        {

        }

        /// <summary>
        /// Stores both DataSets; both flags start false.
        /// </summary>
        public DataAccessEventArgs(DataSet dsUpdateVersion, DataSet dsCopy)
        {
            this.dsUpdateVersion = dsUpdateVersion;
            this.dsCopy = dsCopy;
        }


        /// <summary>
        /// Leaves DsCopy null.
        /// </summary>
        public DataAccessEventArgs(DataSet dsUpdateVersion)
            : this(dsUpdateVersion, null)
        {

        }
    }
}
