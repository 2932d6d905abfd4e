namespace HelperLibrary
{
	/// <summary>
	/// A reference that holds one value; callers share it, for example as a lock whose Data is
	/// the object locked on.
	/// </summary>
	public class Object<T>
	{
		public T Data { get; set; }

		public Object(T data)
		{
			Data = data;
		}
	}
}
