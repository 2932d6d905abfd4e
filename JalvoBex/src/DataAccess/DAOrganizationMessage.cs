/*
 * Loads the organization's messages for the current user and offers two ways to select from them.
 * The reload requests both organization-wide and user-level messages. GetGlobalMessages picks rows
 * by UserSys. FilterList narrows a copy by any combination of four optional flags. Both are
 * instance methods but read the shared CurrentObject.List, so they act on the loaded singleton
 * data.
 */
using JalvoBex.BasicData;
using HelperLibrary;
using System.Collections.Generic;

namespace JalvoBex.DataAccess
{
    public class DAOrganizationMessage : DataAccessBase<BDOrganizationMessage>
    {
        /// <summary>
        /// Created lazily by CurrentObject and shared afterwards.
        /// </summary>
        private static DAOrganizationMessage currentObject;
        public static DAOrganizationMessage CurrentObject
        {
            get
            {
                if (currentObject == null)
                {
                    currentObject = new DAOrganizationMessage();
                }
                return currentObject;
            }
        }
        /// <summary>
        /// Private so CurrentObject is the only source of instances.
        /// </summary>
        private DAOrganizationMessage() { }

        public override string GetReloadQuery(DataAccessEventArgs e)
        {
            HelperLibrary.ArrayList<HelperLibrary.Item> parameters = new HelperLibrary.ArrayList<HelperLibrary.Item>();
            // Both the organization and the user ids are sent.
            parameters.Add(new HelperLibrary.Item("OrganizationSys", daBoard.CurrentUser.OrganizationSys));   
            parameters.Add(new HelperLibrary.Item("UserSys", daBoard.CurrentUser.UserSys));
            // BothLevelMessages is always true in this request.
            parameters.Add(new HelperLibrary.Item("BothLevelMessages", true));
            return "EXEC dbo.eb_GetOrganizationMessages " + daBoard.PrepareParameters(parameters);
        }

        public List<BDOrganizationMessage> GetGlobalMessages()
        {
            List<BDOrganizationMessage> items = new List<BDOrganizationMessage>();

            // Rows with a UserSys of zero or less are treated as not tied to a user.
            foreach (BDOrganizationMessage item in CurrentObject.List)
            {
                if (item.UserSys <= 0)
                {
                    items.Add(item);
                }
            }
            return items;
        }

        public List<BDOrganizationMessage> FilterList(bool? isGlobal, bool? showForNote, bool? showForText, bool? showForChat)
        {
            // Copies the shared list so that removals stay local.
            List<BDOrganizationMessage> items = new List<BDOrganizationMessage>(CurrentObject.List);

            // Each flag that has a value removes rows whose property differs, and a null flag
            // skips its pass. Because the passes run one after another, the conditions combine as
            // AND. For example, isGlobal true with showForChat false keeps only global messages
            // not shown for chat.
            if (isGlobal.HasValue)
            {
                for (int i = items.Count - 1; i >= 0; i--)
                {
                    if (items[i].IsGlobal != isGlobal.Value)
                    {
                        items.RemoveAt(i);
                    }
                }
            }

            if (showForNote.HasValue)
            {
                // Backward loops keep RemoveAt from skipping the next element; the same holds for
                // each pass below.
                for (int i = items.Count - 1; i >= 0; i--)
                {
                    if (items[i].ShowForNote != showForNote.Value)
                    {
                        items.RemoveAt(i);
                    }
                }
            }

            if (showForText.HasValue)
            {
                for (int i = items.Count - 1; i >= 0; i--)
                {
                    if (items[i].ShowForText != showForText.Value)
                    {
                        items.RemoveAt(i);
                    }
                }
            }

            if (showForChat.HasValue)
            {
                for (int i = items.Count - 1; i >= 0; i--)
                {
                    if (items[i].ShowForChat != showForChat.Value)
                    {
                        items.RemoveAt(i);
                    }
                }
            }

            // With all four flags null, the result is a full copy.
            return items;
        }
    }
}
