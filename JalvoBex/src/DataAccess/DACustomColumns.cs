/*
 * Loads and caches the organization's custom column definitions and provides static helpers that
 * narrow, classify and display them. Column lists flow through FilterList, which trims the cached
 * list by an organization filter and by user-type legend bits. DivideColumns then splits the
 * result into status and contact columns by walking each column's category up its parent chain.
 * Raw stored values pass through ParseColumnValue into typed objects and then through the
 * GetColumnValueFormatted overloads, which apply the column's data type format, including a custom
 * TimeSpan renderer and phone formatting via the PhoneNumbers library. The static helpers share
 * the lazily created CurrentObject and its board, settings and List.
 */
using System;
using System.Collections.Generic;
using GlobalLibrary;
using System.Data.SqlClient;
using HelperLibrary;
using JalvoBex.BasicData;

namespace JalvoBex.DataAccess
{
    /// <summary>
    /// Data access for custom column records; instance state is the loaded List and the board,
    /// while most members are static and reach that state only through CurrentObject.
    /// </summary>
    public class DACustomColumns : DataAccessBase<BDCustomColumns>
    {
        static DACustomColumns currentObject;
        /// <summary>
        /// Created on first access and reused afterwards, so every static helper below sees the
        /// same loaded List and daBoard.
        /// </summary>
        public static DACustomColumns CurrentObject
        {
            get
            {
                if (currentObject == null)
                {
                    currentObject = new DACustomColumns();
                }
                return currentObject;
            }
        }

