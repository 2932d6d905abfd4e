using System;

namespace HelperLibrary
{
	/// <summary>
	/// The message-box helper's text part: the program prints exceptions through it.
	/// </summary>
	public static class AdvMessageBox
	{
		public static string PrintExceptionRec(Exception ex)
		{
			return ExceptionEx.PrintExceptionRec(ex);
		}
	}
}
