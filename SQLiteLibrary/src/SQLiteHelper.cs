using System;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;

namespace SQLiteLibrary
{
	/// <summary>
	/// This is a lightweight class that (hopefully) makes using an SQLite database a little easier.
	/// </summary>
	public class DASQLite : IDisposable
	{
		/// <summary>
		/// The SQLite database connection string, override and change this through the constructor.
		/// </summary>
		private string SQLiteConnectionString= "Data Source={0};Version=3;";

		/// <summary>
		/// The database name, default is localDB.db3, with a path to Application local user data
		/// </summary>
		private string databaseName = Application.LocalUserAppDataPath + "\\localDB.db3";

		/// <summary>
		/// The database connection to use.  Only one can be open at a time.
		/// </summary>
		private SQLiteConnection dbConnection;

		/// <summary>
		/// Records whether the resolve handler is attached, so Dispose detaches it only once.
		/// </summary>
		private bool isAssemblyResolve = false;

		public DASQLite()
		{
			// The handler must be attached before CreateNewDatabase first touches an SQLite type,
			// so a missing System.Data.SQLite can still be found.
			AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(currentDomain_AssemblyResolve);
			isAssemblyResolve = true;

			// The order matters: the file must exist before connecting, and the Setting table must
			// exist before FillData seeds it.
			CreateNewDatabase();
			ConnectToDatabase();
			CreateTables();
			FillData();
		}

		public DASQLite(string dbName)
		{
			AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(currentDomain_AssemblyResolve);
			isAssemblyResolve = true;

			// A null or empty name keeps the default path under the local user app data folder.
			if (!String.IsNullOrEmpty(dbName))
				databaseName = dbName;

			// Unlike the parameterless constructor, this one does not seed the DBVersion row.
			CreateNewDatabase();
			ConnectToDatabase();
			CreateTables();
		}

		/// <summary>
		/// DATETIME('now') stores Runtime in UTC as text like 2024-01-31 13:05:09. BETWEEN compares
		/// that text, so bounds must use this same fixed-width format.
		/// </summary>
		public const string DateTimeDBFormat = "yyyy-MM-dd HH:mm:ss";
		public const string DateDBFormat = "yyyy-MM-dd";
		public const string TimeDBFormat = "HH:mm:ss";

		/// <summary>
		/// Disposes the DASQLite object and closes the connection. You should call this when ever you stop using a DASQLite object.
		/// </summary>
		public void Dispose()
		{
			// A second call finds the flag cleared and the connection null, so it does nothing.
			if (isAssemblyResolve)
			{
				isAssemblyResolve = false;
				AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(currentDomain_AssemblyResolve);
			}

			if (dbConnection != null)
			{
				dbConnection.Close();
				dbConnection.Dispose();
				dbConnection = null;
			}
		}

		/// <summary>
		/// Replaces ' with '' 
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		public string PrepareString(string s)
		{
			// Doubles single quotes so the value fits inside a quoted SQL literal, e.g. O'Neil
			// becomes O''Neil; null becomes empty.
			return (s ?? String.Empty).Replace("'", "''");
		}

