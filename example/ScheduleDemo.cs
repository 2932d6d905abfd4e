using System;
using System.Data;
using JalvoBex;
using JalvoBex.DataAccess;
using JalvoBex.Items;

namespace Example
{
	/// <summary>
	/// Future statuses (004): load the user's future statuses from the board server stand-in and
	/// print the readable schedule of each recurring one.
	/// </summary>
	public static class ScheduleDemo
	{
		public static void Run(DABoard board)
		{
			DALocation.CurrentObject.Reload(board, null);

			DataSet rows = board.LoadSQL(Globals.DBGetFutureStatuses + board.PrepareParameters(DABoard.GetParameters("UserSys", board.CurrentUser.UserSys)), false);
			Console.WriteLine("== Recurring future statuses of {0}", board.CurrentUser.UserName);
			foreach (FutureStatusItem item in FutureStatusItem.Create(rows))
			{
				if (item.Recurrence)
					Console.WriteLine("  #{0} {1} at {2}: {3}", item.FutureStatusSys, item.Status, DALocation.CurrentObject.NameBySys(item.LocationSys), item.GenerateScheduleSummary());
			}
		}
	}
}