        /// <summary>
        /// Builds the stored procedure call that reloads the column list for the current user's
        /// organization, sending the legend mode as its integer value.
        /// </summary>
        public override string GetReloadQuery(DataAccessEventArgs e)
        {
            ArrayList<Item> parameters = new ArrayList<Item>();
            // OneClickActive and PastClickActive are always requested; Healthcare is added on top
            // only for users flagged as healthcare.
            UserTypeBitLegendModes legendMode = UserTypeBitLegendModes.OneClickActive | UserTypeBitLegendModes.PastClickActive; 
            if (daBoard != null && daBoard.CurrentUser != null)
            {
                if (daBoard.CurrentUser.Healthcare == true)
                    legendMode = legendMode | UserTypeBitLegendModes.Healthcare;
            }

            parameters.Add(new Item("OrganizationSys", daBoard.CurrentUser.OrganizationSys));
            parameters.Add(new Item("CurrentValue", true));
            parameters.Add(new Item("UserTypeBitLegend", (int)legendMode));
            return "EXEC dbo.eb_SearchCustomColumns " + daBoard.PrepareParameters(parameters);
        }
        /// <summary>
        /// Sorts each custom column into status or contact by its category ancestry. Starting at
        /// the column's own category, it climbs ParentColumnCategorySys until it meets a category
        /// whose System is not None. Status sends the column to statusColList, and any other
        /// non-None system sends it to contactColList. Columns whose chain reaches an id missing
        /// from colCatList before a decision are put in neither list. Null inputs give empty output
        /// lists.
        /// </summary>
        public static void DivideColumns(List<BDColumnCategories> colCatList, List<BDCustomColumns> cusColList, out List<BDCustomColumns> statusColList, out List<BDCustomColumns> contactColList)
        {
            // Categories are keyed by ColumnCategorySys through BinaryAdd so the parent walk can
            // find each one with BinarySearch; a negative index means the id is not present and
            // ends the walk.
            MapArrayList<int, BDColumnCategories> hshColCat = new MapArrayList<int, BDColumnCategories>();
            statusColList = new List<BDCustomColumns>();
            contactColList = new List<BDCustomColumns>();

            int index;
            if (colCatList != null)
            {
                foreach (BDColumnCategories colCat in colCatList)
                {
                    hshColCat.BinaryAdd(colCat.ColumnCategorySys, colCat);
                }
            }
            if (cusColList != null)
            {
                foreach (BDCustomColumns customCol in cusColList)
                {
                    // Null means undecided; it stays null if the walk runs off the known
                    // categories.
                    bool? isStatus = null;
                    index = hshColCat.BinarySearch(customCol.ColumnCategorySys);
                    while (index >= 0)
                    {
                        if (hshColCat[index].Value.System == ColumnCategorySystems.Status)
                        {
                            isStatus = true;
                        }
                        else if (hshColCat[index].Value.System != ColumnCategorySystems.None)
                        {
                            isStatus = false;
                        }
                        else
                        {
                            // A None category is neutral, so the decision passes to its parent;
                            // e.g. a column in category 7 (None) whose parent 3 is Status ends up
                            // in statusColList.
                            index = hshColCat.BinarySearch(hshColCat[index].Value.ParentColumnCategorySys);
                        }
                        if (isStatus != null) break;
                    }
                    // Only decided columns are kept, so a column with an unknown category silently
                    // disappears from both lists.
                    if (isStatus != null)
                    {
                        if ((bool)isStatus)
                        {
                            statusColList.Add(customCol);
                        }
                        else
                        {
                            contactColList.Add(customCol);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns the columns that have a category of the given System anywhere on their parent
        /// chain, their own category included. Unlike DivideColumns, it climbs past categories of
        /// other systems instead of stopping at the first non-None one. Passing None matches every
        /// column whose own category exists, since the first comparison already succeeds.
        /// </summary>
        public static List<BDCustomColumns> GetColumnsRecursiveBeneathCategory(List<BDColumnCategories> colCatList, List<BDCustomColumns> cusColList, ColumnCategorySystems columnCategorySystem)
        {
            List<BDCustomColumns> resultList = new List<BDCustomColumns>();
            MapArrayList<int, BDColumnCategories> hshColCat = new MapArrayList<int, BDColumnCategories>();

            int index;
            if (colCatList != null)
            {
                foreach (BDColumnCategories colCat in colCatList)
                {
                    hshColCat.BinaryAdd(colCat.ColumnCategorySys, colCat);
                }
            }
            if (cusColList != null)
            {
                foreach (BDCustomColumns customCol in cusColList)
                {
                    bool? found = null;
                    index = hshColCat.BinarySearch(customCol.ColumnCategorySys);
                    while (index >= 0)
                    {
                        if (hshColCat[index].Value.System == columnCategorySystem)
                        {
                            found = true;
                        }
                        else
                        {
                            // Climb to the parent; the loop ends when the parent id is not among
                            // the categories.
                            index = hshColCat.BinarySearch(hshColCat[index].Value.ParentColumnCategorySys);
                        }
                        if (found != null) break;
                    }
                    if (found == true)
                    {
                        resultList.Add(customCol);
                    }
                }
            }
            return resultList;
        }

        /// <summary>
        /// Maps the user type to legend bits and returns the status columns visible to them: Client
        /// gets OneClickActive, Employee both OneClickActive and PastClickActive, ADM Healthcare,
        /// and any other type None, which FilterList treats as no legend filtering at all.
        /// </summary>
        public static List<BDCustomColumns> GetStatusColumns(UserTypes userType)
        {
            UserTypeBitLegendModes legendMode;
            switch (userType)
            {
                case UserTypes.Client:
                    legendMode = UserTypeBitLegendModes.OneClickActive;
                    break;
                case UserTypes.Employee:
                    legendMode = UserTypeBitLegendModes.OneClickActive | UserTypeBitLegendModes.PastClickActive;
                    break;
                case UserTypes.ADM:
                    legendMode = UserTypeBitLegendModes.Healthcare;
                    break;
                default:
                    legendMode = UserTypeBitLegendModes.None;
                    break;
            }
            return GetStatusColumns(legendMode);
        }
        public static List<BDCustomColumns> GetStatusColumns(UserTypeBitLegendModes? userTypeBitLegendMode)
        {
            // Uses the board's selected organization filter, or no filter when no board is set.
            return GetStatusColumns(CurrentObject.daBoard == null ? null : (int?)CurrentObject.daBoard.DASettings.SelectedFilter, userTypeBitLegendMode);
        }
        public static List<BDCustomColumns> GetStatusColumns(int? filterSys, UserTypeBitLegendModes? userTypeBitLegendMode)
        {
            List<BDCustomColumns> stat, cont;
            // Filters the cached columns first, then splits them against the cached categories of
            // DAColumnCategories and keeps only the status half.
            DivideColumns(DAColumnCategories.CurrentObject.List, FilterList(filterSys, userTypeBitLegendMode), out stat, out cont);
            return stat;
        }

        /// <summary>
        /// Same mapping as the status variant except that Employee uses PastClickActive alone.
        /// </summary>
        public static List<BDCustomColumns> GetContactColumns(UserTypes userType)
        {
            UserTypeBitLegendModes legendMode;
            switch (userType)
            {
                case UserTypes.Client:
                    legendMode = UserTypeBitLegendModes.OneClickActive;
                    break;
                case UserTypes.Employee:
                    legendMode = UserTypeBitLegendModes.PastClickActive;
                    break;
                case UserTypes.ADM:
                    legendMode = UserTypeBitLegendModes.Healthcare;
                    break;
                default:
                    legendMode = UserTypeBitLegendModes.None;
                    break;
            }
            return GetContactColumns(legendMode);
        }
        public static List<BDCustomColumns> GetContactColumns(UserTypeBitLegendModes? userTypeBitLegendMode)
        {
            // Falls back to the board's selected filter, or none without a board, as for status
            // columns.
            return GetContactColumns(CurrentObject.daBoard == null ? null : (int?)CurrentObject.daBoard.DASettings.SelectedFilter, userTypeBitLegendMode);
        }
        public static List<BDCustomColumns> GetContactColumns(int? filterSys, UserTypeBitLegendModes? userTypeBitLegendMode)
        {
            List<BDCustomColumns> stat, cont;
            // Same pipeline as the status variant but returns the contact half.
            DivideColumns(DAColumnCategories.CurrentObject.List, FilterList(filterSys, userTypeBitLegendMode), out stat, out cont);
            return cont;
        }

        /// <summary>
        /// Linear scan of the loaded list; returns the first column mapped to mappedCol, or null
        /// when none is.
        /// </summary>
        public BDCustomColumns FindByMappedColumn(CustomColumnMappedColumn mappedCol)
        {
            foreach (BDCustomColumns col in List)
            {
                if (col.MappedColumn == mappedCol) return col;
            }
            return null;
        }

        public static string GetColumnValueFormatted(BDCustomColumns customColumn, string columnValue)
        {
            // Looks up the column's data type format by its DataTypeFormatSys before formatting
            // the raw stored string.
            return GetColumnValueFormatted(customColumn, DADataTypeFormats.CurrentObject.ItemBySys(customColumn.DataTypeFormatSys), columnValue);
        }
        public static string GetColumnValueFormatted(BDCustomColumns customColumn, BDDataTypeFormats dataTypeFormat, string columnValue)
        {
            // A null value falls back to the column's DefaultValue before parsing, so an unset
            // cell shows the default; an empty string is not replaced.
            if (columnValue == null) columnValue = customColumn.DefaultValue;
            object parsedVal = ParseColumnValue(customColumn.SettingValueType, columnValue);
            return GetColumnValueFormatted(customColumn, dataTypeFormat, parsedVal);
        }
        /// <summary>
        /// Formats an already parsed value; without a column there is no format to apply, so the
        /// value's own ToString is used.
        /// </summary>
        public static string GetColumnValueFormatted(BDCustomColumns customColumn, object parsedColumnValue)
        {
            if (customColumn != null)
                return GetColumnValueFormatted(customColumn, DADataTypeFormats.CurrentObject.ItemBySys(customColumn.DataTypeFormatSys), parsedColumnValue);
            else
                return parsedColumnValue.ToString();
        }
        /// <summary>
        /// Core formatting path: a null value stays null, and a column with no positive
        /// DataTypeFormatSys or with no format object gets plain ToString.
        /// </summary>
        public static string GetColumnValueFormatted(BDCustomColumns customColumn, BDDataTypeFormats dataTypeFormat, object parsedColumnValue)
        {
            if (parsedColumnValue == null) return null;
            if (customColumn.DataTypeFormatSys <= 0 || dataTypeFormat == null)
                return parsedColumnValue.ToString();
            try
            {
                // Delegates to the type-based formatter; a FormatException there, e.g. from a
                // stored value that no longer converts after the column's data type changed, is
                // traced and not rethrown.
                return GetColumnValueFormatted(customColumn.SettingValueType, dataTypeFormat, parsedColumnValue, customColumn.PhoneNumberFormat);
            }
            catch (FormatException ex)
            {
                //trace that the error is being neglected
                System.Diagnostics.Trace.WriteLine(AdvMessageBox.PrintExceptionRec(new FormatException(String.Format(
                        "Invalid value format that may be caused by changing the data type of the column. However the app neglects it.{0}Column: {1}, DataType: {2}, DataTypeFormat: {3}, Value: {4}",
                        Environment.NewLine,
                        customColumn.ColumnName, customColumn.SettingValueType, dataTypeFormat.Format, parsedColumnValue
                    ), ex)));
                // Retrying with a null value makes the type-based formatter return null, so a bad
                // value displays as empty instead of raising.
                return GetColumnValueFormatted(customColumn.SettingValueType, dataTypeFormat, null, customColumn.PhoneNumberFormat);
            }
        }
        /// <summary>
        /// Turns a stored string into a typed value for the setting type. Null input yields null
        /// for every type except Bool, which is handed to AdvConvert.ToBoolean even when null. Any
        /// exception during conversion is traced and gives false for Bool and null for other types,
        /// so e.g. "abc" as Int or an empty string as Long returns null rather than throwing.
        /// </summary>
        public static object ParseColumnValue(SettingValueTypes vType, string strValue)
        {
            object ob = null;
            if (strValue == null && vType != SettingValueTypes.Bool)
                return null;
            try
            {
                switch (vType)
                {
                    case SettingValueTypes.Bool:
                        ob = AdvConvert.ToBoolean(strValue);
                        break;
                    case SettingValueTypes.Int:
                    // Id-style types are stored as integers; an empty string means no selection
                    // and returns null before Convert.ToInt32 would throw.
                    case SettingValueTypes.Users:
                    case SettingValueTypes.MobileCarriers:
                    case SettingValueTypes.ColumnCustomOptions:
                    case SettingValueTypes.UserTypes:
                    case SettingValueTypes.RFCodeTags:
                    case SettingValueTypes.WorkItemStatus:
                    case SettingValueTypes.RollCallStatus:
                    case SettingValueTypes.FileViewer:
                        if (string.IsNullOrEmpty(strValue))
                            return null;
                        ob = Convert.ToInt32(strValue);
                        break;
                    case SettingValueTypes.Long:
                        ob = Convert.ToInt64(strValue);
                        break;
                    case SettingValueTypes.Double:
                        ob = Convert.ToDouble(strValue);
                        break;
                    case SettingValueTypes.String:
                        ob = strValue;
                        break;
                    case SettingValueTypes.DateTime:
                    case SettingValueTypes.Date:
                    case SettingValueTypes.Time:
                        // Empty text means no date and yields null instead of a conversion error.
                        if (string.IsNullOrEmpty(strValue))
                            ob = null;
                        else
                            ob = Convert.ToDateTime(strValue);
                        break;
                    case SettingValueTypes.TimeSpan:
                        // TimeSpan text is parsed with the invariant culture, so e.g. "1.02:03:04"
                        // gives 1 day 2 h 3 min 4 s regardless of the user's locale; empty text
                        // gives null.
                        ob = string.IsNullOrEmpty(strValue) ? null : (object)TimeSpan.Parse(strValue, System.Globalization.CultureInfo.InvariantCulture);
                        break;

                    default:
                        // Unlisted types keep the raw string.
                        ob = strValue;
                        break;
                }
            }
            catch (Exception ex)
            {
                // Conversion failures are only traced, so callers never see the exception and
                // receive the fallback value below.
                System.Diagnostics.Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
                if (vType == SettingValueTypes.Bool)
                    ob = false;
                else
                    ob = null;
            }
            return ob;
        }
        /// <summary>
        /// Formats a parsed value with the format string or string mode of dataTypeFormat. Numeric
        /// and date branches accept either the matching boxed type or anything Convert can change
        /// into it, so the string "42" for Int is converted and then formatted; a string that does
        /// not convert throws FormatException, which the column-based overload catches.
        /// </summary>
        public static string GetColumnValueFormatted(SettingValueTypes vType, BDDataTypeFormats dataTypeFormat, object ob, PhoneNumberFormats phoneNumberFormat)
        {
            if (ob == null) return null;
            if (dataTypeFormat == null)
                return ob.ToString();
            switch (vType)
            {
                case SettingValueTypes.Int:
                    // A boxed int is formatted directly; an empty string is treated as no value
                    // and gives null; anything else goes through Convert.ToInt32 first.
                    if (ob is int)
                        return ((int)ob).ToString(dataTypeFormat.Format);
                    else if (ob is string && ((string)ob).Length == 0)
                        return null;
                    else
                        return Convert.ToInt32(ob).ToString(dataTypeFormat.Format);
                case SettingValueTypes.Long:
                    if (ob is long)
                        return ((long)ob).ToString(dataTypeFormat.Format);
                    else
                        return Convert.ToInt64(ob).ToString(dataTypeFormat.Format);
                case SettingValueTypes.Double:
                    if (ob is double)
                        return ((double)ob).ToString(dataTypeFormat.Format);
                    else
                        return Convert.ToDouble(ob).ToString(dataTypeFormat.Format);
                case SettingValueTypes.String:
                    // String columns use the StringDataFormat mode instead of a format string:
                    // upper case, lower case, or phone formatting with the column's
                    // PhoneNumberFormat.
                    switch (dataTypeFormat.StringDataFormat)
                    {
                        case StringDataFormats.Upper:
                            return ob.ToString().ToUpper();
                        case StringDataFormats.Lower:
                            return ob.ToString().ToLower();
                        case StringDataFormats.Phone:
                            return FormatPhoneNumber(ob.ToString(), phoneNumberFormat);
                        default:
                            return ob.ToString();
                    }
                case SettingValueTypes.DateTime:
                case SettingValueTypes.Date:
                case SettingValueTypes.Time:
                    // Dates format with the format string; an empty string is returned unchanged
                    // rather than converted.
                    if (ob is DateTime)
                        return ((DateTime)ob).ToString(dataTypeFormat.Format);
                    else if (ob is string && ((string)ob).Length == 0)
                        return ob.ToString();
                    else
                        return Convert.ToDateTime(ob).ToString(dataTypeFormat.Format);
                case SettingValueTypes.TimeSpan:
                    // The value must be a boxed TimeSpan here, as ParseColumnValue produces for
                    // this type; FormatTimeSpanValue interprets the format string itself.
                    if (ob != null && ob.ToString() != "")
                        return FormatTimeSpanValue((TimeSpan)ob, dataTypeFormat.Format);
                    else
                        return ob.ToString();
                default:
                    return ob.ToString();
            }
        }

        /// <summary>
        /// These overloads fill in what is not given: the cached List as the source and the board's
        /// selected filter, or no filter when there is no board.
        /// </summary>
        public static List<BDCustomColumns> FilterList(UserTypeBitLegendModes? userTypeBitLegendMode)
        {
            return FilterList(CurrentObject.daBoard == null ? null : (int?)CurrentObject.daBoard.DASettings.SelectedFilter, userTypeBitLegendMode);
        }
        public static List<BDCustomColumns> FilterList(int? filterSys, UserTypeBitLegendModes? userTypeBitLegendMode)
        {
            return FilterList(CurrentObject.List, filterSys, userTypeBitLegendMode);
        }
        public static List<BDCustomColumns> FilterList(List<BDCustomColumns> list, UserTypeBitLegendModes? userTypeBitLegendMode)
        {
            return FilterList(list, CurrentObject.daBoard == null ? null : (int?)CurrentObject.daBoard.DASettings.SelectedFilter, userTypeBitLegendMode);
        }
        /// <summary>
        /// Returns a new list filtered in two passes. First, when filterSys is positive and names a
        /// known organization filter that does not cover all custom columns, only columns listed in
        /// that filter survive, except columns that are both IsSystem and Required, which are
        /// always kept. Second, when a legend mode other than None is given, columns sharing no bit
        /// with it are dropped. An unloaded cached List gives an empty list.
        /// </summary>
        public static List<BDCustomColumns> FilterList(List<BDCustomColumns> list, int? filterSys, UserTypeBitLegendModes? userTypeBitLegendMode)
        {
            if (CurrentObject.List == null)
            {
                return new List<BDCustomColumns>();
            }

            // Copy so removals do not change the caller's list.
            List<BDCustomColumns> returnList = new List<BDCustomColumns>(list);

            // A null or non-positive filter id skips the filter pass entirely.
            if ((filterSys ?? 0) > 0)
            {
                BDOrganizationFilter filter = DAOrganizationFilter.CurrentObject.ItemBySys((int)filterSys);
                if (filter != null)
                {
                    if (!filter.AllCustomColumns)
                    {
                        // Custom column ids included in the filter; the BinarySearch below only
                        // answers correctly if this list is in ascending order.
                        List<int> customFieldsInFilter = DAOrganizationFilterDetail.FilterDataSys((int)filterSys, FilterDataTypes.CustomFields,
                            null, DAOrganizationFilterDetail.CurrentObject.List);
                        // Walking backwards keeps RemoveAt from shifting items not yet visited.
                        for (int i = returnList.Count - 1; i >= 0; i--)
                        {
                            if (returnList[i].IsSystem && returnList[i].Required)
                            {
                                continue;
                            }
                            if (customFieldsInFilter.BinarySearch(returnList[i].CustomColumnSys) < 0)
                            {
                                returnList.RemoveAt(i);
                            }
                        }
                    }
                }
            }
            if (userTypeBitLegendMode != null && userTypeBitLegendMode != UserTypeBitLegendModes.None)
            {
                for (int i = returnList.Count - 1; i >= 0; i--)
                {
                    // Keeps a column if any requested bit is set on it; e.g. asking for
                    // OneClickActive | PastClickActive keeps a column marked only PastClickActive
                    // but drops one marked only Healthcare, whose AND is zero.
                    if ((returnList[i].UserTypeBitLegendMode & (UserTypeBitLegendModes)userTypeBitLegendMode) <= 0)
                    {
                        returnList.RemoveAt(i);
                    }
                }
            }
            return returnList;
        }

        #region phone unformatt + format
        /// <summary>
        /// Strips dashes, back and forward slashes, parentheses and spaces, keeping digits, plus
        /// signs, dots and other characters; e.g. "(030) 123-45 67" becomes "0301234567". Null or
        /// empty input is returned as is.
        /// </summary>
        public static string UnformatPhoneNumber(string str)
        {
            if (String.IsNullOrEmpty(str))
                return str;
            str = str.Replace("-", String.Empty);
            str = str.Replace("\\", String.Empty);
            str = str.Replace("/", String.Empty);
            str = str.Replace("(", String.Empty);
            str = str.Replace(")", String.Empty);
            str = str.Replace(" ", String.Empty);
            return str;
        }
        /// <summary>
        /// Renders a TimeSpan with a standard .NET TimeSpan specifier (g, G, c), the word form
        /// "Age", or a custom pattern of year, month, day, hour, minute and second tokens. A
        /// negative span is formatted by its absolute value and then gets a leading minus. A null
        /// or empty format falls back to "[-]hh:mm:ss".
        /// </summary>
        public static string FormatTimeSpanValue(TimeSpan ts, string format)
        {
            DateTime tempDate;
            int i = 0;
            int j = 0;
            int len = 0;
            int year = 0;
            int month = 0;
            int day = 0;
            int hour = 0;
            int min = 0;
            int secs = 0;
            bool done = false;
            bool negative = false;
            string retStr = String.Empty;
            string lastSep = String.Empty;

            if (String.IsNullOrEmpty(format))
                format = "[-]hh:mm:ss";
            if (ts.Ticks < 0)
            {
                negative = true;
                ts = ts.Duration();
            }
            switch (format)
            {
                case "g":
                    retStr = String.Format("{0:g}", ts);
                    break;
                case "G":
                    retStr = String.Format("{0:G}", ts);
                    break;
                case "c":
                    retStr = String.Format("{0:c}", ts);
                    break;
                case "Age":
                    // The ticks are laid onto DateTime's calendar from 1 January of year 1, so
                    // Year - 1 counts whole years. Only the largest unit is shown: years if more
                    // than 2, else total months, then days, hours, minutes, else "0 min". E.g. 400
                    // days lands on 5 February of year 2, so year is 1, months is 13, and the
                    // result is "13 months"; 2.5 years likewise shows as 30 months.
                    tempDate = new System.DateTime(ts.Ticks);
                    retStr = String.Empty;
                    year = tempDate.Year - 1;
                    if (year > 2)
                        retStr = year.ToString() + " years";
                    if (String.IsNullOrEmpty(retStr))
                    {
                        month = ((tempDate.Year - 1) * 12) + (tempDate.Month - 1);
                        if (month > 1)
                            retStr = month.ToString() + " months";
                        if (month == 1)
                            retStr = month.ToString() + " month";
                    }
                    if (String.IsNullOrEmpty(retStr))
                    {
                        day = (int)ts.TotalDays;
                        if (day > 1)
                            retStr = day.ToString() + " days";
                        if (day == 1)
                            retStr = day.ToString() + " day";
                    }
                    if (String.IsNullOrEmpty(retStr))
                    {
                        hour = (int)ts.TotalHours;
                        if (hour > 1)
                            retStr = hour.ToString() + " hours";
                        if (hour == 1)
                            retStr = hour.ToString() + " hour";
                    }
                    if (String.IsNullOrEmpty(retStr))
                    {
                        min = (int)ts.TotalMinutes;
                        if (min > 1)
                            retStr = min.ToString() + " mins";
                        if (min == 1)
                            retStr = min.ToString() + " min";
                    }
                    if (String.IsNullOrEmpty(retStr))
                        retStr = "0 min";
                    break;
                default:
                    // Custom patterns are read unit by unit from largest to smallest. A doubled
                    // letter pads to two digits, a single letter does not, and a token at position
                    // 0 is ignored. A zero unit directly after "[" is left out while nothing has
                    // been printed yet. After printing, the character following the token becomes
                    // the separator put before the next unit, the printed amount is subtracted
                    // from tempDate so smaller units show only the remainder, and printing stops
                    // when no character follows the token.
                    tempDate = new System.DateTime(ts.Ticks);
                    i = format.IndexOf("yy");
                    if (i > 0)
                        j = 1;
                    else
                    {
                        i = format.IndexOf("y");
                        j = 0;
                    }
                    if (i > 0)
                    {
                        // Whole years since year 1; once printed, the remaining date is shifted
                        // back by that many years.
                        year = tempDate.Year - 1;
                        if ((year > 0) || (year == 0 && format.Substring(i - 1, 1) != "["))
                        {
                            if (j == 1)
                                retStr = year.ToString("D2"); // 2-digit 0-placeholder
                            else
                                retStr = year.ToString();
                            // Done when no character follows the token; e.g. "yy" at index 1 of a
                            // 3-character format gives 3 < 1 + 2 + 1, so later units are skipped.
                            done = (format.Length < (i + 2 + j));
                            if (!done)
                            {
                                lastSep = format.Substring(i + 1 + j, 1);
                                tempDate = tempDate.AddYears(-year);
                                len = i;
                            }
                        }
                    }
                    if (!done)
                    {
                        // Month uses uppercase M so it is not confused with lowercase minutes; the
                        // count is total months left after removing printed years.
                        i = format.IndexOf("MM");
                        if (i > 0)
                            j = 1;
                        else
                        {
                            i = format.IndexOf("M");
                            j = 0;
                        }
                        if (i > 0)
                        {
                            month = ((tempDate.Year - 1) * 12) + (tempDate.Month - 1);
                            // len > 0 means an earlier unit was printed, so this unit is printed
                            // even when zero to keep a value between separators.
                            if ((month > 0) || (len > 0) || (month == 0 && format.Substring(i - 1, 1) != "["))
                            {
                                if (len > 0)
                                    retStr += lastSep;
                                if (j == 1)
                                    retStr += month.ToString("D2");
                                else
                                    retStr += month.ToString();
                                done = (format.Length < (i + 2 + j));
                                if (!done)
                                {
                                    lastSep = format.Substring(i + 1 + j, 1);
                                    tempDate = tempDate.AddMonths(-month);
                                    len = i;
                                }
                            }
                        }
                    }
                    if (!done)
                    {
                        i = format.IndexOf("dd");
                        if (i > 0)
                            j = 1;
                        else
                        {
                            i = format.IndexOf("d");
                            j = 0;
                        }
                        if (i > 0)
                        {
                            // Whole days in what is left; without a month token this includes
                            // every day of the span.
                            day = (int)(new TimeSpan(tempDate.Ticks)).TotalDays;
                            if ((day > 0) || (len > 0) || (day == 0 && format.Substring(i - 1, 1) != "["))
                            {
                                if (len > 0)
                                    retStr += lastSep;
                                if (j == 1)
                                    retStr += day.ToString("D2");
                                else
                                    retStr += day.ToString();
                                done = (format.Length < (i + 2 + j));
                                if (!done)
                                {
                                    lastSep = format.Substring(i + 1 + j, 1);
                                    tempDate = tempDate.AddDays(-(int)(new TimeSpan(tempDate.Ticks)).TotalDays);
                                    len = i;
                                }
                            }
                        }
                    }
                    if (!done)
                    {
                        i = format.IndexOf("hh");
                        if (i > 0)
                            j = 1;
                        else
                        {
                            i = format.IndexOf("h");
                            j = 0;
                        }
                        if (i > 0)
                        {
                            // Total hours left, so without a day token they run past 24; e.g. 1
                            // day 2 h 5 min 7 s with the default format gives "26:05:07".
                            hour = (int)(new TimeSpan(tempDate.Ticks)).TotalHours;
                            if ((hour > 0) || (len > 0) || (hour == 0 && format.Substring(i - 1, 1) != "["))
                            {
                                if (len > 0)
                                    retStr += lastSep;
                                if (j == 1)
                                    retStr += hour.ToString("D2");
                                else
                                    retStr += hour.ToString();
                                done = (format.Length < (i + 2 + j));
                                if (!done)
                                {
                                    lastSep = format.Substring(i + 1 + j, 1);
                                    tempDate = tempDate.AddHours(-hour);
                                    len = i;
                                }
                            }
                        }
                    }
                    if (!done)
                    {
                        i = format.IndexOf("mm");
                        if (i > 0)
                            j = 1;
                        else
                        {
                            i = format.IndexOf("m");
                            j = 0;
                        }
                        if (i > 0)
                        {
                            min = (int)(new TimeSpan(tempDate.Ticks)).TotalMinutes;
                            if ((min > 0) || (len > 0) || (min == 0 && format.Substring(i - 1, 1) != "["))
                            {
                                if (len > 0)
                                    retStr += lastSep;
                                if (j == 1)
                                    retStr += min.ToString("D2");
                                else
                                    retStr += min.ToString();
                                done = (format.Length < (i + 2 + j));
                                if (!done)
                                {
                                    // Unlike the larger units, no separator is taken here; the one
                                    // before seconds is read below from the character just before
                                    // the seconds token.
                                    tempDate = tempDate.AddMinutes(-min);
                                    len = i;
                                }
                            }
                        }
                    }
                    if (!done)
                    {
                        i = format.IndexOf("ss");
                        if (i > 0)
                            j = 1;
                        else
                        {
                            i = format.IndexOf("s");
                            j = 0;
                        }
                        lastSep = format.Substring(i - 1, 1);
                        if (i > 0)
                        {
                            // Whole seconds, truncated like the larger units, so 59.6 s shows as 59.
                            secs = (int)(new TimeSpan(tempDate.Ticks)).TotalSeconds;
                            if ((secs > 0) || (len > 0) && ((secs == 0) && format.Substring(i - 2, 1) != "["))
                            {
                                if (len > 0)
                                    retStr += lastSep;
                                if (j == 1)
                                    retStr += secs.ToString("D2");
                                else
                                    retStr += secs.ToString();
                            }
                        }
                    }
                    break;
            }

            // E.g. -5 s with the default format yields "00:00:05" and then "-00:00:05", since the
            // hour token follows "]" and not "["; a result of just "0" or "00" stays unsigned.
            if (negative && !string.IsNullOrEmpty(retStr) && retStr != "00" && retStr != "0")
            {
                retStr = "-" + retStr;
            }
            return retStr;
        }
        /// <summary>
        /// True as soon as any character passes Char.IsNumber, which also accepts non-ASCII
        /// numerals; null or empty gives false.
        /// </summary>
        public static bool PhoneNumberContainsNumber(string str)
        {
            if (String.IsNullOrEmpty(str))
                return false;
            for (int i = 0; i < str.Length; i++)
            {
                if (Char.IsNumber(str[i]))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Formats a phone number with the PhoneNumbers library, returning the input unchanged when
        /// it is null, one character or less after trimming, has no digit, is 5 characters or fewer
        /// once separators are stripped, or format is None. Any exception is traced and the input
        /// is returned as is, as is any format not handled in the switch.
        /// </summary>
        public static string FormatPhoneNumber(string str, PhoneNumberFormats format)
        {
            try
            {
                if (str == null || str.Trim().Length <= 1 || format == PhoneNumberFormats.None || !PhoneNumberContainsNumber(str))
                    return str;
                string unFormatted = UnformatPhoneNumber(str);
                if (unFormatted == null || unFormatted.Trim().Length <= 5)
                    return str;

                PhoneNumbers.PhoneNumberUtil util = PhoneNumbers.PhoneNumberUtil.GetInstance();
                PhoneNumbers.PhoneNumber number;
                // A leading 00 international prefix is rewritten to + before parsing, e.g.
                // "0049301234" becomes "+49301234"; otherwise the original text is parsed, with no
                // default region.
                if (unFormatted.StartsWith("00"))
                {
                    unFormatted = "+" + unFormatted.Substring(2);
                    number = util.Parse(unFormatted, null);
                }
                else
                {
                    number = util.Parse(str, null);
                }
                switch (format)
                {
                    //5 Formats
                    case PhoneNumberFormats.DefaultNoCode:
                        // International layout for numbers written with + (including those
                        // rewritten from 00) or longer than 12 characters after stripping,
                        // national layout otherwise.
                        if (unFormatted.StartsWith("+") || unFormatted.StartsWith("00") || unFormatted.Length > 12)
                            //+0123456789
                            return util.Format(number, PhoneNumbers.PhoneNumberFormat.INTERNATIONAL);
                        else
                            //01234567890
                            return util.Format(number, PhoneNumbers.PhoneNumberFormat.NATIONAL);
                    case PhoneNumberFormats.NationalCode:
                        return util.Format(number, PhoneNumbers.PhoneNumberFormat.NATIONAL);
                    case PhoneNumberFormats.CountryCode:
                        return util.Format(number, PhoneNumbers.PhoneNumberFormat.INTERNATIONAL);
                    case PhoneNumberFormats.RFC3966:
                        return util.Format(number, PhoneNumbers.PhoneNumberFormat.RFC3966);
                    case PhoneNumberFormats.E164:
                        return util.Format(number, PhoneNumbers.PhoneNumberFormat.E164);
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ExceptionEx.ToStringRecursive(ex));
            }
            //None Format
            return str;
        }
        #endregion
    }
}