		/// <summary>
		/// Send any sql query with executeNonQuery
		/// </summary>
		/// <param name="query"></param>
		protected void ExecuteNonQuery(string query)
		{
			// Reopens the connection if it was closed or broken since the last query.
			if(!IsConnectedToDatabase)
				this.ConnectToDatabase();

			Trace.WriteLine(String.Format("[{0}] [SQLite Query]: {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), query));
			using (SQLiteCommand command = new SQLiteCommand(query, dbConnection))
				command.ExecuteNonQuery();
		}

		protected DataSet ExecuteReader(string query)
		{
			if (!IsConnectedToDatabase)
				this.ConnectToDatabase();

			Trace.WriteLine(String.Format("[{0}] [SQLite Query]: {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), query));
			using (SQLiteDataAdapter da = new SQLiteDataAdapter(query, dbConnection))
			{
				DataSet ds = new DataSet();
				// Reads every matching row into memory before returning.
				da.Fill(ds);

				return ds;
			}
		}

		/// <summary>
		/// Connects to or creates the SQLite database and initializes this object with the given database and connection information.
		/// </summary>
		/// <remarks>If the database does not exist it will be automatically created.</remarks>
		public void ConnectToDatabase()
		{
			// close any existing db connection
			if (dbConnection != null)
			{
				dbConnection.Close();
				dbConnection.Dispose();
				dbConnection = null;
			}

			// On failure the half-built connection is released and the field nulled, so
			// IsConnectedToDatabase reports false before the exception is rethrown.
			try
			{
				dbConnection = new SQLiteConnection(String.Format(SQLiteConnectionString, databaseName));
				dbConnection.Open();
			}
			catch (Exception exception)
			{
				Trace.WriteLine(exception.ToString());
				if (dbConnection != null)
					dbConnection.Dispose();
				dbConnection = null;
				throw;
			}
		}

		/// <summary>
		/// Generates the default database file.  If the database file doesn't already exist it will be created.
		/// </summary>
		public void CreateNewDatabase()
		{
			// Only create the file if it doesn't already exist
			if (!File.Exists(databaseName))
			{
				// create the new file
				SQLiteConnection.CreateFile(databaseName);
			}
		}

		/// <summary>
		/// Creates the tables used for the application.  Called by the constructors after connecting to the database.
		/// If you have need to, you can also call it to initialize the necessary tables outside of the constructor.
		/// </summary>
		public void CreateTables()
		{
			bool IsTAPILogsChanged = false;
			// If there is no Setting table, the file is treated as an older schema and TAPILogs is
			// rebuilt with the current columns. Setting is created only after this check, so the
			// drop happens once per file.
			using (SQLiteCommand command = new SQLiteCommand("SELECT * FROM sqlite_master where tbl_name = 'Setting'", dbConnection))
			{
				using (SQLiteDataReader reader = command.ExecuteReader())
				{
					if (!reader.HasRows)
						IsTAPILogsChanged = true;
				}
			}

			if (IsTAPILogsChanged)
			{
				using (SQLiteCommand command = new SQLiteCommand("DROP TABLE IF EXISTS TAPILogs;", dbConnection))
					command.ExecuteNonQuery();
			}

			// Create the TAPILogs table
			using (SQLiteCommand command = new SQLiteCommand(@"CREATE TABLE IF NOT EXISTS TAPILogs(TAPILogSys INTEGER PRIMARY KEY, Runtime DATETIME, LogLineName TEXT, TAPIMode INTEGER, TAPILogType INTEGER, Details TEXT);", dbConnection))
				command.ExecuteNonQuery();

			// Create the Settings table
			using (SQLiteCommand command = new SQLiteCommand(@"CREATE TABLE IF NOT EXISTS Setting(SettingSys INTEGER PRIMARY KEY, SettingName TEXT, SettingValue TEXT);", dbConnection))
				command.ExecuteNonQuery();
		}

		/// <summary>
		/// Fills the database with initial data. Rows that already exist are left unchanged.
		/// </summary>
		public void FillData()
		{
			using (SQLiteCommand command = new SQLiteCommand(@"INSERT INTO Setting (SettingName, SettingValue) SELECT 'DBVersion', '1' WHERE NOT EXISTS (SELECT 1 FROM Setting WHERE SettingName = 'DBVersion');", dbConnection))
				command.ExecuteNonQuery();
		}

		/// <summary>
		/// Retrieves a boolean indicating whether the database file has been created.
		/// </summary>
		public bool IsDatabaseCreated
		{
			get
			{
				return File.Exists(databaseName);
			}
		}

		/// <summary>
		/// Retrieves a boolean indicating whether the database is connected.
		/// </summary>
		public bool IsConnectedToDatabase
		{
			get
			{
				// Only return true if we have an open connection
				return dbConnection != null && (dbConnection.State == ConnectionState.Open || dbConnection.State == ConnectionState.Fetching || dbConnection.State == ConnectionState.Executing);
			}
		}

		/// <summary>
		/// Resolves the SQLite assembly when it fails to load at first attempted load
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		/// <returns></returns>
		private static Assembly currentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
		{
			// args.Name is a full display name such as "System.Data.SQLite, Version=..."; the
			// trailing comma keeps System.Data.SQLite.Linq from matching the first test.
			if (args.Name == "System.Data.SQLite" || args.Name.StartsWith("System.Data.SQLite,") ||
					args.Name == "System.Data.SQLite.Linq" || args.Name.StartsWith("System.Data.SQLite.Linq,"))
			{
				// Find path to located SQLite assembly (or extracted embedded zip location)
				string assemblyPath;

				// fix folder path by removing file:/// or file:\
				string currentFolder = Assembly.GetExecutingAssembly().CodeBase;
				if (currentFolder.StartsWith("file:///"))
					currentFolder = currentFolder.Replace("file:///", String.Empty);
				currentFolder = Path.GetDirectoryName(currentFolder);
				// Removes a scheme prefix still left after GetDirectoryName has turned the slashes
				// into backslashes.
				if (currentFolder.StartsWith("file:\\"))
					currentFolder = currentFolder.Replace("file:\\", String.Empty);

				// select x86 or x64 folder
				if (IntPtr.Size == 4)
					currentFolder = Path.Combine(currentFolder, "x86");
				else
					currentFolder = Path.Combine(currentFolder, "x64");

				string archiveName = Path.Combine(currentFolder, "System.Data.SQLite.zip");
				if (args.Name == "System.Data.SQLite" || args.Name.StartsWith("System.Data.SQLite,"))
					assemblyPath = Path.Combine(currentFolder, "System.Data.SQLite.dll");
				else if (args.Name == "System.Data.SQLite.Linq" || args.Name.StartsWith("System.Data.SQLite.Linq,"))
					assemblyPath = Path.Combine(currentFolder, "System.Data.SQLite.Linq.dll");
				else
					assemblyPath = Path.Combine(currentFolder, args.Name);

				// Extract dll from zip file
				if (!File.Exists(assemblyPath) && File.Exists(archiveName))
				{
					ExtractZipFile(archiveName, null, currentFolder);
				}

				// If the dll is still absent, GetAssemblyName below throws after this warning.
				if (!File.Exists(assemblyPath))
					Trace.WriteLine(String.Format("[Warning]: SQLite assembly is not found in this path: {0}", assemblyPath));

				// Load assembly
				return Assembly.Load(AssemblyName.GetAssemblyName(assemblyPath));
			}

			// Returning null leaves all other assemblies to the default resolution.
			return null;
		}

		/// <summary>
		/// Decompress any file
		/// </summary>
		/// <param name="inStream"></param>
		/// <param name="outStream"></param>
		private static void Decompress(Stream inStream, Stream outStream)
		{
			using (var zipInputStream = new ZipInputStream(inStream))
			{
				while (zipInputStream.GetNextEntry() != null)
				{
					int size = 2048;
					byte[] data = new byte[2048];
					while (true)
					{
						size = zipInputStream.Read(data, 0, data.Length);
						if (size > 0)
						{
							outStream.Write(data, 0, size);
						}
						else
						{
							break;
						}
					}
				}
			}
			// Every entry is appended to one output stream, which is rewound so the caller reads
			// from the start; the stream must be seekable.
			outStream.Position = 0;
		}

		/// <summary>
		/// Extract dll from any zip file
		/// </summary>
		/// <param name="archiveFilenameIn"></param>
		/// <param name="password"></param>
		/// <param name="outFolder"></param>
		private static void ExtractZipFile(string archiveFilenameIn, string password, string outFolder)
		{
			ZipFile zf = null;

			try
			{
				// The FileStream belongs to zf only once IsStreamOwner is set in the finally
				// block, so Close also releases the file handle.
				zf = new ZipFile(File.OpenRead(archiveFilenameIn));
				if (!String.IsNullOrEmpty(password))
					zf.Password = password;     // AES encrypted entries are handled automatically

				foreach (ZipEntry zipEntry in zf)
				{
					// Directory entries are skipped; folders are created from each file's own
					// path.
					if (!zipEntry.IsFile)
						continue;

					string entryFileName = zipEntry.Name;

					byte[] buffer = new byte[4096];
					var zipStream = zf.GetInputStream(zipEntry);

					string fullZipToPath = Path.Combine(outFolder, entryFileName);
					string directoryName = Path.GetDirectoryName(fullZipToPath);
					if (directoryName.Length > 0)
						Directory.CreateDirectory(directoryName);

					// File.Create overwrites any existing file with the same name.
					using (FileStream streamWriter = File.Create(fullZipToPath))
						StreamUtils.Copy(zipStream, streamWriter, buffer);
				}
			}
			finally
			{
				if (zf != null)
				{
					zf.IsStreamOwner = true; // Makes close also shut the underlying stream
					zf.Close();
				}
			}
		}

		//[#1026] DB Improvement
		public void InsertLogLine(string LogLineName, LogTAPIModes Mode, LogTAPITypes LogType, string Details)
		{
			// Enums are stored as integers, e.g. LogTAPIModes.Client as 2, and text is
			// quote-escaped.
			string sql =
				"INSERT INTO TAPILogs(Runtime, TAPIMode, TAPILogType, Details, LogLineName)" +
				" VALUES (" +
				"DATETIME('now')," +
				((int)Mode).ToString() + "," +
				((int)LogType).ToString() + ",'" +
				PrepareString(Details) + "','" +
				PrepareString(LogLineName) + "');";

			this.ExecuteNonQuery(sql);
		}

		/// <summary>
		/// Only log rows are removed; the Setting table is left untouched.
		/// </summary>
		public void PurgeAllLogs()
		{
			string sqlLogs = "DELETE FROM TAPILogs;";
			this.ExecuteNonQuery(sqlLogs);
		}

		/// <summary>
		/// Execute sql query filter
		/// </summary>
		/// <param name="from"></param>
		/// <param name="to"></param>
		/// <param name="Keywords"></param>
		/// <param name="TapiMode"></param>
		/// <param name="TapiLogType"></param>
		/// <returns></returns>
		public DataSet GetLogs(Nullable<DateTime> from, Nullable<DateTime> to, string Keywords, Nullable<int> TapiMode, Nullable<int> TapiLogType)
		{
			// "1=1" lets every optional filter start with AND.
			string sql = "SELECT * FROM TAPILogs WHERE 1=1";
			// The time filter applies only when both bounds are given, and BETWEEN includes both
			// ends. Rows are stored in UTC, so local (or unspecified) bounds are turned to UTC.
			if (from.HasValue && to.HasValue)
			{
				sql += " AND Runtime BETWEEN '" + from.Value.ToUniversalTime().ToString(DateTimeDBFormat) + "' AND '" + to.Value.ToUniversalTime().ToString(DateTimeDBFormat) + "'";
			}
			if (TapiMode.HasValue)
			{
				sql += " AND TAPIMode = " + TapiMode.ToString();
			}
			if (TapiLogType.HasValue)
			{
				sql += " AND TAPILogType = " + TapiLogType.ToString();
			}
			if (!String.IsNullOrEmpty(Keywords))
			{
				// The keyword matches as a substring of either column. SQLite's LIKE ignores ASCII
				// case, and a % or _ in the keyword acts as a wildcard.
				sql += " AND (Details LIKE '%" + PrepareString(Keywords) + "%' Or LogLineName LIKE '%" + PrepareString(Keywords) + "%')";
			}
			sql += ";";

			return ExecuteReader(sql);
		}
	}
}
