/*
 * Holds one locale record and exposes it both through its own read-only properties and through the
 * IBasicData shape of key, name and current flag. Identity rests only on the integer key: Equals
 * and GetHashCode both use LocaleSys, so locales with equal keys match in hashed collections
 * whatever their other fields hold.
 */
using System;
using System.Data;

namespace JalvoBex.BasicData {
    public class BDLocale : IBasicData {

        /// <summary>
        /// Stays -1 unless the int constructor or code in the assembly sets it, so two locales
        /// built without a key compare equal.
        /// </summary>
        internal int localeSys = -1;
        internal string englishName;
        internal string nativeName;
        internal string languageCode;
        internal string region;
        internal bool rightToLeft;

        public BDLocale() { }

        public BDLocale(int localeSys) {
            this.localeSys = localeSys;
        }

        public int LocaleSys {
            get { return localeSys; }
        }

        public string EnglishName {
            get { return englishName; }
        }

        public string NativeName {
            get { return nativeName; }
        }

        public string LanguageCode {
            get { return languageCode; }
        }

        public string Region {
            get { return region; }
        }

        public bool RightToLeft {
            get { return rightToLeft; }
        }

        public string localeIdentifier() {
            // Plain concatenation with no separator: language "en" and region "US" give "enUS".
            return LanguageCode + Region;
        }

        public override string ToString() {
            // With native "Deutsch", English "German" and region "DE" this gives "Deutsch
            // (German-DE)", and any null part becomes empty text.
            return NativeName + " (" + EnglishName + "-" + Region + ")";
        }

        public override bool Equals(object obj) {
            if (obj is BDLocale) return ((BDLocale)obj).LocaleSys == this.LocaleSys;
            // Any other object, null included, falls back to reference equality and so never
            // matches.
            return base.Equals(obj);
        }

        public override int GetHashCode() {
            return localeSys;
        }

        #region IBasicData Members

        void IBasicData.Initialize(DataRow row) {
            throw new Exception("The method or operation is not implemented.");
        }

        public int Sys {
            get { return this.LocaleSys; }
        }

        public string Name {
            get { return this.EnglishName; }
        }

        public bool CurrentValue {
            get { return true; }
        }

        #endregion IBasicData Members

    }

}
