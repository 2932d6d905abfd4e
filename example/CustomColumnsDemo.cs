/*
 * Reloads the data type formats, column categories, custom columns, users and stored column values
 * through the signed-in board. Then it prints the current user's contact columns and status
 * columns. Each printed column shows its stored value, or "(default)", and the text
 * GetColumnValueFormatted makes of that value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using JalvoBex;
using JalvoBex.BasicData;
using JalvoBex.DataAccess;
using JalvoBex.Items;

namespace Example
{
	/// <summary>
	/// Custom columns (004): load the organization's columns, their categories and formats and the
	/// people's stored values from the board server stand-in, then print the signed-in person's
	/// values formatted by their column types.
	/// </summary>
	public static class CustomColumnsDemo
	{
		public static void Run(DABoard board)
		{

			DADataTypeFormats.CurrentObject.Reload(board, null);
			DAColumnCategories.CurrentObject.Reload(board, null);
			DACustomColumns.CurrentObject.Reload(board, null);
			DAUser.CurrentObject.Reload(board, null);
			DAContactColumnValues.CurrentObject.Reload(board, null);

			int contactSys = board.CurrentUser.ContactSys;
			Console.WriteLine("== Custom columns of {0} {1}", board.CurrentUser.FirstName, board.CurrentUser.LastName);
			// The cast gives the null argument a type. The false and true arguments to
			// FindByContactSys pair the contact values and the status values with their matching
			// column lists.
			Print("contact", DACustomColumns.GetContactColumns((UserTypeBitLegendModes?)null), DAContactColumnValues.CurrentObject.FindByContactSys(contactSys, false));
			Print("status", DACustomColumns.GetStatusColumns((UserTypeBitLegendModes?)null), DAContactColumnValues.CurrentObject.FindByContactSys(contactSys, true));
		}

		private static void Print(string kind, List<BDCustomColumns> columns, List<BDContactColumnValues> values)
		{
			foreach (BDCustomColumns column in columns)
			{
				// Columns not visible in the settings form are skipped.
				if (!column.IsVisibleInSettingsForm())
					continue;
				// Find returns null when the person has no stored value for this column. stored
				// then stays null, so it prints as "(default)" and reaches the formatter as null.
				BDContactColumnValues value = values.Find(v => v.CustomColumnSys == column.CustomColumnSys);
				string stored = value == null ? null : value.ColumnValue;
				Console.WriteLine("  {0,-7} {1,-13} {2,-8} {3,-16} {4,-20} -> {5}", kind, column.ColumnName, column.SettingValueType, column.Format,
					stored ?? "(default)", DACustomColumns.GetColumnValueFormatted(column, stored));
			}
		}
	}
}
