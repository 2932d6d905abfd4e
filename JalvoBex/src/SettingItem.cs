/*
 * Holds one configurable setting as three string layers: a default, an organization value and a
 * user value. It converts between those strings and typed objects according to SettingValueType.
 * The typed Ex properties read through the layers: a user value that converts to null falls back
 * to the organization value, and that falls back to the default. Setting the organization or user
 * string raises a cancellable Changing event whose handlers may replace the value, then stores it,
 * sets a change flag and raises Changed. Two static methods do all conversion, dispatching first
 * on two column-layout setting types and then on the value type, with helpers that lengthen older,
 * shorter column lists.
 */
using System;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;

using HelperLibrary;
using Newtonsoft.Json;

namespace JalvoBex
{
    /// <summary>
    /// Implements IComparable and both the generic and non-generic IComparer, so items can be
    /// sorted directly or passed as a comparer. Every comparison path ends in Compare(object,
    /// object).
    /// </summary>
    public class SettingItem : IComparable, System.Collections.IComparer, IComparer<SettingItem>, ISettingItem, ICloneable
    {
        /// <summary>
        /// Joins and splits multi-part values such as fonts, sizes, points and column lists. The
        /// column readers split on a literal ',' rather than this constant, so changing it here
        /// would not change them.
        /// </summary>
        protected const string Separator = ",";
        protected static DAEncryption daEnc = new DAEncryption();
     
        /// <summary>
        /// Raised before a user value is stored. Handlers receive the proposed string in the event
        /// args and can cancel the change or replace the value.
        /// </summary>
        public event EventHandler<CancelEventArgs<string>> UserSettingValueChanging;
        public event EventHandler<CancelEventArgs<string>> OrganizationUserSettingValueChanging;

        /// <summary>
        /// Raised after a user value is stored and UserValueChanged is set. It is not raised when
        /// the new string equals the old one or when a handler cancelled.
        /// </summary>
        public event EventHandler<EventArgs> UserSettingValueChanged;
        /// <summary>
        /// Also raised when Locked changes, not only when the organization value changes.
        /// </summary>
        public event EventHandler<EventArgs> OrganizationUserSettingValueChanged;

        private int settingGroupSys = 0;
        private int position;
        private string defaultValue;
        private string description;
        private string organizationUserSettingValue;
        private string userSettingValue;
        private bool locked = false;
        private bool visible = false;
        /// <summary>
        /// Within this instance the class only ever sets this to true; clearing it is left to
        /// callers through the property.
        /// </summary>
        private bool organizationValueChanged = false;
        private bool userValueChanged = false;
        private bool encrypted = false;

        private SettingTypes settingType;
        private SettingValueTypes settingValueType;

        private object tag = null;


        public bool Encrypted
        {
            get { return encrypted; }
            set { encrypted = value; }
        }

        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        public bool UserValueChanged
        {
            get { return userValueChanged; }
            set { userValueChanged = value; }
        }
        public bool OrganizationValueChanged
        {
            get { return organizationValueChanged; }
            set { organizationValueChanged = value; }
        }

        public SettingValueTypes SettingValueType
        {
            get { return settingValueType; }
            set { settingValueType = value; }
        }
        public SettingTypes SettingType
        {
            get { return settingType; }
            set { settingType = value; }
        }

        public int SettingGroupSys
        {
            get { return settingGroupSys; }
            set { settingGroupSys = value; }
        }
        public int Position
        {
            get { return position; }
            set { position = value; }
        }
        public string DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }
        /// <summary>
        /// Converts with the current SettingValueType and SettingType, so changing either of them
        /// changes how the same stored string is read.
        /// </summary>
        public virtual object DefaultValueEx
        {
            get { return ConvertToValueType(DefaultValue); }
            set { DefaultValue = ConvertValueToString(value); }
        }
        public string Description
        {
            // Falls back to the SettingType name when no description was assigned, so the result
            // is never null.
            get { return description ?? SettingType.ToString(); }
            set { description = value; }
        }

        public string OrganizationUserSettingValue
        {
            get { return organizationUserSettingValue; }
            set
            {
                // Uses string equality, so re-assigning the same text, including null over null,
                // returns before any event and leaves OrganizationValueChanged as it was.
                if (organizationUserSettingValue == value) return;

                var e = new CancelEventArgs<string>(value);
                OnOrganizationUserSettingValueChanging(e);
                if (e.Cancel) return;
                // The stored value is read back from e.Tag after the handlers run, so a handler
                // that changes Tag changes what is stored.
                value = e.Tag;

                organizationUserSettingValue = value;

                // The flag is set before the Changed event fires, so handlers already see it as
                // true.
                OrganizationValueChanged = true;

                OnOrganizationUserSettingValueChanged();
            }
        }
        /// <summary>
        /// Virtual so a derived item can intervene before the handlers. All handlers share one args
        /// object and run in subscription order, so a later handler sees an earlier one's Cancel
        /// and Tag.
        /// </summary>
        protected virtual void OnOrganizationUserSettingValueChanging(CancelEventArgs<string> e)
        {
            if (OrganizationUserSettingValueChanging != null)
            {
                OrganizationUserSettingValueChanging(this, e);
                if (e.Cancel) return;
            }
        }
        protected virtual void OnOrganizationUserSettingValueChanged()
        {
            if (OrganizationUserSettingValueChanged != null) OrganizationUserSettingValueChanged(this, EventArgs.Empty);
        }
        /// <summary>
        /// The setter converts with ConvertValueToString and assigns through the string property,
        /// so the Changing and Changed events and the change flag all apply.
        /// </summary>
        public virtual object OrganizationUserSettingValueEx
        {
            // Falls back only when conversion yields null, which happens when the stored string is
            // null. An empty string converts to the type's empty value, such as 0, false or an
            // empty Size, and does not fall back.
            get { return ConvertToValueType(OrganizationUserSettingValue) ?? DefaultValueEx; }
            set { OrganizationUserSettingValue = ConvertValueToString(value); }
        }

