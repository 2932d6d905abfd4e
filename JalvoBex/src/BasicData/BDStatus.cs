using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using HelperLibrary;
using GlobalLibrary;
using System.Drawing;

namespace JalvoBex.BasicData
{
	/// <summary>
	/// BDStatus - Basic Data for status information
	/// </summary>
	[Serializable]
	public class BDStatus : IBasicData
	{
		#region statics
		/// <summary>
		/// Marker texts that ParseFormatedComment removes from a stored comment before splitting
		/// out its parts.
		/// </summary>
		public const string AutoStatusUpdate = "(Auto Status Update)";
		public const string ReturnTimeExpired = "(Return Time Expired)";
		#endregion

		#region members
		internal bool counter = false;
		/// <summary>
		/// -1 marks a value that has not been loaded; the accessors return it unchanged.
		/// </summary>
		internal int statusSys = -1;
		internal string status;
		internal DateTime? dateDeleted = null;
		internal int deletedByUserSys = -1;
		internal int locationSys = -1;
		internal string statusPictureLocation;
		internal int sequence = -1;
		internal int statusTypeSys = -1;
		internal bool paid = false;
		internal int colorSys = -1;
		internal bool columnLocked = false;
		internal bool defaultReturnTime = false;
		internal int defaultReturnTimeDuration = -1;
		internal bool defaultReturnTimeCustomizable = false;
		internal bool clearFieldsAfterFirstSelect = false;
		internal bool checkInAllResources = false;
		internal bool counterCustomizable = false;
		internal bool requireComment = false;
		internal bool requireReturnTime = false;
		internal string statusTypeName;
		internal string colorCode;
		internal int counterColorSys = -1;
		internal string counterColorCode;
		internal int sortOrder = -1;
		#endregion

		#region accessors

		/// <summary>
		/// This is used to indicate if this event is unavailable status or not.
		/// </summary>
		public bool Counter { get { return counter; } }

		/// <summary>
		/// StatusSys - ID of a status
		/// </summary>
		public int StatusSys { get { return statusSys; } }

		/// <summary>
		/// Date of a status was deleted
		/// </summary>
		public DateTime? DateDeleted { get { return dateDeleted; } }

		/// <summary>
		/// ID of a user who deleted a status
		/// </summary>
		public int DeletedByUserSys { get { return deletedByUserSys; } }

		/// <summary>
		/// Location ID of a user who deleted a status
		/// </summary>
		public int LocationSys { get { return locationSys; } }

		/// <summary>
		/// Name of a status
		/// </summary>
		public string Status{ get { return status; } }

		/// <summary>
		/// File name and, or, file path of a picture used for a status
		/// </summary>
		public string StatusPictureLocation { get { return statusPictureLocation; } }

		/// <summary>
		/// Display order of a status
		/// </summary>
		public int Sequence{ get { return sequence; } }

		/// <summary>
		/// Status type (Available, Office, Not Available, Counter) of a status
		/// </summary>
		public int StatusTypeSys{ get { return statusTypeSys; } }

		/// <summary>
		/// Indicates if we should prompt for a rate when changing a user to this status
		/// </summary>
		public bool Paid { get { return paid; } }

		/// <summary>
		/// ID of a color for a status
		/// </summary>
		public int ColorSys { get { return colorSys; } }

		/// <summary>
		/// Indicates if an event column is locked or not
		/// </summary>
		public bool ColumnLocked { get { return columnLocked; } }

		/// <summary>
		/// Indicate if default return time is enabled for a status
		/// </summary>
		public bool DefaultReturnTime { get { return defaultReturnTime; } }

		/// <summary>
		/// Duration of default return time for a status. If DefaultReturnTime = false,
		/// the value we return doesn't mean anything; otherwise, the value indicates
		/// the default duration (in seconds)for this status.
		/// </summary>
		public int DefaultReturnTimeDuration { get { return defaultReturnTimeDuration; } }

		/// <summary>
		/// Indicates if default return time is customizable for a particular
		/// users
		/// </summary>
		public bool DefaultReturnTimeCustomizable { get { return defaultReturnTimeCustomizable; } }

		/// <summary>
		/// Indicates if we clear respective fields in the event detail form after change
		/// status of each single user
		/// </summary>
		public bool ClearFieldsAfterFirstSelect { get { return clearFieldsAfterFirstSelect; } }


		/// <summary>
		/// Indicates that this status should apply to all resources currently checked into
		/// the selected event. 
		/// </summary>
		public bool CheckInAllResources { get { return checkInAllResources; } }


		/// <summary>
		/// Indicates that counter can be customizable
		/// </summary>
		public bool CounterCustomizable { get { return counterCustomizable; } }

		/// <summary>
		/// Indicates counter color id
		/// </summary>
		public int CounterColorSys { get { return counterColorSys; } }

