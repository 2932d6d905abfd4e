/*
 * Holds an organization record: key, intranet value, name, description, organization and license
 * keys, and primary and healthcare flags. Sys and CurrentValue of IBasicData are implemented
 * explicitly, so the key is public only as OrganizationSys and Sys is reached only through the
 * interface, while the public Name satisfies the interface directly.
 */
using System;
using System.Data;

namespace JalvoBex.BasicData {
    public class BDOrganization : IBasicData {

        internal int organizationSys = -1;
        internal int intranet;
        internal string name;
        internal string description;
        internal string organizationKey;
        internal string licenseKey;
        internal bool primaryOrganization;
        internal bool healthcare;
        /// <summary>
        /// Unlike the other records, the current flag is a field defaulting to true, so code in the
        /// assembly can mark an organization as not current.
        /// </summary>
        internal bool currentValue = true;

        public BDOrganization() {
        }

        public int OrganizationSys {
            get { return organizationSys; }
        }

        public bool CurrentValue {
            get { return this.currentValue; }
        }

        public int Intranet {
            get { return intranet; }
        }

        public string Name {
            get { return name; }
        }

        public string Description {
            get { return description; }
        }

        public string OrganizationKey {
            get { return organizationKey; }
        }

        public string LicenseKey {
            get { return licenseKey; }
        }

        public bool PrimaryOrganization {
            get { return primaryOrganization; }
        }

        public bool Healthcare {
            get { return healthcare; }
        }

        #region IBasicData Members

        void IBasicData.Initialize(DataRow row) {
            throw new Exception("The method or operation is not implemented.");
        }

        int IBasicData.Sys {
            get { return this.OrganizationSys; }
        }

        bool IBasicData.CurrentValue {
            // Forwards to the public property so both views read the same field.
            get { return this.CurrentValue; }
        }

        #endregion IBasicData Members

        public override string ToString() {
            return Name ?? string.Empty;
        }
    }

}
