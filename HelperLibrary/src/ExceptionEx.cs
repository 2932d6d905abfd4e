/*
 * Builds a text dump of an exception chain: type and message, source, the other readable public
 * properties, the stack trace, then each inner exception after a marker, all gathered recursively
 * into one shared StringBuilder. Errors while dumping are swallowed, so callers get whatever text
 * was gathered.
 */
using System;
using System.Reflection;
using System.Text;

namespace HelperLibrary
{
	public static class ExceptionEx
	{
		/// <summary>
		/// The whole chain of an exception and its inner exceptions as text.
		/// </summary>
		public static string ToStringRecursive(Exception ex)
		{
			return PrintExceptionRec(ex);
		}

		public static string PrintExceptionRec(Exception ex)
		{
			StringBuilder result = new StringBuilder();

			// A failure ends the walk but keeps the text gathered so far; Trim drops the trailing
			// newline.
			try
			{
				PrintExceptionRec(ex, ref result);
			}
			catch (Exception) { }

			return result.ToString().Trim();
		}

		/// <summary>
		/// Recursive function to collect the information from the whole list of (inner) exceptions.
		/// </summary>
		/// <param name="ex">Exception to collect the information for.</param>
		/// <param name="result">All exception information gathered in the recursive iteration.</param>
		private static void PrintExceptionRec(Exception ex, ref StringBuilder result)
		{
			if (ex != null && result != null)
			{
				result.AppendLine(string.Format("{0}: {1}", ex.GetType(), ex.Message));

				if (ex.Source != null)
					result.AppendLine(string.Format("Source: {0}", ex.Source));

				PropertyInfo[] properties = ex.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
				if (properties != null)
				{
					foreach (PropertyInfo p in properties)
					{
						// Message, Source, StackTrace and InnerException are written elsewhere,
						// Data is left out, and unreadable properties are skipped.
						if (!p.CanRead ||
							   p.Name.Equals("Message", StringComparison.CurrentCultureIgnoreCase) ||
							   p.Name.Equals("Source", StringComparison.CurrentCultureIgnoreCase) ||
							   p.Name.Equals("InnerException", StringComparison.CurrentCultureIgnoreCase) ||
							   p.Name.Equals("Data", StringComparison.CurrentCultureIgnoreCase) ||
							   p.Name.Equals("StackTrace", StringComparison.CurrentCultureIgnoreCase))
							continue;

						// This per-property try keeps one throwing getter from ending the dump of
						// the rest.
						try
						{
							var value = p.GetValue(ex, null);
							string txt = Convert.ToString(value);
							// For a WebResponse, the response body replaces its ToString text, and
							// the finally block closes the stream even if reading fails.
							if (value is System.Net.WebResponse)
							{
								System.IO.Stream stream = null;
								try
								{
									stream = ((System.Net.WebResponse)value).GetResponseStream();
									if (stream != null && stream.CanRead)
									{
										using (System.IO.StreamReader reader = new System.IO.StreamReader(stream))
										{
											txt = reader.ReadToEnd();
										}
									}
								}
								finally
								{
									if (stream != null)
									{
										stream.Close();
										stream.Dispose();
										stream = null;
									}
								}
							}
							// A null value converts to an empty string and writes no line.
							if (!string.IsNullOrEmpty(txt))
							{
								result.AppendLine(string.Format("{0}: {1}", p.Name, txt));
							}
							txt = null;
						}
						catch (Exception) { }
					}
				}

				if (ex.StackTrace != null)
					result.AppendLine(string.Format("StackTrace: {0}", ex.StackTrace));

				// Example: an outer exception wrapping one inner exception prints the outer block,
				// a blank line, the marker, then the inner block.
				if (ex.InnerException != null)
				{
					result.AppendLine();
					result.AppendLine("InnerException>>");
					PrintExceptionRec(ex.InnerException, ref result);
				}
			}
		}
	}
}