        public string UserSettingValue
        {
            get { return userSettingValue; }
            set
            {
                if (userSettingValue == value) return;

                var e = new CancelEventArgs<string>(value);
                OnUserSettingValueChanging(e);
                if (e.Cancel) return;
                value = e.Tag;

                userSettingValue = value;

                UserValueChanged = true;

                OnUserSettingValueChanged();
            }
        }
        protected virtual void OnUserSettingValueChanging(CancelEventArgs<string> e)
        {
            if (UserSettingValueChanging != null)
            {
                UserSettingValueChanging(this, e);
                if (e.Cancel) return;
            }
        }
        protected virtual void OnUserSettingValueChanged()
        {
            if (UserSettingValueChanged != null) UserSettingValueChanged(this, EventArgs.Empty);
        }
        public virtual object UserSettingValueEx
        {
            // Example for an Int setting: with the user value null, the organization value "5" and
            // the default "0", the result is 5. A user value of "7" gives 7 whatever the other
            // layers hold.
            get { return ConvertToValueType(UserSettingValue) ?? OrganizationUserSettingValueEx; }
            set { UserSettingValue = ConvertValueToString(value); }
        }

        public virtual bool Locked
        {
            get { return locked; }
            set
            {
                // A change of Locked counts as an organization-level change. It sets
                // OrganizationValueChanged and raises OrganizationUserSettingValueChanged, but it
                // raises no Changing event, so it cannot be cancelled.
                if (locked == value) return;
                locked = value;
                OrganizationValueChanged = true;

                OnOrganizationUserSettingValueChanged();
            }
        }
        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        public SettingItem()
        {
        }

        /// <summary>
        /// Sets only the identity and display fields. All values stay null, so every Ex property
        /// returns null until a default or a value is assigned.
        /// </summary>
        public SettingItem(SettingTypes settingType, SettingValueTypes settingValueType, string description, bool visible)
        {
            SettingType = settingType;
            SettingValueType = settingValueType;
            Description = description;
            Visible = visible;
        }

        /// <summary>
        /// The instance forms use this item's own SettingValueType and SettingType. They are
        /// virtual, so a derived item can change conversion for all Ex properties at once.
        /// </summary>
        public virtual string ConvertValueToString(object value)
        {
            return ConvertValueToString(SettingValueType, value, SettingType);
        }
        public virtual object ConvertToValueType(string value)
        {
            return ConvertToValueType(SettingValueType, value, SettingType);
        }

