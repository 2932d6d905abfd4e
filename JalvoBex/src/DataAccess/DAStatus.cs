/*
 * Holds the organization's status list loaded through eb_GetAvailableStatuses, checks status ids
 * against it, narrows it by filter, location and status type, and draws the small round icons used
 * for a status color. CurrentObject creates one instance on first access, and the static
 * FilterList methods read that instance's list. GenerateImage keeps two static caches keyed by
 * ARGB value, one for selected and one for unselected icons, so a color already drawn in a state
 * comes back from the cache.
 */
using JalvoBex.BasicData;
using HelperLibrary;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using GlobalLibrary;
using System.Windows.Forms;


namespace JalvoBex.DataAccess
{
    public class DAStatus : DataAccessBase<BDStatus>
    {
        private static DAStatus _currentObject;
        public static DAStatus CurrentObject
        {
            get
            {
                if (_currentObject == null)
                {
                    _currentObject = new DAStatus();
                }
                return _currentObject;
            }
        }

        /// <summary>
        /// Private, so CurrentObject is the only way to obtain an instance.
        /// </summary>
        private DAStatus()
        {

        }

        /// <summary>
        /// The query is rebuilt on every reload from the signed-in user's organization, user and
        /// contact ids, so daBoard.CurrentUser must be set first.
        /// </summary>
        public override string GetReloadQuery(DataAccessEventArgs e)
        {
            ArrayList<Item> parameters = new ArrayList<Item>();
            parameters.Add(new Item("OrganizationSys", daBoard.CurrentUser.OrganizationSys));
            parameters.Add(new Item("UserSys", daBoard.CurrentUser.UserSys));
            parameters.Add(new Item("ContactSys", daBoard.CurrentUser.ContactSys));
            return "Exec dbo.eb_GetAvailableStatuses " + daBoard.PrepareParameters(parameters);
        }

        /// <summary>
        /// Validates the Tag of each entry whose Value text reads statussys in any letter case. A
        /// null or empty list passes without checks, and a null Tag converts to 0 and so throws
        /// Invalid Status.
        /// </summary>
        public void ValidateStatusSys(ArrayList<Item> Parameters)
        {
            if (Parameters == null || Parameters.Count == 0)
            {
                return;
            }
            foreach (Item item in Parameters)
            {
                if (Convert.ToString(item.Value).ToLower().Equals("statussys"))
                {
                    ValidateStatusSys(Convert.ToInt32(item.Tag));
                }
            }
        }
        /// <summary>
        /// Zero or negative ids always throw. A positive id is checked against the list only when
        /// the list has entries, so 7 with an empty list returns quietly while 7 absent from a
        /// loaded list throws the no-longer-exists error.
        /// </summary>
        public void ValidateStatusSys(int statusSys)
        {
            if (statusSys <= 0)
            {
                throw new PException("Invalid Status", new PException(string.Format("Invalid StatusSys= {0}", statusSys)));
            }
            if (list != null && list.Count > 0)
            {
                if (IndexOf(statusSys) < 0)
                {
                    throw new PException("This Status is no longer exist", new PException(string.Format("This Status '{0}' is no longer exist", statusSys)));
                }
            }
        }

        /// <summary>
        /// Returns a flag instead of throwing; a status counts as valid when NameBySys yields a
        /// non-empty name.
        /// </summary>
        public bool ValidateStatusSysEx(int statusSys)
        {
            return NameBySys(statusSys) != string.Empty;
        }

        #region Generate Images