		/// <summary>
		/// Indicates if this status needs to have a comment when it's applied
		/// </summary>
		public bool RequireComment { get { return requireComment; } }


		/// <summary>
		/// Indicates if this status requires return time to be entered
		/// </summary>
		public bool RequireReturnTime { get { return requireReturnTime; } }


		/// <summary>
		/// Status type name of a status
		/// </summary>
		public string StatusTypeName { get { return statusTypeName; } }

		/// <summary>
		/// Color code of a status
		/// </summary>
		public Color ColorCode
		{
			// Stored codes may lack the leading "#". "FF8080" is tried as "#FF8080" first, and
			// when that fails the raw text is parsed, e.g. a named colour. If both fail, the
			// exception from the second attempt reaches the caller.
			get
			{
				try
				{
					return ColorTranslator.FromHtml("#" + colorCode);
				}
				catch
				{
					return ColorTranslator.FromHtml(colorCode);
				}
			}
		}

		/// <summary>
		/// Counter color code of a status
		/// </summary>
		public Color CounterColorCode
		{
			// Same two-step parse as ColorCode, applied to the counter colour.
			get
			{
				try
				{
					return ColorTranslator.FromHtml("#" + counterColorCode);
				}
				catch
				{
					return ColorTranslator.FromHtml(counterColorCode);
				}
			}
		}

		/// <summary>
		/// To support old XE color codes from legacy purpose
		/// </summary>
		public int SortOrder { get { return sortOrder; } }

		#endregion

		#region Chks

		/// <summary>
		/// GetStatusType
		/// </summary>
		public GlobalLibrary.StatusTypes StatusType
		{
			// Type IDs that are not defined in StatusTypes map to None, so an unknown ID from data
			// never becomes an undefined enum value.
			get
			{
				if (Enum.IsDefined(typeof(GlobalLibrary.StatusTypes), this.StatusTypeSys))
				{
					return (GlobalLibrary.StatusTypes)this.StatusTypeSys;
				}
				return GlobalLibrary.StatusTypes.None;
			}
		}
		#endregion

