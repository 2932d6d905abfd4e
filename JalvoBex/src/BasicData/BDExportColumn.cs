using JalvoBex.DataAccess;
using HelperLibrary;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;

namespace JalvoBex.BasicData
{
	/// <summary>
	/// This class represents exported column for some external import/export file
	/// </summary>
	[Serializable]
	public class BDExportColumn : IBasicData, IComparable, IComparable<BDExportColumn>, IComparer<BDExportColumn>, IComparer, ISerializable
	{
		internal int exportColumnSys = -1;
		internal int timecardTemplateSys = -1;
		internal string exportColumnName = null;
		internal string exportColumnInternalName = null;
		internal int exportColumnType;
		internal int order = -1;
		/// <summary>
		/// Columns are excluded from the timecard total unless set otherwise.
		/// </summary>
		internal bool excludedFromTotal = true;
		internal int exportColumnTargetSys = -1;
		internal int settingValueTypeSys = -1;
		internal int dataTypeFormatSys = -1;
		internal string defaultValue = null;
		internal int phoneNumberFormat = -1;
		internal string mappedColumnName = null;

		/// <summary>
		/// Type of exported column
		/// </summary>
		public enum BDExportColumnType
		{
			/// <summary>
			/// Simple custom column information
			/// </summary>
			CUSTOM_COLUMN = 0,
			/// <summary>
			/// Payroll type column - overtime, regular etc
			/// </summary>
			PAYROLL_TYPE = 1,
			/// <summary>
			/// Column with information calculated from timecard rows
			/// </summary>
			CALCULATED_COLUMN = 2
		}

		/// <summary>
		/// Constructor for empty exported column
		/// </summary>
		public BDExportColumn()
		{
		}

		/// <summary>
		/// Constructor for common exported column
		/// </summary>
		/// <param name="columnName">Name of exported column</param>
		/// <param name="columnType">Type of column</param>
		/// <param name="targetColumn">Target column system id - depends on column type</param>
		/// <param name="order">Global order of exported column - if -1 specified, it will be ignored while exporting columns</param>
		/// <param name="internalName"> Internal Name of Exported Column</param>
		public BDExportColumn(string columnName, BDExportColumnType columnType, int targetColumn, int order = -1, string internalName = null)
			: this()
		{
			this.exportColumnType = (int)columnType;
			this.exportColumnName = columnName;
			this.exportColumnTargetSys = targetColumn;
			// An order of -1 marks the column as ignored during export.
			this.order = order;
            this.exportColumnInternalName = internalName;
		}

		/// <summary>
		/// Constructor for exported columns connected to custom column
		/// </summary>
		/// <param name="customColumn">Custom column</param>
		/// <param name="columnType">Type of column</param>
		/// <param name="order">Global order of exported column - if -1 specified, it will be ignored while exporting columns</param>
		/// <param name="internalName">Internal Name of Exported Column</param>
		public BDExportColumn(BDCustomColumns customColumn, BDExportColumnType columnType, int order = -1, string internalName = null)
			: this(customColumn.ColumnName, columnType, customColumn.CustomColumnSys, order, internalName)
		{
			// The customColumn argument must not be null, because the chained constructor reads
			// its members first.
			this.mappedColumnName = customColumn.MappedColumnName;
		}

		/// <summary>
		/// Constructor for deserialization of export column data
		/// </summary>
		/// <param name="info"> Serialized data</param>
		/// <param name="context"> Serialization context</param>
		public BDExportColumn(SerializationInfo info, StreamingContext context)
		{
			// Only type, name and target are restored; every other field keeps its initializer
			// value, such as -1 or null. This matches what GetObjectData writes.
			exportColumnType = info.GetInt32("type");
			exportColumnName = info.GetString("name");
			exportColumnTargetSys = info.GetInt32("target");
		}

		#region Properties

		/// <summary>
		/// Name of exported column
		/// </summary>
		public string ExportColumnName
		{
			get{return this.exportColumnName;}
		}

        /// <summary>
        /// Internal Name of exported column
        /// This gets flagged into (CustomColumnSys:_ Value)
        /// </summary>
        public string ExportColumnInternalName
        {
            get { return this.exportColumnInternalName; }
        }

        /// <summary>
        /// Unique identifier of exported column - if not set, return minus 1
        /// </summary>
        public int ExportColumnSys
		{
			get { return this.exportColumnSys; }
		}

		/// <summary>
		/// Type of column
		/// </summary>
		public BDExportColumnType ExportColumnType
		{
			get { return (BDExportColumnType)this.exportColumnType; }
		}

		/// <summary>
		/// Unique identifer of timecard template
		/// </summary>
		public int TimeCardTemplateSys
		{
			get { return this.timecardTemplateSys; }
		}

        /// <summary>
        /// Global order of exported column - if not set, return minus 1
        /// </summary>
		public int Order
		{
			get { return this.order; }
			set{ this.order = value; }
		}

