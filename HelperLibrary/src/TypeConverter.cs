using System.ComponentModel;

namespace HelperLibrary
{
	/// <summary>
	/// Turns a value into culture-independent text and back, through the type's own converter; a
	/// bool also reads back from "1" and "0", the form stored defaults use.
	/// </summary>
	public static class TypeConverter<T>
	{
		public static string Serialize(T value)
		{
			return TypeDescriptor.GetConverter(typeof(T)).ConvertToInvariantString(value);
		}

		public static T Deserialize(string text)
		{
			if (typeof(T) == typeof(bool))
				return (T)(object)AdvConvert.ToBoolean(text);
			return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(text);
		}
	}
}
