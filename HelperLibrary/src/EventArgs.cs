using System;

namespace HelperLibrary
{
	/// <summary>
	/// Event data that carries one value.
	/// </summary>
	public class EventArgs<T> : EventArgs
	{
		public T Data { get; private set; }

		public EventArgs(T data)
		{
			Data = data;
		}
	}

	/// <summary>
	/// Cancelable event data; Tag carries the proposed value, which a handler may replace.
	/// </summary>
	public class CancelEventArgs<T> : System.ComponentModel.CancelEventArgs
	{
		public T Tag { get; set; }

		public CancelEventArgs(T tag)
		{
			Tag = tag;
		}
	}

	/// <summary>
	/// Cancelable event data that also names the object whose value is changing.
	/// </summary>
	public class CancelEventArgs<TSender, T> : CancelEventArgs<T>
	{
		public TSender Sender { get; private set; }

		public CancelEventArgs(TSender sender, T tag, bool cancel) : base(tag)
		{
			Sender = sender;
			Cancel = cancel;
		}
	}

	/// <summary>
	/// A value with a tag, such as a named parameter (tag = value) or a list entry.
	/// </summary>
	public class Item
	{
		public object Value { get; set; }
		public object Tag { get; set; }

		public Item(object value, object tag)
		{
			Value = value;
			Tag = tag;
		}

		public override string ToString()
		{
			return Convert.ToString(Value);
		}
	}

	/// <summary>
	/// An exception whose message is meant to be shown to the user.
	/// </summary>
	[Serializable]
	public class PException : Exception
	{
		public PException(string message) : base(message) { }

		public PException(string message, Exception innerException) : base(message, innerException) { }
	}
}
