using System;
using System.Drawing;
using System.Globalization;

namespace GlobalLibrary
{
	/// <summary>
	/// Display formats and colours shared by the board's libraries.
	/// </summary>
	public static class Global
	{
		/// <summary>
		/// The user's short date pattern.
		/// </summary>
		public static string DateEBFormat
		{
			get { return DateTimeFormatInfo.CurrentInfo.ShortDatePattern; }
		}

		/// <summary>
		/// The user's short time pattern (hours and minutes).
		/// </summary>
		public static string TimeEBFormat
		{
			get { return DateTimeFormatInfo.CurrentInfo.ShortTimePattern; }
		}

		/// <summary>
		/// The border colour of the round status icons.
		/// </summary>
		public static Color OuterCircleColor
		{
			get { return Color.Gray; }
		}

		/// <summary>
		/// Green for present, red for absent, and no colour when no roll call was taken.
		/// </summary>
		public static Color GetRollCallStatusColor(RollCallStatusTypes? status)
		{
			if (!status.HasValue)
				return Color.Empty;
			return status.Value == RollCallStatusTypes.Present ? Color.Green : Color.Red;
		}

		public static string GetRollCallStatusName(RollCallStatusTypes? status)
		{
			return status.HasValue ? status.Value.ToString() : string.Empty;
		}
	}
}