		#region methods
		public void Initialize(DataRow row)
		{
			// Statuses are not filled from a DataRow here; this always throws.
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Caculate and generate default return time.
		/// </summary>
		public DateTime? GetDefaultReturnTime()
		{
			return GetDefaultReturnTime(null);
		}

		/// <summary>
		/// Caculate and generate default return time.
		/// </summary>
		public DateTime? GetDefaultReturnTime(DateTime? initialDT)
		{
			// Return time rules: when the default is off, initialDT comes back unchanged. When it
			// is on with a positive duration, that many seconds are added to initialDT, or to now
			// when initialDT is null, e.g. 1800 added to 09:00 gives 09:30. When it is on with a
			// duration of zero or less, the result is null even if initialDT was given.
			DateTime? dt;

			if (DefaultReturnTime)
			{
				if (DefaultReturnTimeDuration > 0)
				{
					if (initialDT != null)
						dt = ((DateTime)initialDT).AddSeconds(Convert.ToDouble(DefaultReturnTimeDuration));
					else
						dt = DateTime.Now.AddSeconds(Convert.ToDouble(DefaultReturnTimeDuration));
				}
				else
					dt = null;
			}
			else
				dt = initialDT;

			return dt;
		}

		#endregion

		#region static methods

		/// <summary>
		/// Gets a formated comment string based on the parameters provided.
		/// </summary>
		/// <param name="location">Holds the location string.</param>
		public static string GetFormatedComment(string location, string originalComment, string customerLocation, string receptionistComment)
		{
			// Holds the final formated comment.
			string formatedComment = string.Empty;

			// Trim the comments.
			if (originalComment != null) originalComment = originalComment.Trim();
			if (receptionistComment != null) receptionistComment = receptionistComment.Trim();

			// Builds "[location] comment {customerLocation} (receptionistComment)", skipping empty
			// parts and putting single spaces only between parts that are present. For example
			// ("HQ", "Lunch", null, "back soon") gives "[HQ] Lunch (back soon)".
			// ParseFormatedComment depends on this bracket order.
			if(!string.IsNullOrEmpty(location))
				formatedComment += string.Format("[{0}]", location);
			if(!string.IsNullOrEmpty(originalComment))
				formatedComment += string.Format("{0}{1}", formatedComment.Length == 0 ? string.Empty : " ", originalComment);
			if(!string.IsNullOrEmpty(customerLocation))
				formatedComment += string.Format("{0}{1}", formatedComment.Length == 0 ? string.Empty : " ", "{" + customerLocation + "}");
			if(!string.IsNullOrEmpty(receptionistComment))
				formatedComment += string.Format("{0}({1})", formatedComment.Length == 0 ? string.Empty : " ", receptionistComment);

			return formatedComment;
		}

		/// <summary>
		/// Parses a formated comment string to its other respective parts
		/// </summary>
		/// <param name="formatedComment">Holds the formated comment.</param>
		/// <param name="location">Holds the location string on out. </param>
		public static string ParseFormatedComment(string formatedComment, out string location, out string customerLocation, out string receptionistComment)
		{
			// Reverses GetFormatedComment. The receptionist part is taken off the end before the
			// customer location, because "(...)" is written after "{...}". If a part itself holds
			// its own bracket characters, the split can go wrong.
			string comment = formatedComment;

			// first remove the automatic text
			if (comment != null)
			{
				// Only the last occurrence of each marker is removed, and the space next to it
				// stays.
				int markerIndex = comment.LastIndexOf(AutoStatusUpdate);
				if (markerIndex >= 0)
				{
					comment = comment.Remove(markerIndex, AutoStatusUpdate.Length);
				}

				markerIndex = comment.LastIndexOf(ReturnTimeExpired);
				if (markerIndex >= 0)
				{
					comment = comment.Remove(markerIndex, ReturnTimeExpired.Length);
				}
			}

			// if comment starts with "[" then what comes before "]" is the location
			if (comment != null && comment.StartsWith("["))
				location = RemoveStringBetween("[", "]", ref comment, false);
			else 
				location = string.Empty;
			
			// if comment ends with ")" then what comes between "(" and ")" is the receptionist comment
			if (comment != null && comment.EndsWith(")"))
				receptionistComment = RemoveStringBetween("(", ")", ref comment, true);
			else
				receptionistComment = string.Empty;

			// if comment ends with "}" then what comes between "{" and "}" is the customer location
			if (comment != null && comment.EndsWith("}"))
				customerLocation = RemoveStringBetween("{", "}", ref comment, true);
			else
				customerLocation = string.Empty;

			// The remaining comment is trimmed only if a part was cut out; it is null when the
			// input was null.
			return comment;
		}

		/// <summary>
		/// This function removes all the characters in str between startFlag
		/// and endFlag. This function also strips off the string in str.
		/// Depending on where the search for te startFlag begins (from 
		/// begining of from end), lastOne can be true or false. If it's false
		/// (search from the begining) the the first occurence of startFlag will
		/// end at its first occurence of endFlag. If it's true (search from the
		/// end), the the last occurence of startFlag will end at its first 
		/// occurence of endFlag.
		/// </summary>
		public static string RemoveStringBetween(string startFlag, string endFlag, ref string str, bool lastOne)
		{
			// Returns the text between the flags and removes the flags and that text from str,
			// trimming the result. For example, with "[HQ] Lunch" and flags "[" and "]", the
			// method returns "HQ" and str becomes "Lunch". If str is empty, a flag is empty, or no
			// end flag follows the start flag, it returns empty and leaves str as it was.
			string textBetween = string.Empty;
			int indexOfStartFlag;
			int indexOfEndFlag = -1;

			if (string.IsNullOrEmpty(str)   || 
				string.IsNullOrEmpty(startFlag) || 
				string.IsNullOrEmpty(endFlag))
			{
				return textBetween;
			}

			// get the index of the startFlag
			indexOfStartFlag = (!lastOne) ? str.IndexOf(startFlag) : str.LastIndexOf(startFlag);

			// If the start flag is found then look into
			// the rest of the string for the end flag
			if (indexOfStartFlag >= 0)
			{
				// The end flag is searched from the start flag onward, so for "(a) b (c)" with
				// lastOne true the result is "c".
				indexOfEndFlag = str.IndexOf(endFlag, indexOfStartFlag);
			}

			// If both start flags are end flags are found
			// Then we extract the parts in between them
			// And rebulid the rest of the string.
			if (indexOfEndFlag > indexOfStartFlag)
			{
				int textStart = indexOfStartFlag + startFlag.Length;

				// Extract the characters in between the two flags. 
				textBetween = str.Substring(textStart, indexOfEndFlag - textStart);

				// Remove startFlag and endFlag from the string.
				str = str.Remove(indexOfStartFlag, indexOfEndFlag + endFlag.Length - indexOfStartFlag).Trim();
			}
			return textBetween;
		}

		/// <summary>
		/// Get an image based on the color code of the status.
		/// </summary>
		public System.Drawing.Image GetImage(bool selected)
		{
			return DataAccess.DAStatus.GenerateImage(this.ColorCode, selected);
		}
		#endregion

		#region Implementation of IBasicData

		public int Sys
		{
			get { return this.StatusSys; }
		}

		public string Name
		{
			get { return this.Status; }
		}

		public bool CurrentValue
		{
			// Statuses always count as current through IBasicData.
			get { return true; }
		}
		#endregion

		/// <summary>
		/// Return string value.
		/// </summary>
		public override string ToString()
		{
			return this.Name == null ? string.Empty : this.Name;
		}
	}
}
