/*
 * Holds the current user's contact entries loaded through eb_GetUserContacts and lets the static
 * AddUser and RemoveUser edit the singleton's list directly. These edits change only the in-memory
 * list; nothing here sends them to the database.
 */
using JalvoBex.BasicData;
using HelperLibrary;
using System;


namespace JalvoBex.DataAccess
{
    public class DAUserContact : DataAccessBase<BDUserContact>
    {
        private static DAUserContact _currentObject;
        public static DAUserContact CurrentObject
        {
            get
            {
                if (_currentObject == null)
                {
                    _currentObject = new DAUserContact();
                }
                return _currentObject;
            }
        }

        private DAUserContact()
        {

        }
        public override string GetReloadQuery(DataAccessEventArgs e)
        {
            return "Exec eb_GetUserContacts " + daBoard.PrepareParameters(DABoard.GetParameters("UserSys", daBoard.CurrentUser.UserSys, "OrganizationSys", daBoard.CurrentUser.OrganizationSys));
        }
        
        /// <summary>
        /// Adds an entry carrying only the contact id unless IndexOf already finds that id, so
        /// repeated calls add it once.
        /// </summary>
        public static void AddUser(int contactSys)
        {
            if (CurrentObject.IndexOf(contactSys) == -1)
            {
                BDUserContact userContact = new BDUserContact();
                userContact.contactSys = contactSys;
                CurrentObject.list.Add(userContact);
            }
        }
        /// <summary>
        /// Removes the entry IndexOf finds; an id that is absent is ignored.
        /// </summary>
        public static void RemoveUser(int contactSys)
        {
            if (CurrentObject.IndexOf(contactSys) != -1)
            {
                CurrentObject.list.RemoveAt(CurrentObject.IndexOf(contactSys));
            }
        }
    }
}
