using System;
using System.Data;
using BoardServer;
using JalvoBex;
using JalvoBex.DataAccess;
using JalvoBex.Items;

namespace Example
{
	/// <summary>
	/// The people on the board (004): load everyone of the signed-in user's organization from the
	/// board server stand-in, then poll a status change made there and show it on the person.
	/// </summary>
	public static class PeopleDemo
	{
		public static void Run(DABoard board, Server server)
		{

			DAStatus.CurrentObject.Reload(board, null);
			DALocation.CurrentObject.Reload(board, null);
			DACompanySettings.CurrentObject.Reload(board, null);
			DAUser.CurrentObject.Reload(board);
			Print("== People on the board");

			// Bob sets himself out until tomorrow 9:00 on another client; the server stamps the row.
			DateTime serverNow = DateTime.Now + BDBoard.ServerMinusClient;
			DataRow bob = server.Table("eb_GetUserStatuses", 0).Select("ContactSys = 101")[0];
			bob["StatusSys"] = 2;
			bob["Comment"] = "Client visit";
			bob["DateReturning"] = serverNow.Date.AddDays(1).AddHours(9);
			bob["StatusLastUpdated"] = serverNow;
			DACurrentStatus.CurrentObject.Reload(board);
			Console.WriteLine("== Polled: " + server.Statements[server.Statements.Count - 1]);
			Print("== People after the poll");
		}

		private static void Print(string title)
		{
			Console.WriteLine(title);
			foreach (UserInfo user in DAUser.CurrentObject.List)
				Console.WriteLine("  {0,-14} {1,-18} {2,-20} {3}", user.GetDisplayName(), user.Status, user.GetReturningDateTime(), user.GetComment());
		}
	}
}