        /// <summary>
        /// Null stays null, so a cleared value stays distinct from an empty one. An empty string is
        /// returned before any cast, so no branch below ever receives one. The setting types for
        /// column sizes and display indexes take precedence over the value type.
        /// </summary>
        internal static string ConvertValueToString(SettingValueTypes type, object value, SettingTypes settingType)
        {
            if (value == null) return null;
            if (value is String && value.ToString().Length == 0) return String.Empty;

            if (settingType == SettingTypes.StandardColumnsSize)
            {
                return ConvertValueToString_StandardColumnsSize(value);
            }
            else if (settingType == SettingTypes.StandardColumnsDisplayIndex)
            {
                return ConvertValueToString_StandardColumnsDisplayIndex(value);
            }            

            switch (type)
            {
                case SettingValueTypes.Bool:
                case SettingValueTypes.Int:
                case SettingValueTypes.Long:
                case SettingValueTypes.Double:
                    // Relies on ToString of the boxed value, for example 42 becomes "42".
                    return value.ToString();

                case SettingValueTypes.DateTime:
                case SettingValueTypes.Date:
                case SettingValueTypes.Time:
                    // Stored as a tick count: a value one second after DateTime.MinValue becomes
                    // "10000000". The reader takes any text that parses as a long as ticks.
                    return ((DateTime)value).Ticks.ToString();

                case SettingValueTypes.TimeSpan:
                    // Stored as ticks, so one minute becomes "600000000".
                    return ((TimeSpan)value).Ticks.ToString();

                case SettingValueTypes.Font:
                    Font fnt = (Font)value;
                    // The order is name, size, style, unit, charset, vertical, joined by
                    // Separator, the size in the invariant culture so that a decimal comma does
                    // not split it. The reader splits on the same separator, so a font name
                    // containing a comma would break the split.
                    return String.Format("{1}{0}{2}{0}{3}{0}{4}{0}{5}{0}{6}", Separator, fnt.Name, fnt.Size.ToString(System.Globalization.CultureInfo.InvariantCulture), (int)fnt.Style, (int)fnt.Unit, fnt.GdiCharSet, fnt.GdiVerticalFont);

                case SettingValueTypes.Color:
                    // ToArgb packs alpha, red, green and blue into one signed int, so opaque red
                    // gives "-65536". A named colour loses its name and reads back as a plain ARGB
                    // colour.
                    return ((Color)value).ToArgb().ToString();

                case SettingValueTypes.Size:
                    Size sz = (Size)value;
                    // Size(800, 600) becomes "800,600"; Point below uses the same X,Y form.
                    return String.Format("{1}{0}{2}", Separator, sz.Width, sz.Height);
                
                case SettingValueTypes.Point:
                    Point pt = (Point)value;
                    return String.Format("{1}{0}{2}", Separator, pt.X, pt.Y);

                case SettingValueTypes.BoardDockPositions:
                    // A string is taken as a member name after its spaces are removed. Each enum
                    // branch then stores the integer value rather than the name.
                    if (value is String) value = (BoardDockPositions)Enum.Parse(typeof(BoardDockPositions), Convert.ToString(value).Replace(" ", String.Empty));
                    return ((int)((BoardDockPositions)value)).ToString();

                case SettingValueTypes.ScheduleViewTypes:
                    if (value is String) value = (ScheduleViewTypes)Enum.Parse(typeof(ScheduleViewTypes), Convert.ToString(value).Replace(" ", String.Empty));
                    return ((int)((ScheduleViewTypes)value)).ToString();

                case SettingValueTypes.LeftMouseClickFunctions:
                    if (value is String) value = (LeftMouseClickFunctions)Enum.Parse(typeof(LeftMouseClickFunctions), Convert.ToString(value).Replace(" ", String.Empty));
                    return ((int)((LeftMouseClickFunctions)value)).ToString();

                case SettingValueTypes.GuestPopupNotificationMode:
                    if (value is String) value = (GuestPopupNotificationMode)Enum.Parse(typeof(GuestPopupNotificationMode), Convert.ToString(value).Replace(" ", String.Empty));
                    return ((int)((GuestPopupNotificationMode)value)).ToString();

                case SettingValueTypes.FormWindowState:
                    // For example, both "Maximized" and FormWindowState.Maximized produce "2".
                    if (value is String) value = (FormWindowState)Enum.Parse(typeof(FormWindowState), Convert.ToString(value).Replace(" ", String.Empty));
                    return ((int)((FormWindowState)value)).ToString();

                case SettingValueTypes.FontStyle:
                    if (value is String) value = (FontStyle)Enum.Parse(typeof(FontStyle), Convert.ToString(value).Replace(" ", String.Empty));
                    return ((int)((FontStyle)value)).ToString();

                case SettingValueTypes.Statuses:
                case SettingValueTypes.Locations:
                case SettingValueTypes.DefaultViews:
                case SettingValueTypes.Users:
                case SettingValueTypes.Groups:
                case SettingValueTypes.StatusTypes:
                case SettingValueTypes.StatusesWithPreviousandCurrent:
                case SettingValueTypes.StatusesWithAll:
                case SettingValueTypes.GroupsWithAllandMyFriends:
                case SettingValueTypes.StatusesWithPrevious:
                case SettingValueTypes.Filters:
                case SettingValueTypes.Calendars:
                case SettingValueTypes.UserTypes:
                case SettingValueTypes.FileViewer:
                    // Stored as plain integers. The unboxing cast throws InvalidCastException for
                    // strings or for other numeric types such as long.
                    return ((int)value).ToString();

                case SettingValueTypes.ButtonFormatTypes:
                    if (value is String) value = (ButtonFormatTypes)Enum.Parse(typeof(ButtonFormatTypes), Convert.ToString(value).Replace(" ", String.Empty));
                    return ((int)((ButtonFormatTypes)value)).ToString();

                case SettingValueTypes.SynchronizationInterface:
                    if (value is String) value = (SynchronizationInterface)Enum.Parse(typeof(SynchronizationInterface), Convert.ToString(value).Replace(" ", String.Empty));
                    return ((int)((SynchronizationInterface)value)).ToString();

                case SettingValueTypes.NoteTypes:
                    if (value is String) value = (NoteTypes)Enum.Parse(typeof(NoteTypes), Convert.ToString(value).Replace(" ", String.Empty));
                    return ((int)((NoteTypes)value)).ToString();

				case SettingValueTypes.ExitButtonOptions:
					if (value is String) value = (ExitButtonOptions)Enum.Parse(typeof(ExitButtonOptions), Convert.ToString(value).Replace(" ", String.Empty));
					return ((int)((ExitButtonOptions)value)).ToString();
				
				case SettingValueTypes.MiniViewBackgroundColorOptions:
					if (value is String) value = (GlobalLibrary.MiniViewBackgroundColorOptions)Enum.Parse(typeof(GlobalLibrary.MiniViewBackgroundColorOptions), Convert.ToString(value).Replace(" ", String.Empty));
					return ((int)((GlobalLibrary.MiniViewBackgroundColorOptions)value)).ToString();

                case SettingValueTypes.StandardViewColumns:
                    return ConvertValueToString_StandardViewColumns(value);

                case SettingValueTypes.Dictionary_int_bool:
                    return ConvertValueToString_Dictionary_int_bool(value);

                case SettingValueTypes.Dictionary_int_int:
                    return ConvertValueToString_Dictionary_int_int(value);

                case SettingValueTypes.ToolbarButtons:
                case SettingValueTypes.ToolbarShowHideButtons:
                     // Toolbar lists are held in memory as ", "-joined text and in storage as
                     // ";"-joined text, so "A, B" is stored as "A;B". The reader reverses this.
                     return Convert.ToString(value).Replace(", ", ";");
                case SettingValueTypes.GuestViewColumns:
                case SettingValueTypes.ResourceViewColumns:
                case SettingValueTypes.WorkListViewColumns:
                    // All three view-column types share one JSON writer. On the read side all
                    // three go through ConvertToValueType_GuestViewColumns, which yields a
                    // string-keyed dictionary.
                    return ConvertValueToString_ViewColumns(value);

                default:
                    // Value types without a branch are stored with ToString.
                    // CallHistoryDirectionOptions lands here, so its value is written by name, and
                    // ParseEnum on the read side accepts defined names directly.
                    return value.ToString();
            }
        }
        /// <summary>
        /// Inverse of the writer. Most branches map an empty string to the type's empty value
        /// instead of throwing.
        /// </summary>
        internal static object ConvertToValueType(SettingValueTypes type, string value, SettingTypes settingType)
        {
            try
            {
                // This check runs before the column setting types, so those also return null for a
                // null string.
                if (value == null) return value;

                if (settingType == SettingTypes.StandardColumnsSize)
                {
                    return ConvertToValueType_StandardColumnsSize(value);
                }
                else if (settingType == SettingTypes.StandardColumnsDisplayIndex)
                {
                    return ConvertToValueType_StandardColumnsDisplayIndex(value);
                }

                switch (type)
                {
                    case SettingValueTypes.Bool:
                        // Empty text reads as false; any other text is passed to
                        // AdvConvert.ToBoolean.
                        if (value.Length == 0) return false;
                        return AdvConvert.ToBoolean(value);

                    case SettingValueTypes.Int:
                        if (value.Length == 0) return 0;
                        int iv;
                        if (int.TryParse(value, out iv)) return iv;

                        double d = Convert.ToDouble(value);
                        return Convert.ToInt32(d > int.MaxValue ? int.MaxValue : d);

                    case SettingValueTypes.Long:
                        if (value.Length == 0) return 0L;

                        long v;
                        // Same scheme as Int for 64-bit values: whole-number text parses directly,
                        // and fractional text is rounded through double.
                        if (long.TryParse(value, out v)) return v;

                        double d1 = Convert.ToDouble(value);
                        return Convert.ToInt64(d1 > long.MaxValue ? long.MaxValue : d1);

                    case SettingValueTypes.Double:
                        if (value.Length == 0) return 0.0;
                        return Convert.ToDouble(value);

                    case SettingValueTypes.DateTime:
                    case SettingValueTypes.Date:
                    case SettingValueTypes.Time:
                        // Empty text gives a DateTime of zero ticks.
                        if (value.Length == 0) return new DateTime();
                        // Whole-number text is taken as ticks, matching the writer. Any other
                        // text, such as a formatted date, is parsed by Convert.ToDateTime in the
                        // current culture.
                        if (long.TryParse(value, out v)) return new DateTime(Convert.ToInt64(value));
                        else return Convert.ToDateTime(value);

                    case SettingValueTypes.TimeSpan:
                        if (value.Length == 0) return new TimeSpan();
                        // Only tick counts are accepted here; any other text throws
                        // FormatException, which is rewrapped below.
                        return new TimeSpan(Convert.ToInt64(value));

                    case SettingValueTypes.Font:
                        if (value.Length == 0) return SystemFonts.DefaultFont;
                        // Text with the separator must carry all six parts the writer produces, or
                        // indexing throws IndexOutOfRangeException. Text without a separator is
                        // taken as a bare family name at SystemFonts.DefaultFont.Size.
                        if (value.Contains(Separator))
                        {
                            string[] fontParts = value.Split(new string[] { Separator }, StringSplitOptions.RemoveEmptyEntries);
                            // Reads the size in the invariant culture, matching the writer. Style
                            // and unit are read as integers and cast back to their enums.
                            return new Font(fontParts[0], (float)Convert.ToDouble(fontParts[1], System.Globalization.CultureInfo.InvariantCulture), (FontStyle)Convert.ToInt32(fontParts[2]), (GraphicsUnit)Convert.ToInt32(fontParts[3]), Convert.ToByte(fontParts[4]), AdvConvert.ToBoolean(fontParts[5]));
                        }
                        else
                            return new Font(value, SystemFonts.DefaultFont.Size);

                    case SettingValueTypes.Color:
                        // Empty text gives SystemColors.ControlText rather than Color.Empty.
                        if (value.Length == 0) return SystemColors.ControlText;
                        return Color.FromArgb(Convert.ToInt32(value));

                    case SettingValueTypes.Size:
                        if (value.Length == 0) return new Size();
                        // "800,600" becomes Size(800, 600). RemoveEmptyEntries drops blank parts,
                        // so text with fewer than two numbers throws IndexOutOfRangeException.
                        string[] sizeParts = value.Split(new string[] { Separator }, StringSplitOptions.RemoveEmptyEntries);
                        return new Size(Convert.ToInt32(sizeParts[0]), Convert.ToInt32(sizeParts[1]));

                    case SettingValueTypes.Point:
                        if (value.Length == 0) return new Point();
                        string[] pointParts = value.Split(new string[] { Separator }, StringSplitOptions.RemoveEmptyEntries);
                        return new Point(Convert.ToInt32(pointParts[0]), Convert.ToInt32(pointParts[1]));

                    case SettingValueTypes.ScheduleViewTypes:
                        // The enum readers go through ParseEnum, which accepts either the stored
                        // integer or a member name.
                        return ParseEnum<ScheduleViewTypes>(value);

                    case SettingValueTypes.BoardDockPositions:
                        return ParseEnum<BoardDockPositions>(value);

                    case SettingValueTypes.LeftMouseClickFunctions:
                        return ParseEnum<LeftMouseClickFunctions>(value);

                    case SettingValueTypes.GuestPopupNotificationMode:
                        return ParseEnum<GuestPopupNotificationMode>(value);

                    case SettingValueTypes.FormWindowState:
                        return ParseEnum<FormWindowState>(value);

                    case SettingValueTypes.FontStyle:
                        return ParseEnum<FontStyle>(value);

                    case SettingValueTypes.Statuses:
                    case SettingValueTypes.Locations:
                    case SettingValueTypes.DefaultViews:
                    case SettingValueTypes.Users:
                    case SettingValueTypes.Groups:
                    case SettingValueTypes.StatusTypes:
                    case SettingValueTypes.StatusesWithPreviousandCurrent:
                    case SettingValueTypes.StatusesWithAll:
                    case SettingValueTypes.GroupsWithAllandMyFriends:
                    case SettingValueTypes.StatusesWithPrevious:
                    case SettingValueTypes.Filters:
                    case SettingValueTypes.Calendars:
                    case SettingValueTypes.UserTypes:
                    case SettingValueTypes.FileViewer:
                        if (value.Length == 0) return 0;
                        // Text that starts with a letter is read as a boolean word and mapped to 1
                        // or 0. Any other text must be an integer.
                        if (Char.IsLetter(value[0])) value = AdvConvert.ToBoolean(value) ? "1" : "0";
                        return Convert.ToInt32(value);

                    case SettingValueTypes.ButtonFormatTypes:
                        return ParseEnum<ButtonFormatTypes>(value);

                    case SettingValueTypes.SynchronizationInterface:
                        return ParseEnum<SynchronizationInterface>(value);

                    case SettingValueTypes.NoteTypes:
                        return ParseEnum<NoteTypes>(value);

                    case SettingValueTypes.ExitButtonOptions:
                        return ParseEnum<ExitButtonOptions>(value);

					case SettingValueTypes.MiniViewBackgroundColorOptions:
						return ParseEnum<GlobalLibrary.MiniViewBackgroundColorOptions>(value);

					case SettingValueTypes.StandardViewColumns:
					    return ConvertToValueType_StandardViewColumns(value);

					case SettingValueTypes.Dictionary_int_bool:
					    return ConvertToValueType_Dictionary_int_bool(value);

					case SettingValueTypes.Dictionary_int_int:
					    return ConvertToValueType_Dictionary_int_int(value);
                    
                    case SettingValueTypes.ToolbarButtons:
                    case SettingValueTypes.ToolbarShowHideButtons:
						// Turns the stored ";"-joined list back into ", "-joined text, so "A;B"
						// becomes "A, B".
						return value.Replace(";", ", ");

                    case SettingValueTypes.CallHistoryDirectionOptions:
                        return ParseEnum<GlobalLibrary.CallHistoryDirectionOptions>(value);

                    case SettingValueTypes.GuestViewColumns:
                    case SettingValueTypes.ResourceViewColumns:
                    case SettingValueTypes.WorkListViewColumns:
                        return ConvertToValueType_GuestViewColumns(value);

                    default:
                        // Unhandled value types return the stored string itself as their typed
                        // value.
                        return value;
                }
            }
            catch (FormatException ex)
            {
                // Only FormatException is rewrapped, with the value type and the text appended and
                // the original kept as the inner exception. Overflow, cast and index errors
                // propagate unchanged.
                throw new FormatException(String.Format("{0}{1}ValueType: {2}, Value: {3}", ex.Message, Environment.NewLine, type, value), ex);
            }
        }
        /// <summary>
        /// Empty text gives default(T), the zero value of the enum. Text that starts with a letter
        /// and names a defined member parses by name, case-sensitively as Enum.IsDefined is. Other
        /// letter-first text is read as a boolean word and becomes 1 or 0. Numeric text goes
        /// through Enum.ToObject, which accepts numbers that name no member. So "Maximized" and "2"
        /// both give FormWindowState.Maximized.
        /// </summary>
        protected static T ParseEnum<T>(string value)
        {
            if (String.IsNullOrEmpty(value)) return default(T);

            if (Char.IsLetter(value[0]))
            {
                if (Enum.IsDefined(typeof(T), value)) return (T)Enum.Parse(typeof(T), value);
                else
                    value = AdvConvert.ToBoolean(value) ? "1" : "0";
            }

            return (T)Enum.ToObject(typeof(T), Convert.ToInt32(value));
        }

