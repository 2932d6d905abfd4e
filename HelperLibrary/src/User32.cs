using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace HelperLibrary
{
	/// <summary>
	/// Calls into the Windows user32 library.
	/// </summary>
	public static class User32
	{
		public enum GUIResourcesMode : uint
		{
			GDI = 0,
			User = 1
		}

		[DllImport("user32.dll", EntryPoint = "GetGuiResources")]
		private static extern uint NativeGetGuiResources(IntPtr hProcess, uint uiFlags);

		/// <summary>
		/// The number of GDI or USER handles this process holds; 0 where the system has no user32.
		/// </summary>
		public static uint GetGuiResources(GUIResourcesMode mode)
		{
			try
			{
				using (Process process = Process.GetCurrentProcess())
					return NativeGetGuiResources(process.Handle, (uint)mode);
			}
			catch (DllNotFoundException)
			{
				return 0;
			}
			catch (EntryPointNotFoundException)
			{
				return 0;
			}
		}
	}
}
