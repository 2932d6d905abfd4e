/*
 * Carries the data-access items changed by a cache refresh; the list starts empty and only derived
 * classes can replace it.
 */
using System;
using System.Collections.Generic;
using JalvoBex.DataAccess;

namespace JalvoBex
{
    public class DBCacheRefreshedEventArgs : EventArgs
    {
        public DBCacheRefreshedEventArgs()
        {
            ChangedItems = new List<IDataAccess>();
        }

        public List<IDataAccess> ChangedItems
        {
            get;
            protected set;
        }
    }

}
