using System;
using System.Drawing;
using System.Globalization;

namespace HelperLibrary
{
	/// <summary>
	/// Colour conversions between System.Drawing.Color and the #RRGGBB text the board stores.
	/// </summary>
	public static class ExtendedGraphics
	{
		/// <summary>
		/// Reads #RRGGBB or #AARRGGBB (the # is optional).
		/// </summary>
		public static Color GetColorFromHex(string hex)
		{
			string text = hex.Trim().TrimStart('#');
			int value = int.Parse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
			if (text.Length == 6)
				return Color.FromArgb(255, Color.FromArgb(value));
			if (text.Length == 8)
				return Color.FromArgb(value);
			throw new FormatException(string.Format("'{0}' is not a colour in #RRGGBB form.", hex));
		}

		public static string GetHexFromColor(Color color)
		{
			return string.Format("#{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B);
		}

		/// <summary>
		/// The complementary colour, keeping the alpha.
		/// </summary>
		public static Color InvertColor(Color color)
		{
			return Color.FromArgb(color.A, 255 - color.R, 255 - color.G, 255 - color.B);
		}

		/// <summary>
		/// Reads a hex colour, a colour name or an ARGB number; anything else gives the default.
		/// </summary>
		public static Color ParseColor(string text, Color defaultColor)
		{
			if (string.IsNullOrEmpty(text))
				return defaultColor;
			try
			{
				if (text.StartsWith("#"))
					return GetColorFromHex(text);
				int argb;
				if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out argb))
					return Color.FromArgb(argb);
				Color named = Color.FromName(text);
				if (named.IsKnownColor)
					return named;
				return GetColorFromHex(text);
			}
			catch (FormatException)
			{
				return defaultColor;
			}
			catch (OverflowException)
			{
				return defaultColor;
			}
		}
	}
}
