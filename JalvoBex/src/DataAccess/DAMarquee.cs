/*
 * Loads marquee settings for the current user's organization. It is a lazily created shared
 * instance whose only custom behavior is the reload command text.
 */
using JalvoBex.BasicData;
using HelperLibrary;

namespace JalvoBex.DataAccess
{
    public class DAMarquee : DataAccessBase<BDMarquee>
    {
        /// <summary>
        /// Created on the first access to CurrentObject and reused afterwards.
        /// </summary>
        private static DAMarquee currentObject;
        public static DAMarquee CurrentObject
        {
            get
            {
                if (currentObject == null)
                {
                    currentObject = new DAMarquee();
                }
                return currentObject;
            }
        }
        private DAMarquee() { }

        public override string GetReloadQuery(DataAccessEventArgs e)
        {
            HelperLibrary.ArrayList<HelperLibrary.Item> parameters = new HelperLibrary.ArrayList<HelperLibrary.Item>();
            parameters.Add(new HelperLibrary.Item("OrganizationSys", daBoard.CurrentUser.OrganizationSys));
            // The procedure name is used without the dbo schema prefix.
            return "Exec eb_GetMarqueeSettings " + daBoard.PrepareParameters(parameters);
        }
    }
}
