/*
 * Holds a mobile carrier's key, name and e-mail domain and exposes them through IBasicData.
 * Equality accepts either another carrier or a plain int, so a carrier can be matched directly
 * against its key.
 */
using System;

namespace JalvoBex.BasicData {

    public class BDMobileCarrier : IBasicData {

        internal int mobileCarrierSys = -1;
        internal string mobileCarrierName;
        internal string mobileCarrierEMailDomain;

        public BDMobileCarrier() { }

        public int MobileCarrierSys {
            get { return mobileCarrierSys; }
        }

        public string MobileCarrierName {
            get { return mobileCarrierName; }
        }

        public string MobileCarrierEMailDomain {
            get { return mobileCarrierEMailDomain; }
        }

        public override string ToString() {
            // Returns the name unchanged, so a carrier without a name gives null.
            return MobileCarrierName;
        }

        public override bool Equals(object obj) {
            // True when obj is a carrier with the same key or a boxed int equal to the key: a
            // carrier with key 7 equals 7, but not 7L or "7".
            if (((obj is BDMobileCarrier) && (((BDMobileCarrier)obj).MobileCarrierSys == this.MobileCarrierSys))
                ||
            ((obj is int) && (((int)obj) == this.MobileCarrierSys))) return true;
            return false;
        }

        public override int GetHashCode() {
            // The key, as an int hashes to itself, so a carrier and its boxed key hash alike.
            return MobileCarrierSys;
        }

        #region IBasicData Members

        public void Initialize(System.Data.DataRow row) {
            throw new Exception("The method or operation is not implemented.");
        }

        public int Sys {
            get { return this.MobileCarrierSys; }
        }

        public string Name {
            get { return this.MobileCarrierName; }
        }

        public bool CurrentValue {
            get { return true; }
        }

        #endregion
    }

}