        /// <summary>
        /// The "as" cast passes null on to DABoard.List2String whenever the value is not an int[].
        /// </summary>
        protected static string ConvertValueToString_StandardColumnsDisplayIndex(object value)
        {
            return DABoard.List2String(value as int[], Separator);
        }
        /// <summary>
        /// Pads a stored display-index list to one entry per standard column. Missing positions get their own index,
        /// so appended columns keep their natural order.
        /// </summary>
        protected static int[] ConvertToValueType_StandardColumnsDisplayIndex(string value)
        {
            string[] s;
            const int numberOfCols = (int)StandardColumns.COUNT;
            ArrayList<int> ar = new ArrayList<int>(numberOfCols);
            
            if (value == null) value = string.Empty;
            // Splits on ',', the same character as Separator. A part that is not numeric throws
            // FormatException.
            s = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int j = 0; j < s.Length; j++)
                ar.Add(Convert.ToInt32(s[j]));

            while (ar.Count < 6) ar.Add(ar.Count);

            // Six entries, including shorter lists padded with their own indexes, are read as a
            // layout without the leading column. Index 0 is inserted for it and every stored index
            // moves up by one. Example: "2,0,1" pads to [2,0,1,3,4,5] and becomes [0,3,1,2,4,5,6].
            // Empty text gives the identity order 0 up to COUNT-1.
            if (ar.Count == 6)
            {
                ar.Insert(0, 0);

                for (int j = 1; j < ar.Count; j++)
                {
                    ar[j] = ar[j] + 1;
                }
            }

