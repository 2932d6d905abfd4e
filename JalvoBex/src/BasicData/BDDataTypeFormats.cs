/*
 * Describes one display format for values of a setting value type and turns a stored .NET DateTime
 * format into separate date and time parts. Both split methods try the format against the empty
 * string, standard one-letter specifiers and custom patterns in a fixed order, taking culture
 * patterns from DateTimeFormatInfo.CurrentInfo. The first method accepts only the DateTime type
 * and also returns a separator. The second method is for DateTime controls: it accepts the Date,
 * Time and DateTime types, expands specifiers into full culture patterns, shortens long dates and
 * can drop seconds. Create builds lists from a DataSet, and the comparers order instances by
 * DataTypeFormatSys.
 */
using System;
using System.Data;
using JalvoBex.DataAccess;
using HelperLibrary;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace JalvoBex.BasicData
{
	/// <summary>
	/// Format information used when display setting values of certain type
	/// </summary>
	public class BDDataTypeFormats : IComparable, IComparable<BDDataTypeFormats>, IComparer, IComparer<BDDataTypeFormats>, IBasicData
	{
		private int dataTypeFormatSys;
		/// <summary>
		/// Unique identifier of DataTypeFormat
		/// </summary>
		public int DataTypeFormatSys
		{
			get { return this.dataTypeFormatSys; }
			set { this.dataTypeFormatSys = value; }
		}

		private int settingValueTypeSys;
		/// <summary>
		/// System identifier of value type
		/// </summary>
		public int SettingValueTypeSys
		{
			get { return settingValueTypeSys; }
			set { settingValueTypeSys = value; }
		}

		private string dataTypeFormatName;
		/// <summary>
		/// Name of format
		/// </summary>
		public string DataTypeFormatName
		{
			get { return dataTypeFormatName; }
			set { dataTypeFormatName = value; }
		}

		private string format;
		/// <summary>
		/// .NET format to use when displaying value
		/// </summary>
		public string Format
		{
			get { return format; }
			set { format = value; }
		}


		/// <summary>
		/// Data type of format in value type enum
		/// </summary>
		public SettingValueTypes SettingValueType
		{
			// Plain cast with no range check, so a stored id that is not an enum member comes back
			// as an undefined SettingValueTypes value.
			get { return (SettingValueTypes)this.SettingValueTypeSys; }
		}

		/// <summary>
		/// Type of string data format
		/// </summary>
		public StringDataFormats StringDataFormat
		{
			get
			{
				// Non-string types, and string types with a null or empty Format, all map to
				// Default without parsing.
				if (this.SettingValueType != SettingValueTypes.String || string.IsNullOrEmpty(this.Format))
					return StringDataFormats.Default;

				// The parse ignores case, but Format must be a member name of StringDataFormats;
				// any other text makes Enum.Parse throw instead of falling back to Default.
				return (StringDataFormats)Enum.Parse(typeof(StringDataFormats), this.Format, true);
			}
		}


		/// <summary>
		/// Tries split custom date format into 2 parts - date and time part
		/// </summary>
		/// <param name="dateFormat">Extracted date part of format</param>
		/// <param name="timeFormat">Extracted time part of format</param>
		/// <param name="separator">Separator for date and time separator</param>
		/// <returns>True if the format was split, false if there is no way to split DateTime format</returns>
		public bool TrySplitDateTimeFormat(out string dateFormat, out string timeFormat, out string separator)
		{
			// Each false return leaves all three outputs null, because they are cleared before any
			// check.
			dateFormat = null;
			timeFormat = null;
			separator = null;

			// A null Format or a non-DateTime type fails here, and "U" is also rejected further
			// down, so callers must handle false.
			if (this.SettingValueType != SettingValueTypes.DateTime || this.Format == null)
				return false;

			// An empty format is treated as the general pattern, short date plus long time, joined
			// by one space.
			if (this.Format == "")
			{
				dateFormat = DateTimeFormatInfo.CurrentInfo.ShortDatePattern;
				timeFormat = DateTimeFormatInfo.CurrentInfo.LongTimePattern;
				separator = " ";
			}
			else if (this.Format == "f")
			{
				dateFormat = DateTimeFormatInfo.CurrentInfo.LongDatePattern;
				timeFormat = DateTimeFormatInfo.CurrentInfo.ShortTimePattern;
				separator = " ";
			}
			else if (this.Format == "F")
			{
				dateFormat = DateTimeFormatInfo.CurrentInfo.LongDatePattern;
				timeFormat = DateTimeFormatInfo.CurrentInfo.LongTimePattern;
				separator = " ";
			}
			else if (this.Format == "U")
				return false;
			else if (this.Format == "g")
			{
				dateFormat = DateTimeFormatInfo.CurrentInfo.ShortDatePattern;
				timeFormat = DateTimeFormatInfo.CurrentInfo.ShortTimePattern;
				separator = " ";
			}
			else if (this.Format == "R")
			{
				// With the invariant pattern "ddd, dd MMM yyyy HH':'mm':'ss 'GMT'", the split is
				// at the first "yy " found inside "yyyy ". That gives the date "ddd, dd MMM yyyy"
				// and the time "HH':'mm':'ss 'GMT'".
				if (DateTimeFormatInfo.CurrentInfo.RFC1123Pattern.Contains("yy "))
				{
					dateFormat = DateTimeFormatInfo.CurrentInfo.RFC1123Pattern.Substring(0, DateTimeFormatInfo.CurrentInfo.RFC1123Pattern.IndexOf("yy ") + "yy".Length);
					timeFormat = DateTimeFormatInfo.CurrentInfo.RFC1123Pattern.Substring(DateTimeFormatInfo.CurrentInfo.RFC1123Pattern.IndexOf("yy ") + "yy ".Length);
					separator = " ";
				}
				else
					return false;
			}
			else if (this.Format == "s")
			{
				if (DateTimeFormatInfo.CurrentInfo.SortableDateTimePattern.Contains("'T'"))
				{
					// The +3 keeps the quoted 'T' at the end of the date part. With
					// "yyyy'-'MM'-'dd'T'HH':'mm':'ss", the date is "yyyy'-'MM'-'dd'T'", the time
					// is "HH':'mm':'ss", and the separator is still a space.
					dateFormat = DateTimeFormatInfo.CurrentInfo.SortableDateTimePattern.Substring(0, DateTimeFormatInfo.CurrentInfo.SortableDateTimePattern.IndexOf("'T'") + 3);
					timeFormat = DateTimeFormatInfo.CurrentInfo.SortableDateTimePattern.Substring(DateTimeFormatInfo.CurrentInfo.SortableDateTimePattern.IndexOf("'T'") + 3);
					separator = " ";
				}
				else
					return false;
			}
			else if (this.Format == "u")
			{
				if (DateTimeFormatInfo.CurrentInfo.UniversalSortableDateTimePattern.Contains("dd "))
				{
					// With "yyyy'-'MM'-'dd HH':'mm':'ss'Z'", the split is after "dd ". The date is
					// "yyyy'-'MM'-'dd" and the time keeps the trailing 'Z'.
					dateFormat = DateTimeFormatInfo.CurrentInfo.UniversalSortableDateTimePattern.Substring(0, DateTimeFormatInfo.CurrentInfo.UniversalSortableDateTimePattern.IndexOf("dd ") + "dd".Length);
					timeFormat = DateTimeFormatInfo.CurrentInfo.UniversalSortableDateTimePattern.Substring(DateTimeFormatInfo.CurrentInfo.UniversalSortableDateTimePattern.IndexOf("dd ") + 3);
					separator = " ";
				}
				else
					return false;
			}
			else if (this.Format == "d" || this.Format == "D" || this.Format == "M" || this.Format == "Y" || Format.EndsWith("yy"))
			{
				// Date-only formats are passed through whole, with an empty time and separator.
				// This check runs before the "yy " search, so "dd.MM.yyyy" lands here rather than
				// being split.
				dateFormat = this.Format;
				timeFormat = string.Empty;
				separator = string.Empty;
			}
			else if (this.Format == "t" || this.Format == "T" || this.Format.ToLower().StartsWith("hh:"))
			{
				// "t", "T" and any custom pattern starting with "hh:" in either case, such as
				// "HH:mm", count as time-only and are passed through unchanged.
				dateFormat = string.Empty;
				timeFormat = this.Format;
				separator = string.Empty;
			}
			else if (this.Format.Contains("yy "))
			{
				// Splits a custom pattern at its first "yy ". For "dd.MM.yyyy HH:mm", IndexOf
				// returns 8, so the date is Substring(0, 10) = "dd.MM.yyyy" and the time is
				// Substring(11) = "HH:mm".
				dateFormat = Format.Substring(0, Format.IndexOf("yy ") + "yy".Length);
				timeFormat = Format.Substring(Format.IndexOf("yy ") + "yy ".Length);
				separator = " ";
			}
			else
				return false;

			// Reached only from branches that assigned all three outputs.
			return true;
		}


        /// <summary>
        /// Tries split custom date format into 2 parts - date and time part
        /// for server side DateTime controls
        /// </summary>
        /// <param name="removeSeconds">Whether seconds should be removed from time part</param>
        /// <param name="dateFormat">Extracted date part of format</param>
        /// <param name="timeFormat">Extracted time part of format</param>
        /// <returns>True if the format was split, false if there is no way to split DateTime format</returns>
        public bool TrySplitDateTimeFormatForDateTimeControls(bool removeSeconds, out string dateFormat, out string timeFormat)
        {
            dateFormat = null;
            timeFormat = null;

            // The null check comes before the type check; any type other than Date, Time or
            // DateTime falls through to the final false.
            if (this.Format == null)
                return false;

            if (this.SettingValueType == SettingValueTypes.DateTime || this.SettingValueType == SettingValueTypes.Time || this.SettingValueType == SettingValueTypes.Date)
            {
                if (this.Format == "")
                {
                    dateFormat = DateTimeFormatInfo.CurrentInfo.ShortDatePattern;
                    timeFormat = DateTimeFormatInfo.CurrentInfo.LongTimePattern;
                }
                else if (this.Format == "f")
                {
                    dateFormat = DateTimeFormatInfo.CurrentInfo.LongDatePattern;
                    timeFormat = DateTimeFormatInfo.CurrentInfo.ShortTimePattern;

                    // Long dates are shortened by dropping the weekday and abbreviating the month.
                    // For example "dddd, MMMM d, yyyy" becomes "MMM d, yyyy", and Trim removes
                    // leftover spaces when "dddd" stood alone.
                    dateFormat = dateFormat.Replace("dddd, ", string.Empty).Replace("dddd", string.Empty).Replace("MMMM", "MMM").Trim();
                }
                else if (this.Format == "F")
                {
                    dateFormat = DateTimeFormatInfo.CurrentInfo.LongDatePattern;
                    timeFormat = DateTimeFormatInfo.CurrentInfo.LongTimePattern;

                    dateFormat = dateFormat.Replace("dddd, ", string.Empty).Replace("dddd", string.Empty).Replace("MMMM", "MMM").Trim();
                }
                else if (this.Format == "U")
                    return false;
                else if (this.Format == "g")
                {
                    dateFormat = DateTimeFormatInfo.CurrentInfo.ShortDatePattern;
                    timeFormat = DateTimeFormatInfo.CurrentInfo.ShortTimePattern;
                }
                else if (this.Format == "R")
                {
                    if (DateTimeFormatInfo.CurrentInfo.RFC1123Pattern.Contains("yy "))
                    {
                        dateFormat = DateTimeFormatInfo.CurrentInfo.RFC1123Pattern.Substring(0, DateTimeFormatInfo.CurrentInfo.RFC1123Pattern.IndexOf("yy ") + "yy".Length);
                        timeFormat = DateTimeFormatInfo.CurrentInfo.RFC1123Pattern.Substring(DateTimeFormatInfo.CurrentInfo.RFC1123Pattern.IndexOf("yy ") + "yy ".Length);

                        // The weekday prefix and the literal 'GMT' are removed, leaving "dd MMM
                        // yyyy" and "HH':'mm':'ss" for the invariant pattern.
                        dateFormat = dateFormat.Replace("ddd, ", string.Empty);
                        timeFormat = timeFormat.Replace(" 'GMT'", string.Empty);
                    }
                    else
                        return false;
                }
                else if (this.Format == "s")
                {
                    if (DateTimeFormatInfo.CurrentInfo.SortableDateTimePattern.Contains("'T'"))
                    {
                        // Unlike the first method, the quoted 'T' belongs to neither part. With
                        // "yyyy'-'MM'-'dd'T'HH':'mm':'ss", the parts are "yyyy'-'MM'-'dd" and
                        // "HH':'mm':'ss".
                        dateFormat = DateTimeFormatInfo.CurrentInfo.SortableDateTimePattern.Substring(0, DateTimeFormatInfo.CurrentInfo.SortableDateTimePattern.IndexOf("'T'"));
                        timeFormat = DateTimeFormatInfo.CurrentInfo.SortableDateTimePattern.Substring(DateTimeFormatInfo.CurrentInfo.SortableDateTimePattern.IndexOf("'T'") + "'T'".Length);
                    }
                    else
                        return false;
                }
                else if (this.Format == "u")
                {
                    if (DateTimeFormatInfo.CurrentInfo.UniversalSortableDateTimePattern.Contains("dd "))
                    {
                        dateFormat = DateTimeFormatInfo.CurrentInfo.UniversalSortableDateTimePattern.Substring(0, DateTimeFormatInfo.CurrentInfo.UniversalSortableDateTimePattern.IndexOf("dd ") + "dd".Length);
                        timeFormat = DateTimeFormatInfo.CurrentInfo.UniversalSortableDateTimePattern.Substring(DateTimeFormatInfo.CurrentInfo.UniversalSortableDateTimePattern.IndexOf("dd ") + "dd ".Length);

                        // Drops the literal 'Z' suffix so only the clock fields remain in the time
                        // part.
                        timeFormat = timeFormat.Replace("'Z'", string.Empty);
                    }
                    else
                        return false;
                }
                else if (this.Format == "d")
                {
                    // "d" and "D" are expanded into culture patterns here, whereas the first
                    // method hands back the one-letter specifier itself.
                    dateFormat = DateTimeFormatInfo.CurrentInfo.ShortDatePattern;
                    timeFormat = string.Empty;
                }
                else if (this.Format == "D")
                {
                    dateFormat = DateTimeFormatInfo.CurrentInfo.LongDatePattern;
                    timeFormat = string.Empty;

                    dateFormat = dateFormat.Replace("dddd, ", string.Empty).Replace("dddd", string.Empty).Replace("MMMM", "MMM").Trim();
                }
                else if (this.Format == "M" || this.Format == "Y")
                    return false;
                else if (Format.EndsWith("yy"))
                {
                    // "M" and "Y" were rejected just above. Any other custom pattern ending in
                    // "yy" is used whole as a date-only format.
                    dateFormat = this.Format;
                    timeFormat = string.Empty;
                }
                else if (this.Format == "t")
                {
                    dateFormat = string.Empty;
                    // "t" and "T" are also expanded into the culture's short and long time
                    // patterns.
                    timeFormat = DateTimeFormatInfo.CurrentInfo.ShortTimePattern;
                }
                else if (this.Format == "T")
                {
                    dateFormat = string.Empty;
                    timeFormat = DateTimeFormatInfo.CurrentInfo.LongTimePattern;
                }
                else if (this.Format.ToLower().StartsWith("hh:"))
                {
                    dateFormat = string.Empty;
                    timeFormat = this.Format;
                }
                else if (this.Format.Contains("yy "))
                {
                    // Same first-"yy " split as the first method, with no separator returned.
                    dateFormat = Format.Substring(0, Format.IndexOf("yy ") + "yy".Length);
                    timeFormat = Format.Substring(Format.IndexOf("yy ") + "yy ".Length);
                }
                else
                {
                    return false;
                }

                // Removes the seconds field both raw and quoted. With ":" as TimeSeparator,
                // "h:mm:ss tt" loses ":ss" to become "h:mm tt", and "HH':'mm':'ss" loses "':'ss"
                // to become "HH':'mm".
                if (removeSeconds && !string.IsNullOrEmpty(timeFormat) && timeFormat.Contains("ss"))
                {
                    timeFormat = timeFormat.Replace(DateTimeFormatInfo.CurrentInfo.TimeSeparator + "ss", string.Empty).Replace(string.Format("'{0}'ss", DateTimeFormatInfo.CurrentInfo.TimeSeparator), string.Empty);
                }

                // Every recognised branch for the three accepted types ends here with both outputs
                // assigned.
                return true;
            }

            return false;
        }
        

		/// <summary>
		/// Default constructor
		/// </summary>
		public BDDataTypeFormats()
		{
		}

		/// <summary>
		/// Create list of objects
		/// </summary>
		/// <param name="ds">DataSet that contains data for objects</param>
		/// <returns>List of objects</returns>
		public static ArrayList<BDDataTypeFormats> Create(DataSet ds)
		{
			// A null DataSet, or one without tables, yields an empty list rather than null.
			ArrayList<BDDataTypeFormats> dataTypeFormatList = new ArrayList<BDDataTypeFormats>();
			if (ds == null || ds.Tables.Count == 0)
				return dataTypeFormatList;

			// Row-to-object mapping is delegated entirely to the generic data-access helper.
			dataTypeFormatList.AddRange(DataAccessBase<BDDataTypeFormats>.StaticListFromDataSet(ds));

			return dataTypeFormatList;
		}

		#region IComparable & IComparer Members

		/// <summary>
		/// IComparable interface implementation
		/// </summary>
		/// <param name="obj">Object to compare to</param>
		/// <returns>-1, 0 or 1, depends on comparison result</returns>
		public int CompareTo(object obj)
		{
			// Both CompareTo overloads route through Compare with this instance as the left
			// operand.
			return this.Compare(this, obj);
		}

		/// <summary>
		/// IComparable interface implementation
		/// </summary>
		/// <param name="other">Object to compare to</param>
		/// <returns>-1, 0 or 1, depends on comparison result</returns>
		public int CompareTo(BDDataTypeFormats other)
		{
			return this.Compare(this, other);
		}

		/// <summary>
		/// IComparer interface implementation 
		/// for Generics objects
		/// </summary>
		/// <param name="x">Object to compare to</param>
		/// <param name="y">Object to compare to</param>
		/// <returns>-1, 0 or 1, depends on comparison result</returns>
		public int Compare(object x, object y)
		{
			// Null and DBNull sort before any instance, and two of them compare equal.
			if (x == null || x is DBNull)
				if (y == null || y is DBNull)
					return 0;
				else
					return -1;
			if (y == null || y is DBNull)
				return 1;

			// Ordering uses DataTypeFormatSys alone, so formats that share an id compare as equal.
			// Any argument that is not a BDDataTypeFormats fails the cast with
			// InvalidCastException.
			return ((BDDataTypeFormats)x).DataTypeFormatSys.CompareTo(((BDDataTypeFormats)y).DataTypeFormatSys);
		}

		/// <summary>
		/// IComparer interface implementation
		/// for Generics objects
		/// </summary>
		/// <param name="x">Object to compare to</param>
		/// <param name="y">Object to compare to</param>
		/// <returns>-1, 0 or 1, depends on comparison result</returns>
		public int Compare(BDDataTypeFormats x, BDDataTypeFormats y)
		{
			// The typed overload boxes both arguments so the null, DBNull and id rules above apply
			// unchanged.
			return Compare((object)x, (object)y);
		}

		#endregion

        #region IBasicData Members


        void IBasicData.Initialize(DataRow row)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        int IBasicData.Sys
        {
            get
            {
                // IBasicData identity maps onto the format id and name.
                return DataTypeFormatSys;
            }
        }

        string IBasicData.Name
        {
            get
            {
                return DataTypeFormatName;
            }
        }

        bool IBasicData.CurrentValue
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
                
            }
        }

        #endregion

        public override string ToString()
        {
            // A null name displays as an empty string instead of null.
            return DataTypeFormatName ?? string.Empty;
        }
    }
}
