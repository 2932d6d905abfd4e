/*
 * Carries a contact, user and guest log sys together with two image dictionaries keyed by int and
 * an EventArgs. The constructor copies both dictionaries, so adding or removing entries in the
 * caller's dictionaries afterwards leaves these unchanged, though the BDImage objects themselves
 * are shared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HelperLibrary;
using BDImage = JalvoBex.BasicData.BDImages;

namespace JalvoBex.BasicData
{
    public class UploadImageData
    {
        public int ContactSys { get; set; }
        public int UserSys { get; set; }
        public int GuestLogSys { get; set; }
        public Dictionary<int, BDImage> PreviousImageList { get; set; }
        public Dictionary<int, BDImage> PreparedImageList { get; set; }
        public EventArgs EventArgs { get; set; }

        /// <summary>
        /// Each sys defaults to -1 when omitted; a null dictionary makes the Dictionary copy
        /// constructor throw ArgumentNullException.
        /// </summary>
        public UploadImageData(Dictionary<int, BDImage> previousImagelist, Dictionary<int, BDImage> preparedImagelist, 
                                EventArgs eventArgs,
                                int contactsys=-1, int usersys=-1, int guestLogsys=-1 )
        {
            this.ContactSys = contactsys;
            this.UserSys = usersys;
            this.GuestLogSys = guestLogsys;
            this.PreviousImageList = new Dictionary<int, BDImage>(previousImagelist);
            this.PreparedImageList = new Dictionary<int, BDImage>(preparedImagelist);
            this.EventArgs = eventArgs;
        }

        public override string ToString()
        {
            // Counts are read from the copies made at construction.
            return string.Format("ContactSys: {0}, UserSys: {1}, GuestLogSys: {2}, ", this.ContactSys, this.UserSys, this.GuestLogSys) +
                    string.Format("PreviousImageList Count: {0}, PreparedImageList Count: {1}", PreviousImageList.Count, PreparedImageList.Count);
        }
    }
}
