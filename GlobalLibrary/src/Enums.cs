namespace GlobalLibrary
{
	/// <summary>
	/// The kinds of status; the numbers are the server's StatusTypeSys ids.
	/// </summary>
	public enum StatusTypes
	{
		None = 0,
		In = 1,
		Out = 2
	}

	/// <summary>
	/// The kinds of resource status; the numbers are the server's ResourceStatusTypeSys ids.
	/// </summary>
	public enum ResourceStatusTypes
	{
		None = 0,
		Available = 1,
		Unavailable = 2
	}

	/// <summary>
	/// What colours the background of the mini view; stored as its number.
	/// </summary>
	public enum MiniViewBackgroundColorOptions
	{
		Default = 0,
		StatusColor = 1
	}

	/// <summary>
	/// Which calls the call history shows; stored as its number.
	/// </summary>
	public enum CallHistoryDirectionOptions
	{
		Incoming = 0,
		Outgoing = 1,
		Both = 2
	}

	/// <summary>
	/// Security objects a signed-in user may hold; the numbers are the server's ids.
	/// </summary>
	public enum SecurityObject
	{
		Administrator = 10000000
	}

	/// <summary>
	/// A person's state in a roll call; the numbers are the stored PresentStatus values.
	/// </summary>
	public enum RollCallStatusTypes
	{
		Present = 0,
		Absent = 1
	}
}
