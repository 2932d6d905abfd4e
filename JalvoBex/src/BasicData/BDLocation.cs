/*
 * Holds one organization location and maps its key and name onto IBasicData so it can be handled
 * like the other basic data records.
 */
using System;

namespace JalvoBex.BasicData {
    public class BDLocation : IBasicData {

        internal int organizationLocationSys = -1;
        internal string locationName;

        public BDLocation() { }

        public int OrganizationLocationSys {
            get { return organizationLocationSys; }
        }

        public string LocationName {
            get { return locationName; }
        }

        #region IBasicData Members

        void IBasicData.Initialize(System.Data.DataRow row) {
            throw new Exception("The method or operation is not implemented.");
        }

        public int Sys {
            get { return this.OrganizationLocationSys; }
        }

        public string Name {
            get { return this.LocationName; }
        }

        public bool CurrentValue {
            get { return true; }
        }

        #endregion

        public override string ToString() {
            // A null name yields an empty string, so callers get text rather than null.
            return Name ?? string.Empty;
        }

    }

}
