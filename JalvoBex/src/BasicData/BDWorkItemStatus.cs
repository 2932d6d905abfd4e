/*
 * Holds one work-item status row, with its key, its name and its colour code. These are read-only
 * from outside and are exposed through IBasicData, where Sys is the key and Name is the name.
 */
using System;
using System.Data;

namespace JalvoBex.BasicData
{
    /// <summary>
    /// A work-item status and the colour it is shown in.
    /// </summary>
    public class BDWorkItemStatus : IBasicData
    {
        /// <summary>
        /// -1 until code in the assembly sets it, so Sys reads -1 for an unfilled item.
        /// </summary>
        internal int workItemStatusTypeSys = -1;
        internal string workItemStatusTypeName;
        internal string colorCode;

        public int WorkItemStatusTypeSys { get { return workItemStatusTypeSys; } }

        public string WorkItemStatusTypeName { get { return workItemStatusTypeName; } }

        public string ColorCode { get { return colorCode; } }

        #region IBasicData Members
        void IBasicData.Initialize(DataRow row)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int Sys { get { return WorkItemStatusTypeSys; } }

        public string Name { get { return WorkItemStatusTypeName; } }

        public bool CurrentValue { get { return true; } }
        #endregion

        /// <summary>
        /// A null name shows as empty text.
        /// </summary>
        public override string ToString() { return Name ?? string.Empty; }
    }
}