            // Each missing column gets its own index, 7, 8 and onward. Lists already longer than
            // numberOfCols are left at full length.
            while (ar.Count < numberOfCols)
                ar.Add(ar.Count);

            return ar.ToArray();
        }

        /// <summary>
        /// As with display indexes, a value that is not an int[] reaches List2String as null.
        /// </summary>
        protected static string ConvertValueToString_StandardColumnsSize(object value)
        {
            return DABoard.List2String(value as int[], Separator);
        }
        /// <summary>
        /// Pads a stored column-width list to one entry per standard column, migrating shorter layouts from earlier
        /// column sets by inserting default widths where new columns were added.
        /// </summary>
        protected static int[] ConvertToValueType_StandardColumnsSize(string value)
        {
            string[] s;
            const int numberOfCols = (int)StandardColumns.COUNT;
            ArrayList<int> ar = new ArrayList<int>(numberOfCols);

            // Null or empty text ends up as six widths of 100 before the migration steps.
            if (value == null) value = "";
            s = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int j = 0; j < s.Length; j++)
                ar.Add(Convert.ToInt32(s[j]));

            while (ar.Count < 6) ar.Add(100);

            // A six-column layout gains a width of 30 at index 0, which shifts every stored width
            // one column right, as the display-index reader does with index 0.
            if (ar.Count == 6) ar.Insert(0, 30);

            // With seven entries, numberOfCols - 7 >= 13 and 7 < 27, so ten widths are inserted, giving
            // 17. Their insertion indexes depend on each other, so reordering these lines changes
            // which stored width lands in which column.
            if ((numberOfCols - ar.Count) >= 13 && ar.Count < 27)
            {
                // Inserting at Count - 1 puts the new width just before the last stored one. With
                // [a0..a6] this gives [a0..a5, 170, a6], and the next line gives [a0..a5, 170,
                // 100, a6], so the last stored width stays last.
                ar.Insert(ar.Count >= 1 ? (ar.Count - 1) : 0, 170);
                ar.Insert(ar.Count >= 1 ? (ar.Count - 1) : 0, 100);
                ar.Insert(3, 100);
                ar.Insert(3, 100);
                ar.Insert(3, 100);
                ar.Insert(3, 100);
                ar.Insert(2, 100);
                ar.Insert(2, 100);
                ar.Insert(2, 100);
                ar.Insert(1, 100);
            }

            // A 17-entry list passes this check (numberOfCols - 17 >= 3) and becomes 20. Lists of 27 or
            // more entries skip both migration blocks and are only padded.
            if ((numberOfCols - ar.Count) >= 3 && ar.Count < 27)
            {
                ar.Add(150);
                ar.Insert(4, 150);
                ar.Insert(13, 100);
            }

            // Any column still missing gets a width of 100.
            while (ar.Count < numberOfCols)
                ar.Add(100);

            return ar.ToArray();
        }

		/// <summary>
		/// Null or empty text is returned unchanged. Other text must be a JSON object and is
		/// deserialized into a Dictionary&lt;string, object&gt;.
		/// </summary>
		protected static object ConvertToValueType_GuestViewColumns(string value)
		{
		    if (string.IsNullOrEmpty(value)) return value;
		    return JsonConvert.DeserializeObject<Dictionary<string, object>>(value);
		}

        protected static object ConvertToValueType_StandardViewColumns(string value)
        {
            string[] s;
            const int numberOfCols = (int)StandardColumns.COUNT;
            ArrayList<bool> ar = new ArrayList<bool>(numberOfCols);
            StringBuilder sb = new StringBuilder();

            // Null or empty text is returned unchanged. Text that starts with a letter is taken to
            // be a name list already and is returned unchanged too.
            if (String.IsNullOrEmpty(value)) return value;
            if (Char.IsLetter(value[0])) return value;

            // Each numeric part is a flag, and any positive number means visible.
            s = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int j = 0; j < s.Length; j++)
                ar.Add(Convert.ToInt32(s[j]) > 0);

            // A six-flag layout gains a visible first column. Unlike the size reader, shorter
            // lists are not padded to six first.
            if (ar.Count == 6) ar.Insert(0, true);

            // Uses the same insertion positions as the size reader, and every inserted column
            // starts hidden.
            if ((numberOfCols - ar.Count) >= 13 && ar.Count < 27)
            {
                ar.Insert(ar.Count >= 1 ? (ar.Count - 1) : 0, false);
                ar.Insert(ar.Count >= 1 ? (ar.Count - 1) : 0, false);
                ar.Insert(3, false);
                ar.Insert(3, false);
                ar.Insert(3, false);
                ar.Insert(3, false);
                ar.Insert(2, false);
                ar.Insert(2, false);
                ar.Insert(2, false);
                ar.Insert(1, false);
            }

            if ((numberOfCols - ar.Count) >= 3 && ar.Count < 27)
            {
                ar.Add(false);
                ar.Insert(4, false);
                ar.Insert(13, false);
            }

            while (ar.Count < 24)
                ar.Add(false);

            // A list that has exactly 24 entries here gets one more hidden column; after that, the
            // list is padded to numberOfCols.
            if (ar.Count == 24)
                ar.Add(false);

            while (ar.Count < numberOfCols)
                ar.Add(false);

            // Only visible columns are emitted, as StandardColumns names joined by ", ". Flags set
            // at indexes 0 and 2 give the names of members 0 and 2. A list with no visible flag
            // yields an empty string.
            for (int j = 0; j < ar.Count; j++)
            {
                StandardColumns scol = (StandardColumns)j;
                if (ar[j])
                    sb.Append(sb.Length == 0 ? scol.ToString() : ", " + scol.ToString());
            }
            return sb.ToString();
        }

        /// <summary>
        /// Parses ";"-separated "key=value" pairs into a MapArrayList through BinaryAdd. A value of
        /// 1 means true and any other integer means false. Pairs without exactly two non-empty
        /// parts are skipped, and non-numeric parts throw FormatException. ";3=1;5=0;" gives 3 to
        /// true and 5 to false. Null or empty text gives an empty map, never null.
        /// </summary>
        public static object ConvertToValueType_Dictionary_int_bool(string value)
        {
            MapArrayList<int, bool> dict = new MapArrayList<int, bool>();

            if (!String.IsNullOrEmpty(value))
            {
                string[] sKvps = value.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var item in sKvps)
                {
                    string[] sKvp = item.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                    if (sKvp != null && sKvp.Length == 2)
                        dict.BinaryAdd(Convert.ToInt32(sKvp[0]), sKvp.Length > 1 ? Convert.ToInt32(sKvp[1]) == 1 : false);
                }
            }

            return dict;
        }
        /// <summary>
        /// Same pair format with integer values, so ";3=10;4=20;" maps 3 to 10 and 4 to 20.
        /// </summary>
        public static object ConvertToValueType_Dictionary_int_int(string value)
        {
            MapArrayList<int, int> dict = new MapArrayList<int, int>();

            if (!String.IsNullOrEmpty(value))
            {
                string[] sKvps = value.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var item in sKvps)
                {
                    string[] sKvp = item.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                    if (sKvp != null && sKvp.Length == 2)
                        dict.BinaryAdd(Convert.ToInt32(sKvp[0]), Convert.ToInt32(sKvp[1]));
                }
            }

            return dict;
        }

        /// <summary>
        /// Serializes whatever object it receives with JsonConvert, the form
        /// ConvertToValueType_GuestViewColumns reads back.
        /// </summary>
        protected static string ConvertValueToString_ViewColumns(object value)
        {
            if (value == null) return String.Empty;
            return JsonConvert.SerializeObject(value);
        }
        /// <summary>
        /// Inverse of ConvertToValueType_StandardViewColumns: it always writes one flag per standard column, for
        /// example "Name, Status" becomes 1s at those enum indexes and 0s elsewhere. Names outside
        /// 0..COUNT-1 are dropped, and an unknown name throws from Enum.Parse.
        /// </summary>
        protected static string ConvertValueToString_StandardViewColumns(object value)
        {
            if (value == null) return String.Empty;
            string s;
            bool[] ar = new bool[(int)StandardColumns.COUNT];
            StringBuilder sb = new StringBuilder();
            StandardColumns stdCol;

            // Names are split on Separator and trimmed, so both the plain comma-joined form and
            // the ", "-joined form from the reader are accepted.
            foreach (string column in Convert.ToString(value).Split(new string[] { Separator }, StringSplitOptions.RemoveEmptyEntries))
            {
                stdCol = (StandardColumns)Enum.Parse(typeof(StandardColumns), column.Trim());
                if ((int)stdCol >= 0 && (int)stdCol < ar.Length)
                    ar[(int)stdCol] = true;
            }

            // Every slot is written, so the output always has exactly COUNT flags joined by
            // Separator.
            foreach (bool item in ar)
            {
                s = item ? "1" : "0";
                sb.Append(sb.Length == 0 ? s : Separator + s);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Writes a leading ";" and then "key=flag;" per pair, so 3 to true and 5 to false give
        /// ";3=1;5=0;". The reader's RemoveEmptyEntries drops the empty pieces. A value that is not
        /// a MapArrayList&lt;int, bool&gt; throws InvalidCastException.
        /// </summary>
        public static string ConvertValueToString_Dictionary_int_bool(object value)
        {
            if (value == null) return String.Empty;

            StringBuilder sb = new StringBuilder(";");
            foreach (MapItem<int, bool> item in (MapArrayList<int, bool>)value)
                sb.Append(String.Format("{0}={1};", item.Key, item.Value ? 1 : 0));

            return sb.ToString();
        }
        /// <summary>
        /// Same layout with integer values, for example ";3=10;4=20;".
        /// </summary>
        public static string ConvertValueToString_Dictionary_int_int(object value)
        {
            if (value == null) return String.Empty;

            StringBuilder sb = new StringBuilder(";");
            foreach (MapItem<int, int> item in (MapArrayList<int, int>)value)
                sb.Append(String.Format("{0}={1};", item.Key, item.Value));

            return sb.ToString();
        }

        /// <summary>
        /// Passing null makes the virtual overload create a plain SettingItem. A derived type can
        /// override that overload and pass its own instance to be filled the same way.
        /// </summary>
        public object Clone() { return Clone(null); }
        protected virtual ISettingItem Clone(ISettingItem itm)
        {
            if (itm == null) itm = new SettingItem();
            itm.DefaultValue = DefaultValue;
            itm.Description = Description;
            itm.Encrypted = Encrypted;
            itm.Locked = Locked;
            // Values are copied through the property setters, so any handler already attached to a
            // passed-in itm can cancel or alter them.
            itm.OrganizationUserSettingValue = OrganizationUserSettingValue;
            itm.Position = Position;
            itm.SettingGroupSys = SettingGroupSys;
            itm.SettingType = SettingType;
            itm.SettingValueType = SettingValueType;
            // Tag is copied as a reference, so a copy shares the same tag object with the source.
            itm.Tag = Tag;
            itm.UserSettingValue = UserSettingValue;
            itm.Visible = Visible;
            // On a new SettingItem the Locked and value setters set both change flags to true.
            // These last two assignments overwrite the flags with the source's, so the copy
            // reports the same change state; copying them earlier would leave them true.
            itm.OrganizationValueChanged = OrganizationValueChanged;
            itm.UserValueChanged = UserValueChanged;

            return itm;
        }

        public int CompareTo(object obj) { return Compare(this, obj); }
        public int Compare(SettingItem x, SettingItem y) { return Compare((object)x, (object)y); }
        /// <summary>
        /// Null and DBNull order before any item and are equal to each other. Otherwise both
        /// arguments are cast to SettingItem, so any other type throws InvalidCastException. Items
        /// compare only by the underlying value of SettingType, ignoring Position and all values.
        /// </summary>
        public int Compare(object x, object y)
        {
            if (x == null || x is System.DBNull)
            {
                if (y == null || y is System.DBNull) return 0;
                else return -1;
            }
            else
            {
                if (y == null || y is System.DBNull) return 1;
            }
            return ((SettingItem)x).SettingType.CompareTo(((SettingItem)y).SettingType);
        }

        public override string ToString()
        {
            // Shows the raw stored strings without any conversion or fallback.
            return String.Format("Type= {0}, ValueType= {1}, OrganizationValue= {2}, UserValue= {3}", SettingType, SettingValueType, OrganizationUserSettingValue, UserSettingValue);
        }
    }
}
