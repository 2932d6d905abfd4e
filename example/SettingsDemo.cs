/*
 * Points SettingsManager at the signed-in board, initialises it with two registry paths and loads
 * the user's settings from the company user settings DataSet. It prints a few of those settings,
 * sets RefreshInterval to 90 and saves. It then prints only the statements that the save sent and
 * reloads to show the value the server now returns.
 */
using System;
using BoardServer;
using JalvoBex;
using JalvoBex.DataAccess;
using JalvoBex.Items;

namespace Example
{
	/// <summary>
	/// User settings (004): after the login, load the user's settings from the board server
	/// stand-in, change one, save, and show what the server received and then answers.
	/// </summary>
	public static class SettingsDemo
	{
		public static void Run(DABoard board, Server server)
		{
			// The board is set before Init and LoadUserSettings.
			SettingsManager.DABoard = board;
			SettingsManager.Init(@"HKEY_CURRENT_USER\Software\BoardExample", @"HKEY_LOCAL_MACHINE\Software\BoardExample");
			DACompanyUserSettings.CurrentObject.Reload(board, null);
			// LoadUserSettings reads the DataSet filled by the reload above, so the reload must
			// come first.
			SettingsManager.LoadUserSettings(DACompanyUserSettings.CurrentObject.DataSet);

			IDASettings settings = SettingsManager.Settings;
			Console.WriteLine("== Settings of {0}", board.CurrentUser.UserName);
			Console.WriteLine("  refresh every {0} s, status pane shown: {1} (locked: {2}), idle comment: {3}", settings.RefreshInterval,
				settings.ShowPane, SettingsManager.GetUserSettingValueLocked(SettingTypes.ShowPane), settings.DefIdleComment);
			Console.WriteLine("  chat font: {0} {1} pt, colour {2}; toolbar shows {3}", settings.ChatFontName, settings.ChatFontSize,
				settings.ChatFontColor.ToArgb().ToString("X8"), settings.ToolStripShowItems);

			// The statement count before saving lets the loop below print only what the save sent.
			int sent = server.Statements.Count;
			settings.RefreshInterval = 90;
			SettingsManager.SaveUserSettings();
			Console.WriteLine("== Refresh interval set to {0} s and saved; the server received", settings.RefreshInterval);
			for (int i = sent; i < server.Statements.Count; i++)
				Console.WriteLine("  " + server.Statements[i]);
			// The server carries out eb_UpdateUserSettings by writing UserSettingValue into its
			// settings rows, so this reload sees a saved change.
			DACompanyUserSettings.CurrentObject.Reload(board, null);
			Console.WriteLine("  reloaded from the server: refresh every {0} s", DACompanyUserSettings.CurrentObject.ItemBySys(1).UserSettingValueEx);
		}
	}
}
