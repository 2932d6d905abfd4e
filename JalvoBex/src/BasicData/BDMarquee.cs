/*
 * Holds marquee display settings: text, font size, colour code, a scrolling flag and rate, and a
 * full-screen-only flag. The colour is kept as a string and turned into a Color each time the
 * property is read.
 */
using System;
using System.Data;
using System.Drawing;

namespace JalvoBex.BasicData {
    public class BDMarquee : IBasicData {

        internal string marqueeText = string.Empty;
        internal int marqueeFontSize;
        internal string marqueeFontColorCode;
        internal bool marqueeScrolling;
        internal int marqueeScrollRate;
        internal bool marqueeFullScreenOnly;

        public BDMarquee() { }

        public string MarqueeText {
            get { return marqueeText; }
        }

        /// <summary>
        /// The int field widens to decimal without loss.
        /// </summary>
        public decimal MarqueeFontSize {
            get { return marqueeFontSize; }
        }

        public Color MarqueeFontColor {
            get {
                try {
                    // A bare hex code such as "FF0000" becomes "#FF0000" and parses here; any
                    // exception is swallowed so that the stored text can be tried as it stands.
                    return ColorTranslator.FromHtml("#" + marqueeFontColorCode);
                } catch {
                }
                // This second attempt is not guarded, so a code that fails both ways throws to the
                // caller.
                return ColorTranslator.FromHtml(marqueeFontColorCode);
            }
        }

        public bool MarqueeScrolling {
            get { return marqueeScrolling; }
        }

        public int MarqueeScrollRate {
            get { return marqueeScrollRate; }
        }

        public bool MarqueeFullScreenOnly {
            get { return marqueeFullScreenOnly; }
        }

        #region IBasicData Members

        void IBasicData.Initialize(DataRow row) {
            throw new Exception("The method or operation is not implemented.");
        }

        public int Sys {
            get { throw new Exception("Sys is not implemented in Marquee."); }
        }

        public string Name {
            get { throw new Exception("Name is not implemented in Marquee."); }
        }

        public bool CurrentValue {
            get { return true; }
        }

        #endregion
    }

}
