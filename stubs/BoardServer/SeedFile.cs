// Stand-in for the board server: reads the CSV files that seed its tables.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;

namespace BoardServer
{
	/// <summary>
	/// One CSV file is one result table. The header names the columns as "Name:type" (int, long,
	/// string, bool, datetime, double, decimal, guid, byte[] as base64; no type is string), and
	/// "Name:type:unfiltered" marks a column no parameter filters. Fields may be double-quoted
	/// ("" is a quote inside); an empty unquoted field is DBNull.
	/// </summary>
	internal static class SeedFile
	{
		public static DataTable Read(string path)
		{
			List<List<string>> records = Records(File.ReadAllText(path));
			DataTable table = new DataTable(Path.GetFileNameWithoutExtension(path));
			foreach (string header in records[0])
			{
				string[] parts = header.Split(':');
				DataColumn column = table.Columns.Add(parts[0].Trim(), parts.Length > 1 ? TypeOf(parts[1].Trim()) : typeof(string));
				if (parts.Length > 2 && parts[2].Trim() == "unfiltered")
				{
					column.ExtendedProperties[Server.Unfiltered] = true;
				}
			}
			for (int r = 1; r < records.Count; r++)
			{
				DataRow row = table.NewRow();
				for (int c = 0; c < table.Columns.Count && c < records[r].Count; c++)
				{
					row[c] = records[r][c] == null ? DBNull.Value : Parse(records[r][c], table.Columns[c].DataType);
				}
				table.Rows.Add(row);
			}
			table.AcceptChanges();
			return table;
		}

		private static Type TypeOf(string name)
		{
			switch (name.ToLowerInvariant())
			{
				case "int": return typeof(int);
				case "long": return typeof(long);
				case "string": return typeof(string);
				case "bool": return typeof(bool);
				case "datetime": return typeof(DateTime);
				case "double": return typeof(double);
				case "decimal": return typeof(decimal);
				case "guid": return typeof(Guid);
				case "byte[]": return typeof(byte[]);
			}
			throw new FormatException("Unknown column type: " + name);
		}

		private static object Parse(string text, Type type)
		{
			if (type == typeof(bool))
			{
				return text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase);
			}
			if (type == typeof(Guid))
			{
				return new Guid(text);
			}
			if (type == typeof(byte[]))
			{
				return Convert.FromBase64String(text);
			}
			if (type == typeof(DateTime))
			{
				return DateTime.Parse(text, CultureInfo.InvariantCulture);
			}
			return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Splits CSV text into records of fields; null stands for an empty unquoted field.
		/// Blank lines are skipped.
		/// </summary>
		private static List<List<string>> Records(string text)
		{
			List<List<string>> records = new List<List<string>>();
			List<string> record = new List<string>();
			StringBuilder field = new StringBuilder();
			bool quoted = false, wasQuoted = false;
			for (int i = 0; i <= text.Length; i++)
			{
				char ch = i < text.Length ? text[i] : '\n';
				if (quoted)
				{
					if (ch != '"')
					{
						field.Append(ch);
					}
					else if (i + 1 < text.Length && text[i + 1] == '"')
					{
						field.Append(text[++i]);
					}
					else
					{
						quoted = false;
					}
				}
				else if (ch == '"')
				{
					quoted = wasQuoted = true;
				}
				else if (ch == ',' || ch == '\n')
				{
					record.Add(field.Length == 0 && !wasQuoted ? null : field.ToString());
					field.Clear();
					wasQuoted = false;
					if (ch == '\n')
					{
						if (record.Count > 1 || record[0] != null)
						{
							records.Add(record);
						}
						record = new List<string>();
					}
				}
				else if (ch != '\r')
				{
					field.Append(ch);
				}
			}
			return records;
		}
	}
}
