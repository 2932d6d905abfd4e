using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace HelperLibrary
{
	/// <summary>
	/// Shows the properties of a wrapped object, less the ones named in IgnoredProperties, to
	/// whatever lists properties through a type descriptor (a property grid). Values are read from
	/// and written to the wrapped object.
	/// </summary>
	public class PropertyExpander : CustomTypeDescriptor
	{
		private readonly object target;

		public string[] IgnoredProperties { get; set; }

		public PropertyExpander(object target) : base(TypeDescriptor.GetProvider(target).GetTypeDescriptor(target))
		{
			this.target = target;
		}

		public override PropertyDescriptorCollection GetProperties()
		{
			return GetProperties(null);
		}

		public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			List<PropertyDescriptor> properties = new List<PropertyDescriptor>();
			foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(target, attributes))
			{
				if (IgnoredProperties == null || Array.IndexOf(IgnoredProperties, p.Name) < 0)
					properties.Add(new TargetProperty(p, target));
			}
			return new PropertyDescriptorCollection(properties.ToArray(), true);
		}

		public override object GetPropertyOwner(PropertyDescriptor pd)
		{
			return this;
		}

		/// <summary>
		/// One property of the wrapped object, whatever component the caller passes.
		/// </summary>
		private class TargetProperty : PropertyDescriptor
		{
			private readonly PropertyDescriptor inner;
			private readonly object target;

			public TargetProperty(PropertyDescriptor inner, object target) : base(inner)
			{
				this.inner = inner;
				this.target = target;
			}

			public override Type ComponentType { get { return typeof(PropertyExpander); } }
			public override bool IsReadOnly { get { return inner.IsReadOnly; } }
			public override Type PropertyType { get { return inner.PropertyType; } }
			public override bool CanResetValue(object component) { return inner.CanResetValue(target); }
			public override object GetValue(object component) { return inner.GetValue(target); }
			public override void ResetValue(object component) { inner.ResetValue(target); }
			public override void SetValue(object component, object value) { inner.SetValue(target, value); }
			public override bool ShouldSerializeValue(object component) { return inner.ShouldSerializeValue(target); }
		}
	}
}
