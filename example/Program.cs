using System;
using System.IO;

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
			BoardDemo.Run(folder);
			SettingsDemo.Run(folder);
			CustomColumnsDemo.Run(folder);
			ScheduleDemo.Run(folder);
			PeopleDemo.Run(folder);
			return 0;
		}
	}
}
