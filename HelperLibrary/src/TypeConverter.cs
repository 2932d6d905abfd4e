using System.ComponentModel;

namespace HelperLibrary
{
	/// <summary>
	/// Turns a value into culture-independent text and back, through the type's own converter.
	/// </summary>
	public static class TypeConverter<T>
	{
		public static string Serialize(T value)
		{
			return TypeDescriptor.GetConverter(typeof(T)).ConvertToInvariantString(value);
		}

		public static T Deserialize(string text)
		{
			return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(text);
		}
	}
}
