// Stand-in for the JulMar.Atapi telephony wrapper and the phone system behind it: a line of the
// in-memory phone system.
using System;
using System.Linq;

namespace JulMar.Atapi
{
	public class TapiLine
	{
		public string Name { get; private set; }
		public LineCapabilities Capabilities { get; private set; }
		public TapiAddress[] Addresses { get; private set; }
		internal bool IsOpen { get; private set; }

		/// <summary>
		/// A call this session did not place has arrived on one of the line's addresses.
		/// </summary>
		public event EventHandler<NewCallEventArgs> NewCall;

		internal TapiLine(string provider, string name, string[] addresses)
		{
			Name = name;
			Capabilities = new LineCapabilities(provider, MediaModes.InteractiveVoice | MediaModes.DataModem);
			Addresses = addresses.Select(a => new TapiAddress(this, a)).ToArray();
		}

		/// <summary>
		/// Opens the line to own and monitor its calls of the given media modes, which must be ones
		/// the line supports. Only open lines get calls and raise events.
		/// </summary>
		public void Open(MediaModes mediaModes)
		{
			if (mediaModes == 0 || (mediaModes & ~Capabilities.MediaModes) != 0)
				throw new TapiException(String.Format("Line {0} does not support media modes {1}.", Name, mediaModes), TapiException.InvalidMediaMode);
			IsOpen = true;
		}

		internal void Close()
		{
			IsOpen = false;
			foreach (TapiAddress address in Addresses)
				address.Clear();
		}

		internal void OnNewCall(TapiCall call)
		{
			NewCall?.Invoke(this, new NewCallEventArgs(call, call.Privilege));
		}
	}

	public class LineCapabilities
	{
		public string ProviderInfo { get; private set; }
		public MediaModes MediaModes { get; private set; }
		// Listed with the others by a property expander; callers leave these two out.
		public string[] AvailableDeviceClasses { get; private set; }
		public byte[] DeviceSpecificData { get; private set; }

		internal LineCapabilities(string providerInfo, MediaModes mediaModes)
		{
			ProviderInfo = providerInfo;
			MediaModes = mediaModes;
			AvailableDeviceClasses = new string[] { "tapi/line" };
			DeviceSpecificData = new byte[0];
		}
	}

	public class NewCallEventArgs : EventArgs
	{
		public TapiCall Call { get; private set; }
		public Privilege Privilege { get; private set; }

		internal NewCallEventArgs(TapiCall call, Privilege privilege)
		{
			Call = call;
			Privilege = privilege;
		}
	}
}
