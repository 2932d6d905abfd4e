/*
 * Read-only view of an organization message. Its public properties have only getters, so only code
 * with internal access can fill the fields. It serves as IBasicData: the message key is used as
 * Sys, the text as Name, and CurrentValue is always true. Calling IBasicData.Initialize throws, so
 * a data row cannot load it through that interface.
 */
using System;
using System.Data;

namespace JalvoBex.BasicData
{
    /// <summary>
    /// This class encapsulates the information for an Organization Message object.
    /// </summary>
    public class BDOrganizationMessage : IBasicData
    {
        /// <summary>
        /// Numeric fields start at -1. An instance that was never filled therefore reports -1 keys
        /// and counts as global.
        /// </summary>
        internal int organizationSys = -1;
        internal int organizationMessageSys = -1;
        internal int userSys = -1;
        internal string message;
        internal int sortOrder = -1;
        internal bool showForChat;
        internal bool showForNote;
        internal bool showForText;

        public int OrganizationSys
        {
            get { return this.organizationSys; }
        }

        public int OrganizationMessageSys
        {
            get { return this.organizationMessageSys; }
        }

        public int UserSys
        {
            get { return this.userSys; }
        }

        public string Message
        {
            get { return this.message; }
        }

        public int SortOrder
        {
            get { return this.sortOrder; }
        }

        public bool ShowForChat
        {
            get { return this.showForChat; }
        }

        public bool ShowForNote
        {
            get { return this.showForNote; }
        }

        public bool ShowForText
        {
            get { return this.showForText; }
        }

        public bool IsGlobal
        {
            // A user key of zero or less, including the -1 default, marks the message as global
            // rather than tied to one user.
            get { return UserSys <= 0; }
        }

        void IBasicData.Initialize(DataRow row)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int Sys
        {
            get { return this.organizationMessageSys; }
        }

        public bool CurrentValue
        {
            get { return true; }
        }

        public string Name
        {
            get { return message; }
        }

        /// <summary>
        /// Returns a string representation of this instance.
        /// </summary>
        /// <returns>A string representation of this instance.</returns>
        public override string ToString()
        {
            return this.Name ?? string.Empty;
        }
    }
}
