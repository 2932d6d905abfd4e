/*
 * Maps each row of the first table in a DataSet, such as the one DASQLite.GetLogs returns, to a
 * TapiLog object that holds one TAPILogs record. The two enums give names to the integers stored
 * in the TAPIMode and TAPILogType columns. Every CompareTo and Compare overload orders logs by
 * TAPILogSys, with null first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace SQLiteLibrary
{
	public class TapiLog : IComparable, IComparable<TapiLog>, IComparer, IComparer<TapiLog>
	{
		private int logSys = 0;
		private DateTime? dateTimeStamp = null;
		private LogTAPIModes? mode = null;
		private LogTAPITypes? logType = null;
		private string details = null;

		public int TAPILogSys
		{
			get { return this.logSys; }
			set { this.logSys = value; }
		}

		public DateTime? Runtime
		{
			get { return this.dateTimeStamp; }
			set { this.dateTimeStamp = value; }
		}

		public LogTAPIModes? TapiMode
		{
			get { return this.mode; }
			set { this.mode = value; }
		}

		public LogTAPITypes? TapiLogType
		{
			get { return this.logType; }
			set { this.logType = value; }
		}

		/// <summary>
		/// Splits the enum name before each capital letter, so CallStateChanged becomes "Call State
		/// Changed"; with no value it returns an empty string.
		/// </summary>
		public string TapiLogTypeStr
		{
			get {
				string str = string.Empty;
				string orginalStr = string.Empty;
				int startIndex = 0;
				if (this.TapiLogType.HasValue)
					orginalStr = this.TapiLogType.Value.ToString();
				// Starting at index 1 keeps the leading capital from producing an empty first
				// piece; the last word is added after the loop.
				for (int i = 1; i < orginalStr.Length; i++)
				{
					if (Char.IsUpper(orginalStr[i]))
					{
						str += orginalStr.Substring(startIndex, i - startIndex) + " ";
						startIndex = i;
					}
				}
				str += orginalStr.Substring(startIndex, orginalStr.Length - startIndex);
				return str;
			}
		}

		public string Details
		{
			get { return this.details; }
			set { this.details = value; }
		}

		private string logLineName;
		public string LogLineName
		{
			get { return this.logLineName; }
			set { this.logLineName = value; }
		}

		/// <summary>
		/// Returns an empty list for a null DataSet or one without tables; only Tables[0] is read.
		/// </summary>
		public static ArrayList Create(DataSet ds)
		{
			ArrayList list = new ArrayList();

			if (ds == null || ds.Tables.Count == 0) return list;

			foreach (DataRow row in ds.Tables[0].Rows)
			{
				TapiLog d = new TapiLog();

				// [#1026] DB Improvement
				d.TAPILogSys = int.Parse(row["TAPILogSys"].ToString());
				d.LogLineName = row["LogLineName"].ToString();
				d.Runtime = (DateTime?)row["Runtime"];
				// Enum.Parse accepts the stored integer as text, so "2" gives LogTAPIModes.Client.
				d.TapiMode = (LogTAPIModes?)Enum.Parse(typeof(LogTAPIModes), row["TAPIMode"].ToString());
				d.TapiLogType = (LogTAPITypes?)Enum.Parse(typeof(LogTAPITypes), row["TAPILogType"].ToString());
				d.Details = row["Details"].ToString();

				list.Add(d);
			}
			return list;
		}

		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged()
		{
			OnPropertyChanged(string.Empty);
		}

		protected void OnPropertyChanged(string name)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(name));
		}

		#region IComparable Members

		/// <summary>
		/// Every overload funnels into Compare(object, object), with this as the left operand.
		/// </summary>
		public int CompareTo(object obj)
		{
			return this.Compare(this, obj);
		}

		#endregion

		#region IComparable<TapiLog> Members

		public int CompareTo(TapiLog other)
		{
			return this.Compare(this, other);
		}

		#endregion

		#region IComparer and IComparer<TapiLog> Members

		/// <summary>
		/// A null or DBNull sorts before any log, and two of them count as equal; a non-null
		/// argument that is not a TapiLog makes the cast throw.
		/// </summary>
		public int Compare(object x, object y)
		{
			if (x == null || x is DBNull)
			{
				if (y == null || y is DBNull)
					return 0;
				return -1;
			}
			else
			{
				if (y == null || y is DBNull)
					return 1;

				return ((TapiLog)x).TAPILogSys.CompareTo(((TapiLog)y).TAPILogSys);
			}
		}

		public int Compare(TapiLog x, TapiLog y)
		{
			return this.Compare((object)x, (object)y);
		}

		#endregion
	}

	//[#1026] DB Improvement
	public enum LogTAPIModes
	{
		All, Server, Client
	}

	//[#1026] DB Improvement
	public enum LogTAPITypes
	{
		All,
		NewCall,
		CallStateChanged,
		AddressStatusChanged,
		UserEvent,
		Error,
		TapiLineChanged,
		LineCallInfoChanged,
		Log,
		ServerRequestSent,
		SendingServerRequest
	}
}
