/*
 * Stores one extended property value for a question, with an optional cached property object.
 */
using System;

namespace JalvoBex.BasicData
{
	public class BDQuestionExtendedProperty : IBDExtendedPropertyValue
	{
		public int QuestionSys { get; set; }
		public int ExtendedPropertySys { get; set; }
		public string Value { get; set; }

		/// <summary>
		/// Cached business data object property
		/// </summary>
		public BDExtendedProperty BDExtendedProperty { get; set; }

		public ExtendedProperties ExtendedProperty
		{
			// Any integer not defined in ExtendedProperties reads back as UNKNOWN; the setter
			// stores the enum's integer value.
			get { return Enum.IsDefined(typeof(ExtendedProperties), ExtendedPropertySys) ? (ExtendedProperties)ExtendedPropertySys : ExtendedProperties.UNKNOWN; }
			set { ExtendedPropertySys = (int)value; }
		}
	}
}
