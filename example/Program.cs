using System;
using System.IO;
using BoardServer;
using JalvoBex;

namespace Example
{
	/// <summary>
	/// Drives the libraries the way the in/out-board program joins them. Pass a folder for the
	/// files it writes; a temporary one is used otherwise.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			string folder = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "board-example");
			Directory.CreateDirectory(folder);

			TelephonyLogDemo.Run(folder);
			TelephonyDemo.Run(folder);

			// One signed-in session of the board, as the program keeps it, serves the other demos.
			Server server = new Server();
			DABoard board = BoardDemo.Run(server);
			SettingsDemo.Run(board, server);
			CustomColumnsDemo.Run(board);
			ScheduleDemo.Run(board);
			PeopleDemo.Run(board, server);
			return 0;
		}
	}
}
