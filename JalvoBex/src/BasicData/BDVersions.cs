using System;
using System.Data;

namespace JalvoBex.BasicData
{
    /// <summary>
    /// One row of the version check: the versions known for one interface (application type).
    /// </summary>
    public class BDVersions : IBasicData
    {
        internal int interfaceSys = -1;

        public int InterfaceSys { get { return interfaceSys; } }

        #region IBasicData Members
        void IBasicData.Initialize(DataRow row)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int Sys { get { return InterfaceSys; } }

        /// <summary>
        /// The application type the row is for, e.g. "Application" for 3.
        /// </summary>
        public string Name { get { return ((EIOBoardApplicationType)InterfaceSys).ToString(); } }

        public bool CurrentValue { get { return true; } }
        #endregion
    }
}
