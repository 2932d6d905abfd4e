// Stand-in for the board server: its web service and SQL Server database can't be had here, so this
// answers the stored-procedure calls the board sends from tables seeded per procedure.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace BoardServer
{
	/// <summary>
	/// Answers "Exec [dbo.]procedure @Name=literal, ..." with a copy of each table seeded for the
	/// procedure, keeping the rows whose columns equal the named parameters. A parameter named
	/// ...LastUpdated keeps the rows changed after the given date instead, one named ...BitLegend
	/// the rows sharing a bit with it. A column whose ExtendedProperties hold Unfiltered is plain
	/// data (e.g. the caller's UserSys is not a filter). eb_UpdateUserSettings is carried out instead.
	/// </summary>
	public class Server
	{
		public const string Unfiltered = "Unfiltered";
		private static readonly Regex exec = new Regex(@"^EXEC(?:UTE)?\s+(?:\[?dbo\]?\.)?\[?(\w+)\]?(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
		private readonly Dictionary<string, List<DataTable>> tables = new Dictionary<string, List<DataTable>>(StringComparer.OrdinalIgnoreCase);
		private readonly List<string> statements = new List<string>();

		/// <summary>
		/// Seeds from the folder "BoardServerData" beside this assembly.
		/// </summary>
		public Server() : this(Path.Combine(Path.GetDirectoryName(typeof(Server).Assembly.Location), "BoardServerData"))
		{
		}

		/// <summary>
		/// Seeds from the CSV files of dataFolder: "proc.csv" is the procedure's table 0, "proc.1.csv" table 1, ...
		/// </summary>
		public Server(string dataFolder)
		{
			List<Tuple<string, int, string>> files = new List<Tuple<string, int, string>>();
			foreach (string path in Directory.GetFiles(dataFolder, "*.csv"))
			{
				Match m = Regex.Match(Path.GetFileNameWithoutExtension(path), @"^(.*?)(?:\.(\d+))?$");
				files.Add(Tuple.Create(m.Groups[1].Value, m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : 0, path));
			}
			files.Sort((a, b) => a.Item1 != b.Item1 ? string.CompareOrdinal(a.Item1, b.Item1) : a.Item2.CompareTo(b.Item2));
			foreach (Tuple<string, int, string> file in files)
			{
				AddTable(file.Item1, SeedFile.Read(file.Item3));
			}
		}

		/// <summary>
		/// Every SQL text received by LoadSQL, in order.
		/// </summary>
		public List<string> Statements { get { return statements; } }

		public void AddTable(string procedure, DataTable table)
		{
			lock (tables)
			{
				List<DataTable> list;
				if (!tables.TryGetValue(procedure, out list))
				{
					tables[procedure] = list = new List<DataTable>();
				}
				list.Add(table);
			}
		}

		public DataTable Table(string procedure, int index)
		{
			lock (tables)
			{
				return tables[procedure][index];
			}
		}

		/// <summary>
		/// The web-service call: runs each Exec of sql (split at ";" and line ends) and returns their
		/// result tables in order. An unknown procedure adds no table.
		/// </summary>
		public DataSet LoadSQL(string sql)
		{
			lock (tables)
			{
				statements.Add(sql);
				DataSet result = new DataSet();
				foreach (string statement in Split(sql))
				{
					Match m = exec.Match(statement.Trim());
					List<DataTable> seeded;
					if (m.Success && m.Groups[1].Value.Equals("eb_UpdateUserSettings", StringComparison.OrdinalIgnoreCase))
					{
						UpdateUserSettings(Parameters(m.Groups[2].Value));
						continue;
					}
					if (!m.Success || !tables.TryGetValue(m.Groups[1].Value, out seeded))
					{
						continue;
					}
					List<KeyValuePair<string, string>> parameters = Parameters(m.Groups[2].Value);
					foreach (DataTable table in seeded)
					{
						DataTable answer = table.Clone();
						answer.TableName = "Table" + (result.Tables.Count == 0 ? "" : result.Tables.Count.ToString());
						foreach (DataRow row in table.Rows)
						{
							if (row.RowState != DataRowState.Deleted && Matches(row, parameters))
							{
								answer.ImportRow(row);
							}
						}
						answer.AcceptChanges();
						result.Tables.Add(answer);
					}
				}
				return result;
			}
		}

		/// <summary>
		/// The one write the board sends: sets UserSettingValue on the rows of the first
		/// eb_GetOrganizationUserSettings table that have the statement's UserSys and SettingSys.
		/// </summary>
		private void UpdateUserSettings(List<KeyValuePair<string, string>> parameters)
		{
			List<DataTable> seeded;
			if (!tables.TryGetValue("eb_GetOrganizationUserSettings", out seeded))
			{
				return;
			}
			string value = parameters.Find(p => p.Key.Equals("UserSettingValue", StringComparison.OrdinalIgnoreCase)).Value;
			List<KeyValuePair<string, string>> keys = parameters.FindAll(p => p.Key.Equals("UserSys", StringComparison.OrdinalIgnoreCase) || p.Key.Equals("SettingSys", StringComparison.OrdinalIgnoreCase));
			foreach (DataRow row in seeded[0].Rows)
			{
				if (row.RowState != DataRowState.Deleted && Matches(row, keys))
				{
					row["UserSettingValue"] = (object)value ?? DBNull.Value;
				}
			}
		}

		/// <summary>
		/// Splits at ";" and line ends outside quoted literals.
		/// </summary>
		private static List<string> Split(string sql)
		{
			List<string> parts = new List<string>();
			bool quoted = false;
			int start = 0;
			for (int i = 0; i <= sql.Length; i++)
			{
				if (i < sql.Length && sql[i] == '\'')
				{
					quoted = !quoted;
				}
				else if (i == sql.Length || (!quoted && (sql[i] == ';' || sql[i] == '\n' || sql[i] == '\r')))
				{
					if (sql.Substring(start, i - start).Trim().Length > 0)
					{
						parts.Add(sql.Substring(start, i - start));
					}
					start = i + 1;
				}
			}
			return parts;
		}

		/// <summary>
		/// The named, non-NULL parameters of "@Name=literal, ..."; quotes are undone ('' is one quote).
		/// Values without a name are read past and dropped.
		/// </summary>
		private static List<KeyValuePair<string, string>> Parameters(string text)
		{
			List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
			int i = 0;
			while (i < text.Length)
			{
				if (char.IsWhiteSpace(text[i]) || text[i] == ',')
				{
					i++;
					continue;
				}
				string name = null;
				if (text[i] == '@')
				{
					int equals = text.IndexOf('=', i);
					if (equals < 0)
					{
						break;
					}
					name = text.Substring(i + 1, equals - i - 1).Trim();
					for (i = equals + 1; i < text.Length && char.IsWhiteSpace(text[i]); i++)
					{
					}
				}
				if (i + 1 < text.Length && char.ToUpperInvariant(text[i]) == 'N' && text[i + 1] == '\'')
				{
					i++;
				}
				string value;
				if (i < text.Length && text[i] == '\'')
				{
					StringBuilder sb = new StringBuilder();
					for (i++; i < text.Length; i++)
					{
						if (text[i] == '\'' && (++i >= text.Length || text[i] != '\''))
						{
							break;
						}
						sb.Append(text[i]);
					}
					value = sb.ToString();
				}
				else
				{
					int end = text.IndexOf(',', i);
					end = end < 0 ? text.Length : end;
					value = text.Substring(i, end - i).Trim();
					i = end;
					value = value.Equals("NULL", StringComparison.OrdinalIgnoreCase) ? null : value;
				}
				if (name != null && value != null)
				{
					list.Add(new KeyValuePair<string, string>(name, value));
				}
			}
			return list;
		}

		private static bool Matches(DataRow row, List<KeyValuePair<string, string>> parameters)
		{
			foreach (KeyValuePair<string, string> p in parameters)
			{
				bool since = p.Key.EndsWith("LastUpdated", StringComparison.OrdinalIgnoreCase);
				DataColumn column = row.Table.Columns[p.Key] ?? (since ? row.Table.Columns["LastUpdated"] : null);
				if (column == null || column.ExtendedProperties.ContainsKey(Unfiltered))
				{
					continue;
				}
				object cell = row[column];
				if (cell == DBNull.Value)
				{
					return false;
				}
				if (since ? Convert.ToDateTime(cell, CultureInfo.InvariantCulture) <= DateTime.Parse(p.Value, CultureInfo.InvariantCulture)
					: p.Key.EndsWith("BitLegend", StringComparison.OrdinalIgnoreCase) ? (Convert.ToInt64(cell) & long.Parse(p.Value, CultureInfo.InvariantCulture)) == 0 : !Equal(cell, p.Value))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Compares a cell with a literal by the cell's type.
		/// </summary>
		private static bool Equal(object cell, string literal)
		{
			CultureInfo invariant = CultureInfo.InvariantCulture;
			if (cell is bool)
			{
				return (bool)cell == (literal == "1" || literal.Equals("true", StringComparison.OrdinalIgnoreCase));
			}
			if (cell is DateTime)
			{
				DateTime date;
				return DateTime.TryParse(literal, invariant, DateTimeStyles.None, out date) && date == (DateTime)cell;
			}
			if (cell is Guid)
			{
				Guid guid;
				return Guid.TryParse(literal, out guid) && guid == (Guid)cell;
			}
			TypeCode code = Type.GetTypeCode(cell.GetType());
			if (code >= TypeCode.SByte && code <= TypeCode.Decimal)
			{
				decimal number;
				return decimal.TryParse(literal, NumberStyles.Float, invariant, out number) && number == Convert.ToDecimal(cell, invariant);
			}
			return string.Equals(Convert.ToString(cell, invariant), literal, StringComparison.Ordinal);
		}
	}
}
