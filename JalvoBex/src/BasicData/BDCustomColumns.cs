/*
 * Holds one custom column definition: its ids, flags, naming and formatting settings, plus rules
 * that decide where the column may be shown. The mapped column name is turned into a
 * CustomColumnMappedColumn and a nullable StandardColumns value only when needed.
 * CheckMappedColumnName does this on demand and keeps the result until MappedColumnName changes,
 * so MappedColumn and StandardColumn always read through it. The two visibility methods combine
 * those values with SettingValueType and the column's data type format to decide whether the
 * column appears in the settings form or on printed labels. Create builds instances from a
 * DataSet; they sort by CustomColumnSys by default, or by name with ColumnNameComparer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using JalvoBex.DataAccess;
using GlobalLibrary;
using HelperLibrary;

namespace JalvoBex.BasicData
{
	/// <summary>
	/// Acts as its own comparer. Both CompareTo overloads and both Compare overloads end in the
	/// object Compare, which orders by CustomColumnSys and puts null or DBNull first.
	/// </summary>
	public class BDCustomColumns : IComparable, IComparable<BDCustomColumns>, IComparer, IComparer<BDCustomColumns>, IBasicData
    {
        #region Properties

        #region TopParentColumnCategorySys

        int topParentColumnCategorySys;

        public int TopParentColumnCategorySys
        {
            get { return topParentColumnCategorySys; }
            set { topParentColumnCategorySys = value; }
        }

        #endregion

        #region CustomColumnSys

        int customColumnSys;

        public int CustomColumnSys
        {
            get { return customColumnSys; }
            set { customColumnSys = value; }
        }

        #endregion

        #region SettingValueTypeSys

        int settingValueTypeSys;

        public int SettingValueTypeSys
        {
            get { return settingValueTypeSys; }
            set { settingValueTypeSys = value; }
        }

        #endregion

        #region ColumnCategorySys

        int columnCategorySys;

        public int ColumnCategorySys
        {
            get { return columnCategorySys; }
            set { columnCategorySys = value; }
        }

        #endregion

        #region DataTypeFormatSys

        int dataTypeFormatSys;

        public int DataTypeFormatSys
        {
            get { return dataTypeFormatSys; }
            set { dataTypeFormatSys = value; }
        }

        #endregion

        #region OrganizationSys

        int organizationSys;

        public int OrganizationSys
        {
            get { return organizationSys; }
            set { organizationSys = value; }
        }

        #endregion

        #region FileSys

        int fileSys;

        public int FileSys
        {
            get { return fileSys; }
            set { fileSys = value; }
        }

        #endregion

        #region Length

        int length;

        public int Length
        {
            get { return length; }
            set { length = value; }
        }

        #endregion

        #region ColumnName

        string columnName;

        public string ColumnName
        {
            get { return columnName; }
            set { columnName = value; }
        }

        #endregion

        #region Description

        string description;
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        #endregion

        #region MappedColumnName

        string mappedColumnName;

        public string MappedColumnName
        {
            get
            {
                return mappedColumnName;
            }
            set
            {
                mappedColumnName = value;
            }
        }

        #region MappedColumn

        /// <summary>
        /// The name last passed to the parse in CheckMappedColumnName. It decides whether
        /// mappedColumn and standardColumn must be rebuilt.
        /// </summary>
        string cachedMappedColumnName;
        private CustomColumnMappedColumn mappedColumn;

        /// <summary>
        /// Rebuilds mappedColumn and standardColumn from MappedColumnName and IsSystem. It runs
        /// only when the name differs from the cached one. IsSystem is read only at that point, so
        /// set IsSystem before MappedColumn or StandardColumn is first read for a given name.
        /// </summary>
        private void CheckMappedColumnName()
        {
            // String == compares by value, so assigning an equal name again keeps the cached
            // results.
            if (cachedMappedColumnName == MappedColumnName)
            {
                return;
            }

            // The cache is updated before parsing, so a name that fails to parse is not parsed
            // again on later reads.
            cachedMappedColumnName = MappedColumnName;

            // Only system columns can have MappedColumn. Otherwise it's "None".
            if (string.IsNullOrEmpty(cachedMappedColumnName) || !IsSystem)
            {
                mappedColumn = CustomColumnMappedColumn.None;
            }
            else if (Enum.IsDefined(typeof(CustomColumnMappedColumn), cachedMappedColumnName))
            {
                // Enum.IsDefined on a string matches member names exactly, including case. So
                // "Cell" passes and becomes Cell, while "cell" takes the else branch and becomes
                // None, even though Parse below ignores case.
                mappedColumn = (CustomColumnMappedColumn) Enum.Parse(typeof(CustomColumnMappedColumn), cachedMappedColumnName, true);
            }
            else
            {
                mappedColumn = CustomColumnMappedColumn.None;
            }

            // Only mapped columns that have a StandardColumns counterpart get one. Every other
            // value, including None, falls to default and leaves standardColumn null. For example,
            // "Phone" gives StandardColumns.Phone.
            switch (mappedColumn)
            {
                case CustomColumnMappedColumn.Cell:
                    standardColumn = StandardColumns.Cell;
                    break;
                case CustomColumnMappedColumn.Comment:
                    standardColumn = StandardColumns.Comment;
                    break;
                case CustomColumnMappedColumn.AutoLocationName:
                    standardColumn = StandardColumns.AutoLocationName;
                    break;
                case CustomColumnMappedColumn.RFCodeLocationUpdated:
                    standardColumn = StandardColumns.RFCodeLocationUpdated;
                    break;
                case CustomColumnMappedColumn.PreviousAutoLocationName:
                    standardColumn = StandardColumns.PreviousAutoLocationName;
                    break;
                case CustomColumnMappedColumn.PanicDetected:
                    standardColumn = StandardColumns.PanicDetected;
                    break;
                case CustomColumnMappedColumn.MotionDetected:
                    standardColumn = StandardColumns.MotionDetected;
                    break;
                case CustomColumnMappedColumn.RFCodeMotionDetected:
                    standardColumn = StandardColumns.RFCodeMotionDetected;
                    break;
                case CustomColumnMappedColumn.RFCodePanicDetected:
                    standardColumn = StandardColumns.RFCodePanicDetected;
                    break;
                case CustomColumnMappedColumn.Counter:
                    standardColumn = StandardColumns.Counter;
                    break;
                case CustomColumnMappedColumn.DateUpdated:
                    standardColumn = StandardColumns.DateUpdated;
                    break;
                case CustomColumnMappedColumn.EmailAddress:
                    standardColumn = StandardColumns.EmailAddress;
                    break;
                case CustomColumnMappedColumn.Ext:
                    standardColumn = StandardColumns.Ext;
                    break;
                case CustomColumnMappedColumn.Fax:
                    standardColumn = StandardColumns.Fax;
                    break;
                case CustomColumnMappedColumn.FirstName:
                    standardColumn = StandardColumns.FirstName;
                    break;
                case CustomColumnMappedColumn.FirstNameLastName:
                    standardColumn = StandardColumns.FirstNameLastName;
                    break;
                case CustomColumnMappedColumn.ImageSys:
                    standardColumn = StandardColumns.ImageSys;
                    break;
                case CustomColumnMappedColumn.LastName:
                    standardColumn = StandardColumns.LastName;
                    break;
                case CustomColumnMappedColumn.LastNameFirstName:
                    standardColumn = StandardColumns.LastNameFirstName;
                    break;
                case CustomColumnMappedColumn.LocationName:
                    standardColumn = StandardColumns.LocationName;
                    break;
                case CustomColumnMappedColumn.MyFriend:
                    standardColumn = StandardColumns.MyFriend;
                    break;
                case CustomColumnMappedColumn.Pager:
                    standardColumn = StandardColumns.Pager;
                    break;
                case CustomColumnMappedColumn.Phone:
                    standardColumn = StandardColumns.Phone;
                    break;
                case CustomColumnMappedColumn.Position:
                    standardColumn = StandardColumns.Position;
                    break;
                case CustomColumnMappedColumn.ReturningDate:
                    standardColumn = StandardColumns.ReturningDate;
                    break;
                case CustomColumnMappedColumn.ReturningDateTime:
                    standardColumn = StandardColumns.ReturningDateTime;
                    break;
                case CustomColumnMappedColumn.ReturningTime:
                    standardColumn = StandardColumns.ReturningTime;
                    break;
                case CustomColumnMappedColumn.StaticComment:
                    standardColumn = StandardColumns.StaticComment;
                    break;
                case CustomColumnMappedColumn.StatusLocationName:
                    standardColumn = StandardColumns.StatusLocationName;
                    break;
                case CustomColumnMappedColumn.StatusName:
                    standardColumn = StandardColumns.StatusName;
                    break;
                case CustomColumnMappedColumn.UpdatedBy:
                    standardColumn = StandardColumns.UpdatedBy;
                    break;
                case CustomColumnMappedColumn.UserName:
                    standardColumn = StandardColumns.UserName;
                    break;
                case CustomColumnMappedColumn.ContactSkypeUsername:
                    standardColumn = StandardColumns.ContactSkypeUsername;
                    break;
                case CustomColumnMappedColumn.SkypeStatusSys:
                    standardColumn = StandardColumns.SkypeStatusSys;
                    break;
                case CustomColumnMappedColumn.PhoneStatus:
                    standardColumn = StandardColumns.PhoneStatus;
                    break;
                case CustomColumnMappedColumn.Age:
                    standardColumn = StandardColumns.Age;
                    break;
                case CustomColumnMappedColumn.WaitTime:
                    standardColumn = StandardColumns.WaitTime;
                    break;
                case CustomColumnMappedColumn.SignatureSys:
                    standardColumn = StandardColumns.SignatureSys;
                    break;
                case CustomColumnMappedColumn.RollCallStatus:
                    standardColumn = StandardColumns.RollCallStatus;
                    break;
                case CustomColumnMappedColumn.RollCallTimestamp:
                    standardColumn = StandardColumns.RollCallTimestamp;
                    break;
                // Covers None and mapped values with no standard counterpart, such as the Home*
                // columns checked in IsVisibleInSettingsForm.
                default:
                    standardColumn = null;
                    break;
            }
        }

        #endregion

        #endregion

        #region MappedTableName

        string mappedTableName;

        public string MappedTableName
        {
            get { return mappedTableName; }
            set { mappedTableName = value; }
        }

        #endregion

        #region DefaultValue

        string defaultValue;

        public string DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }

        #endregion

        #region DefaultText

        string defaultText;
        public string DefaultText
        {
            get { return defaultText; }
            set { defaultText = value; }
        }

        #endregion

        #region CurrentValue

        private bool currentValue;

        public bool CurrentValue
        {
            get { return currentValue; }
            set { currentValue = value; }
        }

        #endregion

        #region Required

        bool required;

        public bool Required
        {
            get { return required; }
            set { required = value; }
        }

        #endregion

        #region IsSystem

        bool isSystem;

        public bool IsSystem
        {
            get { return isSystem; }
            set { isSystem = value; }
        }

        #endregion

        #region IsVisible

        bool isVisible;

        public bool IsVisible
        {
            get { return isVisible; }
            set { isVisible = value; }
        }

        #endregion

        #region UniqueValue

        bool uniqueValue;

        public bool UniqueValue
        {
            get { return uniqueValue; }
            set { uniqueValue = value; }
        }

        #endregion

        #region AllowSelectMultiple

        bool allowSelectMultiple;

        public bool AllowSelectMultiple
        {
            get { return allowSelectMultiple; }
            set { allowSelectMultiple = value; }
        }

        #endregion

        #region AllowMultiline

        bool allowMultiline;

        public bool AllowMultiline
        {
            get { return allowMultiline; }
            set { allowMultiline = value; }
        }

        #endregion

        #region IsVirtual

        bool isVirtual;

        public bool IsVirtual
        {
            get { return isVirtual; }
            set { isVirtual = value; }
        }	

        #endregion

        #region Position
        int position;

        public int Position
        {
            get { return position; }
            set { position = value; }
        }

        #endregion

        public bool AutoAccountForTimezone { get; set; }

        public bool ShowOptionAsButton { get; set; }

        /// <summary>The value type of the custom column.</summary>
        public SettingValueTypes SettingValueType {
            // Enum.IsDefined with an int checks the numeric value, so any SettingValueTypeSys that
            // matches no member reads as UNKNOWN instead of an undefined enum value.
            get {
                if (Enum.IsDefined(typeof(SettingValueTypes), SettingValueTypeSys))
                    return (SettingValueTypes) SettingValueTypeSys;

                return SettingValueTypes.UNKNOWN;
            }
        }

        #region MappedColumn

        /// <summary>Enum for the mapped column.</summary>
        public CustomColumnMappedColumn MappedColumn
        {
            get
            {
                // Refreshes the cached parse first, so a changed MappedColumnName is seen here.
                CheckMappedColumnName();
                return mappedColumn;
            }
        }

        #region StandardColumn

        /// <summary>
        /// Null means the mapped column has no standard counterpart. It is written only by
        /// CheckMappedColumnName.
        /// </summary>
        private StandardColumns? standardColumn;

        /// <summary>The StandardColumn which corresponds to the mapped column.  Defaults to none.</summary>
        public StandardColumns? StandardColumn
        {
            get
            {
                CheckMappedColumnName();
                return standardColumn;
            }
        }

        /// <summary>True when the column can be displayed in the settings, false otherwise.</summary>
        public bool IsVisibleInSettingsForm(bool forOrgFilters=false)
        {
            // The column is hidden when it is invisible or its value type is not recognised. Both
            // visibility methods start with this check.
            if (!IsVisible || SettingValueType == SettingValueTypes.UNKNOWN)
                return false;

            // A standard column is hidden only if it is one of the listed ones. A non-standard
            // column is checked against its format and then against its MappedColumn.
            if (StandardColumn.HasValue) {
                switch (StandardColumn.Value) {
                    // Hide the system columns which have no value in the settings.
                    case StandardColumns.LocationType:
                    case StandardColumns.RFCodeSys:
                    case StandardColumns.ContactSys:
                        return false;
                }
            }
            else {
                // No password columns.
                BDDataTypeFormats dataTypeFormat = DADataTypeFormats.CurrentObject.ItemBySys(DataTypeFormatSys);
                // The format is looked up in the shared DADataTypeFormats.CurrentObject.
                // IsVisibleInPrintingLabels searches a list passed by the caller instead. If no
                // format is found, the column is not hidden on this ground.
                if (dataTypeFormat != null && dataTypeFormat.StringDataFormat == StringDataFormats.Password)
                    return false;

                // Reached only when StandardColumn is null. MappedColumn can still be any value
                // without a standard counterpart, or None for non-system columns.
                switch (MappedColumn) {
                    // Hide the home info for some columns when we aren't filtering.
                    case CustomColumnMappedColumn.HomeAddress:
                    case CustomColumnMappedColumn.HomeCity:
                    case CustomColumnMappedColumn.HomeEmail:
                    case CustomColumnMappedColumn.HomeFax:
                    case CustomColumnMappedColumn.HomePhone:
                    case CustomColumnMappedColumn.HomeState:
                    case CustomColumnMappedColumn.HomeZip:
                    case CustomColumnMappedColumn.ShowHomeInfo:
                        // Home info is shown only when the form is used for organisation filters
                        // (forOrgFilters true) and hidden otherwise.
                        return forOrgFilters;

                    // Hide some system columns which have no value in the settings.
                    case CustomColumnMappedColumn.ContactCurrentValue: 
                    case CustomColumnMappedColumn.ContactInvisible:
                    case CustomColumnMappedColumn.UserPIN:
                        return false;

                    // Hide the user type bit legend when their type isn't healthcare.
                    case CustomColumnMappedColumn.UserTypeSys:
                        // Shown only when there is a current board with a current user whose
                        // Healthcare flag is true. A null flag counts as false through
                        // GetValueOrDefault.
                        return DABoard.CurrentObject != null
                            && DABoard.CurrentObject.CurrentUser != null
                            && DABoard.CurrentObject.CurrentUser.Healthcare.GetValueOrDefault();
                }
            }

            // Any column that no rule above hides is shown.
            return true;
        }

        #endregion
        #endregion
        #region DataTypeFormat
        public BDDataTypeFormats DataTypeFormat {
            get {
                // A zero or negative id means no format, so no lookup is made.
                if (DataTypeFormatSys <= 0)
                    return null;

                return DADataTypeFormats.CurrentObject.ItemBySys(DataTypeFormatSys);
            }
        }
        #endregion
        #region Format
        public string Format {
            get {
                BDDataTypeFormats dataTypeFormat = DataTypeFormat;
                // Null when the column has no data type format, or when the lookup finds none.
                return dataTypeFormat == null
                    ? null
                    : dataTypeFormat.Format;
            }
        }
        #endregion
        #region UserTypeBitLegend
        int userTypeBitLegend;

        public int UserTypeBitLegend {
            get { return userTypeBitLegend; }
            set { userTypeBitLegend = value; }
        }
        #endregion

        #region UserTypeBitLegendMode
        /// <summary>The mode for displaying the user type bit legend.</summary>
        public UserTypeBitLegendModes UserTypeBitLegendMode {
            // Plain casts in both directions, with no range check. A stored int that matches no
            // UserTypeBitLegendModes member comes back as that raw value.
            get { return (UserTypeBitLegendModes) UserTypeBitLegend; }
            set { UserTypeBitLegend = (int) value; }
        }
        #endregion

        #region PhoneNumberFormatSys
        int phoneNumberFormatSys;

        public int PhoneNumberFormatSys {
            get { return phoneNumberFormatSys; }
            set { phoneNumberFormatSys = value; }
        }
        #endregion
        #region PhoneNumberFormat
        public PhoneNumberFormats PhoneNumberFormat {
            get {
                // Falls back to AsIs both for a zero or negative id and for an id that matches no
                // PhoneNumberFormats member. For example, an undefined positive id reads as AsIs.
                if (PhoneNumberFormatSys <= 0)
                    return PhoneNumberFormats.AsIs;

                if (Enum.IsDefined(typeof(PhoneNumberFormats), PhoneNumberFormatSys))
                    return (PhoneNumberFormats) PhoneNumberFormatSys;

                return PhoneNumberFormats.AsIs;
            }
        }
        #endregion

        #endregion

        #region Constructor
        public BDCustomColumns()
        {
            // Any instance whose Position is never set keeps this value.
            Position = 999999;
        }
        #endregion

        #region CreateCustomColumns

        /// <summary>
        /// Never returns null. A null DataSet, or one with no tables, yields an empty list.
        /// </summary>
        public static ArrayList<BDCustomColumns> Create(DataSet ds)
        {
            var customColumns = new ArrayList<BDCustomColumns>();
            
            if (ds == null || ds.Tables.Count == 0)
                return customColumns;
            
            // The rows are turned into instances by the shared DataAccessBase list builder and
            // appended in the order it returns them.
            customColumns.AddRange(DataAccessBase<BDCustomColumns>.StaticListFromDataSet(ds));

            return customColumns;
        }

        #endregion

        #region CompareTo

        public int CompareTo(object obj)
        {
            return Compare(this, obj);
        }
        public int CompareTo(BDCustomColumns other)
        {
            return Compare(this, other);
        }

        #endregion
        #region Compare
        /// <summary>
        /// Null and DBNull count as equal to each other and below any column. For example, (null,
        /// col) gives -1, (col, DBNull) gives 1 and (null, DBNull) gives 0. Any other non-column
        /// argument fails the cast below.
        /// </summary>
        public int Compare(object x, object y)
        {
            if (x == null || x is DBNull)
            {
                if (y == null || y is DBNull)
                {
                    return 0;
                }

                return -1;
            }

            if (y == null || y is DBNull)
            {
                return 1;
            }

            // Ascending by CustomColumnSys. For example, ids 3 and 7 give a negative result.
            return ((BDCustomColumns)x).CustomColumnSys.CompareTo(((BDCustomColumns)y).CustomColumnSys);
        }
        public int Compare(BDCustomColumns x, BDCustomColumns y)
        {
            // The object casts send the call to the object overload. Without them, this overload
            // would call itself.
            return Compare((object)x, (object)y);
        }
        #endregion

        #region IBasicData
        void IBasicData.Initialize(DataRow row)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// IBasicData sees CustomColumnSys as the id, ColumnName as the name and the CurrentValue
        /// flag unchanged.
        /// </summary>
        int IBasicData.Sys
        {
            get { return CustomColumnSys; }
        }
        string IBasicData.Name
        {
            get { return ColumnName; }
        }
        bool IBasicData.CurrentValue
        {
            get { return CurrentValue; }
        }
        #endregion

        #region ToString

        public override string ToString() {
            // Never returns null. A column without a name prints as an empty string.
            return ColumnName ?? String.Empty;
        }

        /// <summary>
        /// The label counterpart of IsVisibleInSettingsForm. It also hides columns linked to
        /// resource or work item data and a wider set of system columns. Password formats are
        /// resolved from the caller's list.
        /// </summary>
        public bool IsVisibleInPrintingLabels(List<BDDataTypeFormats> dataTypeFormats)
        {
            if (!IsVisible || SettingValueType == SettingValueTypes.UNKNOWN)
                return false;

            // Hide values from resources and other linked tables
            if (MappedColumnName != null && MappedColumnName.StartsWith("Resource", StringComparison.InvariantCultureIgnoreCase)) {
                return false;
            }

            // Any mapped table whose name starts with "WorkItem", in any case (for example
            // "WorkItems"), hides the column.
            if (MappedTableName != null && MappedTableName.StartsWith("WorkItem", StringComparison.InvariantCultureIgnoreCase)) {
                return false;
            }

            // For standard columns, only the listed ones are hidden; every other standard column
            // is shown.
            if (StandardColumn.HasValue) {
                switch (StandardColumn.Value) {
                    // Hide the columns which have no value in the labels.
                    case StandardColumns.MyFriend:
                    case StandardColumns.Counter:
                    case StandardColumns.LocationType:
                    case StandardColumns.RFCodeSys:
                    case StandardColumns.ContactSys:
                        return false;
                }
            }
            else {
                // Hide password columns.
                BDDataTypeFormats dataTypeFormat = null;

                // Linear search for the entry whose DataTypeFormatSys matches this column's. With
                // a null list or no match, dataTypeFormat stays null and the password check below
                // does not hide the column.
                if (dataTypeFormats != null)
                    foreach (var item in dataTypeFormats) // In case the passed-in list of data type formats only has globals and not the orgs list of formats.
                        if (item.DataTypeFormatSys == this.DataTypeFormatSys) {
                            dataTypeFormat = item;
                            break;
                        }

                if (dataTypeFormat != null && dataTypeFormat.StringDataFormat == StringDataFormats.Password)
                    return false;

                // Reached only for non-standard columns. This list differs from the settings form:
                // home info other than ShowHomeInfo stays visible, and UserTypeSys is always
                // hidden.
                switch (MappedColumn) {
                    // Hide some system columns which have no value in the settings.
                    case CustomColumnMappedColumn.ContactCurrentValue:
                    case CustomColumnMappedColumn.ContactInvisible:
                    case CustomColumnMappedColumn.MobileCarrierSys:
                    case CustomColumnMappedColumn.ShowHomeInfo:
                    case CustomColumnMappedColumn.SignInTime:
                    case CustomColumnMappedColumn.UserPIN:
                    case CustomColumnMappedColumn.UserTypeSys:
                        return false;
                }
            }

            // Visible unless a rule above hid it.
            return true;
        }

        #endregion
    }

    #region ColumnNameComparer
    /// <summary>
    /// Orders columns by ColumnName, with null columns first. Use it in place of the class's own id
    /// ordering.
    /// </summary>
    public class ColumnNameComparer : IComparer<BDCustomColumns>
    {
        public int Compare(BDCustomColumns x, BDCustomColumns y)
        {
            // A null column sorts before any column, and two nulls are equal.
            if (x == null)
            {
                if (y == null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }

            if (y == null)
            {
                return 1;
            }

            // String.CompareTo uses the current culture. A null y name sorts before any x name.
            return x.ColumnName.CompareTo(y.ColumnName);
        }
    }
    #endregion
}