		/// <summary>
		/// Whether column is excluded from timecard total or not - true if not set
		/// </summary>
		public bool ExcludedFromTotal
        {
		    get { return excludedFromTotal; }
			set { this.excludedFromTotal = value; }
		}

        /// <summary>
        /// Unique identifier of target column, depends on column type - if not set, return minus 1
        /// </summary>
		public int ExportColumnTargetSys
		{
			get { return exportColumnTargetSys; }
		}

		/// <summary>
		/// Type of value in column
		/// </summary>
		public int SettingValueTypeSys
		{
			get { return settingValueTypeSys; }
		}

		/// <summary>
		/// Unique identifier of data type format
		/// </summary>
		public int DataTypeFormatSys
		{
			get { return dataTypeFormatSys; }
		}

		/// <summary>
		/// Default exported value when we cannot format original timecard value according to specified format
		/// </summary>
		public string DefaultValue
		{
			get { return defaultValue; }
		}

		/// <summary>
		/// Required phone number format - if not needed, return minus 1
		/// </summary>
		public int PhoneNumberFormat
		{
			get { return phoneNumberFormat; }
		}

		/// <summary>
		/// Column name that is mapped with this column - for on phone label printing
		/// </summary>
		public string MappedColumnName
		{
			get { return mappedColumnName; }
		}

		/// <summary>
		/// Initialize object
		/// </summary>
		/// <param name="row"></param>
		public void Initialize(DataRow row)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Unique identifier of object
		/// </summary>
		public int Sys
		{
			get { return this.ExportColumnSys; }
		}

		/// <summary>
		/// Name of exported column
		/// </summary>
		public string Name
		{
			get { return this.ExportColumnName; }
		}

		/// <summary>
		/// Not used property
		/// </summary>
		bool IBasicData.CurrentValue
		{
			get { return true; }
		}

		#endregion

        #region IComparable,IComparer methods

        /// <summary>
        /// Compare object with another
        /// </summary>
        /// <param name="obj"> Object</param>
        /// <returns> Integer value</returns>
        public int CompareTo(object obj)
        {
            return Compare(this, obj);
        }

        /// <summary>
        /// Compare object with another export column
        /// </summary>
        /// <param name="other"> Export column</param>
        /// <returns> Integer value</returns>
        public int CompareTo(BDExportColumn other)
        {
            return Compare(this, other);
        }

        /// <summary>
        /// Compare export column with another export column
        /// </summary>
        /// <param name="x"> Export column </param>
        /// <param name="y"> Export column </param>
        /// <returns> Integer value</returns>
        public int Compare(BDExportColumn x, BDExportColumn y)
        { 
            return Compare((object)x, (object)y);
        }

        /// <summary>
        /// Compare export column with another object
        /// </summary>
        /// <param name="x"> x Object</param>
        /// <param name="y"> y Object</param>
        /// <returns> Integer value</returns>
        public int Compare(object x, object y)
        {
            if (x == null || x is DBNull)
                if (y == null || y is DBNull)
                    return 0;
                else
                    return -1;
            if (y == null || y is DBNull)
                return 1;

            BDExportColumn xCol = (BDExportColumn)x;
            BDExportColumn yCol = (BDExportColumn)y;

            // Unordered columns (order -1) go last, whichever side they are on.
            if (xCol.order == -1 || yCol.order == -1)
                return (xCol.order == -1 ? 1 : 0) - (yCol.order == -1 ? 1 : 0);

            return xCol.Order.CompareTo(yCol.Order);
        }

        #endregion

        /// <summary>
        /// Returns export column name
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return ExportColumnName;
        }

        /// <summary>
        /// Check whether given object has the same content as this one
        /// </summary>
        /// <param name="obj">Object to compare to</param>
        /// <returns>True if objects are equal</returns>
        public override bool Equals(object obj)
        {
            // Equality uses name, target and type, while the hash uses only type and target; equal
            // objects therefore always share a hash code.
            if (obj is BDExportColumn)
                return ((BDExportColumn)obj).Name == Name && ((BDExportColumn)obj).ExportColumnTargetSys == ExportColumnTargetSys && ((BDExportColumn)obj).ExportColumnType == ExportColumnType;
            // For any non-column object this falls back to reference equality.
            return base.Equals(obj);
        }

        /// <summary>
        /// Returns object hash code
        /// </summary>
        /// <returns>Object hash code</returns>
        public override int GetHashCode()
        {
            // Example: type 1 with target 5 gives a hash of 1 ^ 5 = 4.
            return exportColumnType ^ exportColumnTargetSys;
        }

        /// <summary>
        /// Serializes export column data
        /// </summary>
        /// <param name="info"> Serialized data</param>
        /// <param name="context"> Serialization context</param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The keys must match those read by the deserialization constructor.
            info.AddValue("type", (int)ExportColumnType);
            info.AddValue("target", ExportColumnTargetSys);
            info.AddValue("name", ExportColumnName);
        }
    }
}
