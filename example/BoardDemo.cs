/*
 * Signs a user in on a DABoard whose LoadSQLFromWeb event is wired to the given Server, then
 * reloads the status, group and location lists through that board. It prints those lists and
 * finally every SQL text the server recorded. The board it returns carries CurrentUser into the
 * later demos.
 */
using System;
using System.Data;
using BoardServer;
using JalvoBex;
using JalvoBex.BasicData;
using JalvoBex.DataAccess;
using JalvoBex.Items;

namespace Example
{
	/// <summary>
	/// The board's data layer (004): log a user in on a DABoard whose SQL goes to the board server
	/// stand-in, then load the organization's statuses, groups and locations through it.
	/// </summary>
	public static class BoardDemo
	{
		public static DABoard Run(Server server)
		{
			DABoard board = new DABoard();
			// The handler is attached before the first LoadSQL call, so the login query already
			// goes to the server.
			board.LoadSQLFromWeb += server.LoadSQL;

			DataSet login = board.LoadSQL(Globals.DBLoginCheck + board.PrepareParameters(DABoard.GetParameters("UserName", "ann")), false);
			// Only the first row of the login result becomes the current user.
			board.CurrentUser = LoginCheckItem.Create(login)[0];
			Console.WriteLine("== Logged in: {0} {1} ({2}), organization {3}", board.CurrentUser.FirstName, board.CurrentUser.LastName,
				board.CurrentUser.UserName, board.CurrentUser.OrganizationSys);

			DAStatus.CurrentObject.Reload(board, null);
			DAGroup.CurrentObject.Reload(board, null);
			// Locations are loaded too because the group listing below resolves each LocationSys
			// through NameBySys.
			DALocation.CurrentObject.Reload(board, null);

			Console.WriteLine("== Statuses ({0})", DAStatus.CurrentObject.List.Count);
			foreach (BDStatus status in DAStatus.CurrentObject.List)
				Console.WriteLine("  #{0} {1,-18} type {2}{3}", status.Sys, status.Name, status.StatusTypeSys, status.Sys == board.InStatusSys ? " (in)" : "");
			Console.WriteLine("== Groups ({0})", DAGroup.CurrentObject.List.Count);
			foreach (BDGroup group in DAGroup.CurrentObject.List)
				Console.WriteLine("  #{0} {1,-18} at {2}", group.Sys, group.Name, DALocation.CurrentObject.NameBySys(group.LocationSys));
			Console.WriteLine("== Sent to the server");
			// Statements lists, in order, every SQL text that Server.LoadSQL received, the login
			// included.
			foreach (string statement in server.Statements)
				Console.WriteLine("  " + statement);
			return board;
		}
	}
}
