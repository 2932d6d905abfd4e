using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace HelperLibrary
{
	/// <summary>
	/// Maps the rows of a table onto objects: each column fills the writable property of the same
	/// name or, where the class keeps the value behind a get-only property, the field of that name
	/// in any case (statusSys for StatusSys) or the auto-property's backing field.
	/// </summary>
	public static class DataSetEx
	{
		private const BindingFlags InstanceMembers = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		public static List<T> ToList<T>(this DataSet ds)
		{
			if (ds == null || ds.Tables.Count == 0)
				return new List<T>();
			return ds.Tables[0].ToList<T>();
		}

		public static List<T> ToList<T>(this DataTable table)
		{
			List<T> list = new List<T>();
			if (table == null)
				return list;

			List<KeyValuePair<DataColumn, MemberInfo>> map = new List<KeyValuePair<DataColumn, MemberInfo>>();
			foreach (DataColumn column in table.Columns)
			{
				MemberInfo member = FindMember(typeof(T), column.ColumnName);
				if (member != null)
					map.Add(new KeyValuePair<DataColumn, MemberInfo>(column, member));
			}

			foreach (DataRow row in table.Rows)
			{
				T item = Activator.CreateInstance<T>();
				foreach (KeyValuePair<DataColumn, MemberInfo> pair in map)
				{
					object value = row[pair.Key];
					if (value == null || value is DBNull)
						continue;
					PropertyInfo property = pair.Value as PropertyInfo;
					if (property != null)
						property.SetValue(item, ChangeType(value, property.PropertyType), null);
					else
						((FieldInfo)pair.Value).SetValue(item, ChangeType(value, ((FieldInfo)pair.Value).FieldType));
				}
				list.Add(item);
			}
			return list;
		}

		private static MemberInfo FindMember(Type type, string name)
		{
			PropertyInfo property = type.GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase);
			if (property != null && property.CanWrite && property.GetIndexParameters().Length == 0)
				return property;

			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				FieldInfo found = null;
				foreach (FieldInfo field in t.GetFields(InstanceMembers))
				{
					if (field.Name == "<" + name + ">k__BackingField" || string.Equals(field.Name, name, StringComparison.OrdinalIgnoreCase))
					{
						// An exact spelling wins over a field that differs only in case.
						if (found == null || field.Name == name)
							found = field;
					}
				}
				if (found != null)
					return found;
			}
			return null;
		}

		private static object ChangeType(object value, Type type)
		{
			Type target = Nullable.GetUnderlyingType(type) ?? type;
			if (target.IsInstanceOfType(value))
				return value;
			if (target.IsEnum)
				return Enum.ToObject(target, Convert.ToInt64(value));
			if (target == typeof(bool))
				return AdvConvert.ToBoolean(value);
			if (target == typeof(Guid))
				return new Guid(Convert.ToString(value));
			return Convert.ChangeType(value, target, System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
