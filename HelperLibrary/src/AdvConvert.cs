using System;
using System.Globalization;

namespace HelperLibrary
{
	/// <summary>
	/// Lenient conversions for values read from the registry, the database or settings text.
	/// </summary>
	public static class AdvConvert
	{
		/// <summary>
		/// Null and DBNull are false; a number is true when it is not zero; text may be a number,
		/// true/false or yes/no in any case.
		/// </summary>
		public static bool ToBoolean(object value)
		{
			if (value == null || value is DBNull)
				return false;
			if (value is bool)
				return (bool)value;
			if (value is IConvertible && !(value is string) && !(value is char))
				return Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0;

			string text = Convert.ToString(value, CultureInfo.InvariantCulture).Trim();
			double number;
			if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
				return number != 0;
			switch (text.ToLowerInvariant())
			{
				case "true":
				case "yes":
				case "y":
				case "on":
					return true;
				case "":
				case "false":
				case "no":
				case "n":
				case "off":
					return false;
			}
			throw new FormatException(string.Format("'{0}' is not a boolean value.", text));
		}
	}
}