        /// <summary>
        /// Shared by every caller and keyed by Color.ToArgb, so two Color values with equal ARGB
        /// share one icon.
        /// </summary>
        private static MapArrayList<int, Image> checkedStatusImages = new MapArrayList<int, Image>();
        private static MapArrayList<int, Image> uncheckedStatusImages = new MapArrayList<int, Image>();
        /// <summary>
        /// Returns a 16x16 circle icon. The cached instance is handed to every caller asking for
        /// the same color and state, so callers should not dispose it.
        /// </summary>
        public static Image GenerateImage(Color bColor, bool selected = false)
        {
            int colorCode = bColor.ToArgb();
            Image sampleImg = null;
            Graphics graphics = null;

            try
            {

                if (selected)
                {
                    // Pairs with BinaryAdd below; a non-negative index means this color was drawn
                    // before.
                    int index = checkedStatusImages.BinarySearch(colorCode);
                    if (index >= 0)
                    {
                        return checkedStatusImages[index].Value;
                    }
                }
                else
                {
                    int index = uncheckedStatusImages.BinarySearch(colorCode);
                    if (index >= 0)
                    {
                        return uncheckedStatusImages[index].Value;
                    }
                }

                // Creating Image
                sampleImg = new Bitmap(16, 16);
                // Only the Graphics is disposed in finally, because the bitmap lives on as the
                // cached and returned image. If drawing throws, nothing is cached and the
                // exception reaches the caller.
                graphics = Graphics.FromImage(sampleImg);
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

                //Create Brush
                Point pointTop = new Point(0, 0);
                Point pointBottom = new Point(sampleImg.Width, sampleImg.Height);

                //Point ellipse position coordinates & size
                int pad = 6;
                int noPresencePad = 4;
                int eWidth = 16 - 2;
                int eHeight = 16 - 2;


                // *** OUTER CIRCLE *** //

                if (!bColor.IsEmpty)
                {
                    // The gradient runs diagonally from the color at the top-left to white at the
                    // bottom-right. An empty color skips the fill, leaving only the border below.
                    using (Brush brsh = new System.Drawing.Drawing2D.LinearGradientBrush(pointTop, pointBottom, bColor, Color.White))
                    {
                        //Draw Outter Ellipse
                        graphics.FillEllipse(brsh, 0, 0, eWidth, eHeight);
                    }
                }

                //Draw Presence Icon Border
                using (Pen pen = new Pen(Global.OuterCircleColor))
                {
                    graphics.DrawEllipse(pen, 0, 0, eWidth, eHeight);
                }

                // *** Inner Circle *** //

                if (selected)
                {
                    if (!bColor.IsEmpty)
                    {
                        // With pad 6 and noPresencePad 4, the inner ellipse starts at (5,5) and is
                        // 14-6-4 = 4 pixels across, spanning 5 to 9. That centers it at 7, like
                        // the 0 to 14 outer circle. Its fill fades from the inverted color to
                        // white.
                        using (Brush brsh = new System.Drawing.Drawing2D.LinearGradientBrush(pointTop, pointBottom, ExtendedGraphics.InvertColor(bColor), Color.White))
                        {
                            //Draw Inner Ellipse
                            graphics.FillEllipse(brsh, pad - 1, pad - 1, eWidth - pad - noPresencePad, eHeight - pad - noPresencePad);

                        }
                    }
                    // The inner outline is drawn even for an empty color, where the fill above was
                    // skipped.
                    using (Pen pen = new Pen(ExtendedGraphics.InvertColor(bColor)))
                    {
                        //Draw Inner Ellipse
                        graphics.DrawEllipse(pen, pad - 1, pad - 1, eWidth - pad - noPresencePad, eHeight - pad - noPresencePad);
                    }

                }

                if (selected)
                {
                    checkedStatusImages.BinaryAdd(colorCode, sampleImg);
                }
                else
                {
                    uncheckedStatusImages.BinaryAdd(colorCode, sampleImg);
                }
            }
            finally
            {
                if (graphics != null)
                {
                    graphics.Dispose();
                }
            }
            return sampleImg;
        }


        #endregion
        
        /// <summary>
        /// Uses the board settings' selected filter and location and never narrows by status type.
        /// If daBoard is null, both arrive as null and nothing is filtered.
        /// </summary>
        public static List<BDStatus> FilterList()
        {
            return FilterList(CurrentObject.daBoard?.DASettings.SelectedFilter,
                CurrentObject.daBoard?.DASettings.SelectedLocation, null);
        }

        /// <summary>
        /// Works on a copy, so removals never touch CurrentObject.List, and returns an empty list
        /// before the first load. Each pass walks backwards so that RemoveAt does not shift entries
        /// still to be visited.
        /// </summary>
        public static List<BDStatus> FilterList(int? filterSys, int? locationSys, int? statusTypeSys)
        {
            if (CurrentObject.List == null)
            {
                return new List<BDStatus>();
            }
            List<BDStatus> ret = new List<BDStatus>(CurrentObject.List);

            if (filterSys.HasValue && filterSys.Value > 0)
            {
                BDOrganizationFilter filter = DAOrganizationFilter.CurrentObject.ItemBySys(filterSys.Value);
                // A missing filter, or one marked AllStatuses, leaves the list whole.
                if (filter != null && !filter.AllStatuses)
                {
                    List<int> selectedSysList = DAOrganizationFilterDetail.FilterDataSys(filterSys.Value, FilterDataTypes.Statuses, null, DAOrganizationFilterDetail.CurrentObject.List);

                    for (int i = ret.Count - 1; i >= 0; i--)
                    {
                        // BinarySearch expects the ids from FilterDataSys in ascending order;
                        // statuses whose Sys is not among them are dropped.
                        if (selectedSysList.BinarySearch(ret[i].Sys) < 0)
                        {
                            ret.RemoveAt(i);
                        }
                    }
                }
            }


            if (locationSys.HasValue)
            {
                // A location of -2 is replaced with the current user's organization location. With
                // no board or user it stays -2 and, not being positive, filters nothing.
                if (locationSys.Value == -2 && CurrentObject.daBoard != null && CurrentObject.daBoard.CurrentUser != null)
                {
                    locationSys = CurrentObject.daBoard.CurrentUser.OrganizationLocationSys;
                }
                if (locationSys.Value > 0)
                {
                    for (int i = ret.Count - 1; i >= 0; i--)
                    {
                        // Statuses with no location (0 or less) stay for every location. For
                        // locationSys 5, statuses at 0 and 5 stay and one at 3 is removed.
                        if (ret[i].LocationSys > 0 && ret[i].LocationSys != locationSys.Value)
                        {
                            ret.RemoveAt(i);
                        }
                    }
                }
            }
            if (statusTypeSys.HasValue && statusTypeSys.Value > 0)
            {
                for (int i = ret.Count - 1; i >= 0; i--)
                {
                    // Statuses with no type (0 or less) always stay, as with locations.
                    if (ret[i].StatusTypeSys > 0 && ret[i].StatusTypeSys != statusTypeSys.Value)
                    {
                        ret.RemoveAt(i);
                    }
                }
            }
            return ret;
        }
    }
}
