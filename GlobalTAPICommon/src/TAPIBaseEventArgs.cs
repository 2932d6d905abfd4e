using System;

namespace GlobalTAPICommon
{
	/// <summary>
	/// Summary description for TAPIBaseEventArgs.
	/// </summary>
	public class TAPIBaseEventArgs : EventArgs
	{
		public TAPIBaseEventArgs()
		{}

		/// <summary>
		/// The default uses Equals; derived classes override it to compare every field.
		/// </summary>
		public virtual bool ExactEquals(Object e)
		{
			if (e == null)
				return false;
			return this.Equals(e);
		}
	}
}
