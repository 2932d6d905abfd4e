/*
 * Loads work item statuses and their colors for the current user's organization through
 * GetWorkItemStatusesColors. CurrentObject creates one instance on first access and reuses it.
 */
using JalvoBex.BasicData;
using HelperLibrary;


namespace JalvoBex.DataAccess
{
    public class DAWorkItemStatus : DataAccessBase<BDWorkItemStatus>
    {
        private static DAWorkItemStatus _currentObject;
        public static DAWorkItemStatus CurrentObject
        {
            get
            {
                if (_currentObject == null)
                {
                    _currentObject = new DAWorkItemStatus();
                }
                return _currentObject;
            }
        }



        /// <summary>
        /// daBoard.CurrentUser must be set, since its OrganizationSys is the query's only
        /// parameter.
        /// </summary>
        public override string GetReloadQuery(DataAccessEventArgs e)
        {
            ArrayList<Item> parameters = new ArrayList<Item>();
            parameters.Add(new Item("OrganizationSys", daBoard.CurrentUser.OrganizationSys));
            return "EXEC [GetWorkItemStatusesColors] " + daBoard.PrepareParameters(parameters);
        }


    }
}
