/*
 * Holds one note option's key and name; its public Name property serves IBasicData directly, and
 * Sys maps to OptionSys.
 */
using System;

namespace JalvoBex.BasicData {
    public class BDNoteOption : IBasicData {

        /// <summary>
        /// The key is -1 until code in the assembly assigns it.
        /// </summary>
        internal int optionSys = -1;
        internal string name;

        public BDNoteOption() { }

        public int OptionSys {
            get { return optionSys; }
        }

        public string Name {
            get { return name; }
        }

        #region IBasicData Members

        void IBasicData.Initialize(System.Data.DataRow row) {
            throw new Exception("The method or operation is not implemented.");
        }

        public int Sys {
            get { return this.OptionSys; }
        }

        public bool CurrentValue {
            get { return true; }
        }

        #endregion

        public override string ToString() {
            // A null name yields an empty string rather than null.
            return Name ?? string.Empty;
        }
    }

}
