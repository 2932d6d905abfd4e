/*
 * Fills a zone record from a DataRow by column name and exposes it through IBasicData, with
 * Enabled serving as CurrentValue.
 */
#region Using Directives

using System;
using System.Data;

#endregion

namespace JalvoBex.BasicData
{
    [Serializable()]
    public class BDZone : IBasicData
    {
        #region Public Methods

        /// <summary>
        /// Field&lt;T&gt; throws if a column is missing, and for the int and bool columns also if
        /// the cell is DBNull. The row must therefore carry all five columns with values.
        /// </summary>
        public void Initialize(DataRow row)
        {
            this.Sys = row.Field<int>("ZoneSys");
            // The string column tolerates DBNull and yields a null Name.
            this.Name = row.Field<string>("ZoneName");
            this.ContactSys = row.Field<int>("ContactSys");
            this.ZoneTypeSys = row.Field<int>("ZoneTypeSys");
            this.Enabled = row.Field<bool>("Enabled");
        }

        #endregion // Public Methods

        #region IBasicData Properties

        public int Sys { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Explicit implementation, so Enabled appears as CurrentValue only through an IBasicData
        /// reference.
        /// </summary>
        bool IBasicData.CurrentValue
        { get { return this.Enabled; } }

        #endregion // IBasicData Properties

        #region Public Properties

        public int ContactSys { get; set; }

        public int ZoneTypeSys { get; set; }

        public Boolean Enabled { get; set; }
        #endregion // Public Properties
    }
}
