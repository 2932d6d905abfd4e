/*
 * Lazily creates one shared local data-access object, server data-access object and sync engine,
 * and reaches them through a single static instance.
 */
using EIOBoard;

namespace JalvoBex
{
    public class DACommon
    {        
        private DAServer daServer;
        private DALocal daLocal;
        private SyncEngine syncEngine;

        private static DACommon currentObject;
        /// <summary>
        /// The instance is built on first read and reused afterwards.
        /// </summary>
        public static DACommon CurrentObject { get { if (currentObject == null) currentObject = new DACommon(); return currentObject; } }
       
        public DALocal DALocal
        {
            get
            {
                if (daLocal == null)
                    daLocal = new DALocal();
                return daLocal;
            }
        }
        public DAServer DAServer
        {
            get
            {
                if (daServer == null)
                    daServer = new DAServer();
                // Init runs on every read, not only on creation, so each access reapplies the
                // current DASettings.WebServiceAddress.
                daServer.Init(DASettings.WebServiceAddress);
                return daServer;
            }
        }
        public SyncEngine SyncEngine
        {
            get
            {
                if (syncEngine == null)
                    syncEngine = new SyncEngine();
                return syncEngine;
            }
        }
    }
}
