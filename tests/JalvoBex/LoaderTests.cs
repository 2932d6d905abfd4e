/*
 * Tests that the data-access lists fetch their rows through a DABoard whose LoadSQLFromWeb event
 * is wired to the Server, which answers each statement from its tables and records the text in
 * server.Statements. Each test logs in with LogIn, which the other test classes share, then calls
 * Init and Reload on a singleton list. It checks both the items the list holds and the SQL it
 * sent. Handlers added to the singletons' events are removed in finally blocks, because those
 * objects outlive the test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BoardServer;
using HelperLibrary;
using JalvoBex;
using JalvoBex.BasicData;
using JalvoBex.DataAccess;
using JalvoBex.Items;
using Xunit;

namespace Tests.JalvoBexTests
{
	/// <summary>
	/// The data-access lists are process-wide singletons, so every test that loads them belongs to
	/// this one collection (tests of one collection never run side by side).
	/// </summary>
	[Collection("Board")]
	public class LoaderTests
	{
		/// <summary>
		/// xUnit creates a new instance of the class for each test, so each test gets its own
		/// Server, and table edits made in one test don't reach the next.
		/// </summary>
		private readonly Server server = new Server();

		/// <summary>
		/// Logs the user in the way the program does: a board wired to the server, whose LoginCheck
		/// row becomes CurrentUser. The other test classes log in through it too.
		/// </summary>
		internal static DABoard LogIn(Server server, string userName)
		{
			DABoard board = new DABoard();
			board.LoadSQLFromWeb += server.LoadSQL;
			// The UserName parameter is rendered by PrepareParameters and appended to
			// Globals.DBLoginCheck. LoadSQL only works after the handler on the line above is
			// attached; without it, LoadSQL throws InvalidOperationException, as the last test in
			// this file checks.
			DataSet login = board.LoadSQL(Globals.DBLoginCheck + board.PrepareParameters(DABoard.GetParameters("UserName", userName)), false);
			// The first login row becomes CurrentUser, and later loaders read their numbers from
			// it. For the user logged in as ann, these show in the statements checked below as
			// @OrganizationSys=1, @UserSys=10 and @ContactSys=100.
			board.CurrentUser = LoginCheckItem.Create(login)[0];
			return board;
		}

		private DABoard LogIn(string userName)
		{
			return LogIn(server, userName);
		}

		/// <summary>
		/// Builds the one-row, one-column version result that Reload takes as its second argument.
		/// The field argument names the column the list compares against the version number it
		/// already holds.
		/// </summary>
		private static DataSet VersionTable(string field, long version)
		{
			DataTable table = new DataTable();
			table.Columns.Add(field, typeof(long));
			table.Rows.Add(version);
			DataSet ds = new DataSet();
			ds.Tables.Add(table);
			return ds;
		}

		[Fact]
		public void ListsReloadFromTheServerForTheUsersOrganization()
		{
			DABoard board = LogIn("ann");
			List<Type> changed = new List<Type>();
			// One shared handler records the type each list reports, so the expected order of
			// entries is the order of the Reload calls below.
			DelegateBDChanged onChanged = type => changed.Add(type);
			DAStatus.CurrentObject.DataChanged += onChanged;
			DAGroup.CurrentObject.DataChanged += onChanged;
			DALocation.CurrentObject.DataChanged += onChanged;
			DACompanySettings.CurrentObject.DataChanged += onChanged;
			try
			{
				DAStatus.CurrentObject.Init();
				DAGroup.CurrentObject.Init();
				DALocation.CurrentObject.Init();
				DACompanySettings.CurrentObject.Init();
				// With null as the version set, each list fetches its rows from the server.
				DAStatus.CurrentObject.Reload(board, null);
				DAGroup.CurrentObject.Reload(board, null);
				DALocation.CurrentObject.Reload(board, null);
				DACompanySettings.CurrentObject.Reload(board, null);

				Assert.Equal(new[] { typeof(DAStatus), typeof(DAGroup), typeof(DALocation), typeof(DACompanySettings) }, changed);
				Assert.Equal(new[] { "In", "Out", "Lunch, back soon" }, DAStatus.CurrentObject.List.Select(s => s.Name));
				Assert.Equal(60, DAStatus.CurrentObject.ItemBySys(3).DefaultReturnTimeDuration);
				Assert.True(DAStatus.CurrentObject.ItemBySys(2).RequireComment);
				// The board's InStatusSys comes from the login row, here status 1.
				Assert.Equal(1, board.InStatusSys);
				Assert.Equal("Sales", DAGroup.CurrentObject.NameBySys(2));
				// An unknown group number yields an empty string, not null.
				Assert.Equal(string.Empty, DAGroup.CurrentObject.NameBySys(4));
				Assert.Equal(2, DAGroup.CurrentObject.ItemBySys(3).LocationSys);
				Assert.Equal(new[] { "Main Street", "Dock Road" }, DALocation.CurrentObject.List.Select(l => l.Name));
				Assert.Equal(1, DACompanySettings.Settings.SortOrder);
				Assert.True(DACompanySettings.Settings.ShowLocation);
				// The expected text includes parameter order and the ", " separator, exactly as
				// PrepareParameters renders them.
				Assert.Contains("Exec dbo.eb_GetOrganizationSettings @OrganizationSys=1, @InterfaceSys=3", server.Statements);
				Assert.Contains("Exec dbo.eb_GetAvailableStatuses @OrganizationSys=1, @UserSys=10, @ContactSys=100", server.Statements);
			}
			finally
			{
				DAStatus.CurrentObject.DataChanged -= onChanged;
				DAGroup.CurrentObject.DataChanged -= onChanged;
				DALocation.CurrentObject.DataChanged -= onChanged;
				DACompanySettings.CurrentObject.DataChanged -= onChanged;
			}
		}

		[Fact]
		public void VersionTableReloadsOnlyWhenItsNumberChanges()
		{
			DABoard board = LogIn("cy");
			DAStatus statuses = DAStatus.CurrentObject;
			statuses.Init();
			// The first load stores version 1, and status 5 keeps its server name.
			statuses.Reload(board, VersionTable("UpdateVersionStatus", 1));
			Assert.Equal("In", statuses.NameBySys(5));
			// The statement count is taken here, so a later load shows up as exactly one more
			// statement.
			int sent = server.Statements.Count;

			server.Table("eb_GetAvailableStatuses", 0).Select("StatusSys = 5")[0]["Status"] = "Present";
			// The same version number sends no statement, so the edit made on the server stays
			// unseen.
			statuses.Reload(board, VersionTable("UpdateVersionStatus", 1));
			Assert.Equal(sent, server.Statements.Count);
			Assert.Equal("In", statuses.NameBySys(5));

			// Version 2 differs, so exactly one statement is sent and the edited name appears.
			statuses.Reload(board, VersionTable("UpdateVersionStatus", 2));
			Assert.Equal(sent + 1, server.Statements.Count);
			Assert.Equal("Present", statuses.NameBySys(5));
			Assert.Equal("Away", statuses.NameBySys(6));

			// A lower number than the one held means the server restarted: the list reloads too.
			server.Table("eb_GetAvailableStatuses", 0).Select("StatusSys = 6")[0]["Status"] = "Gone";
			statuses.Reload(board, VersionTable("UpdateVersionStatus", 1));
			Assert.Equal("Gone", statuses.NameBySys(6));
		}

		[Fact]
		public void MergedLoaderAddsReplacesAndDropsRowsOnALaterLoad()
		{
			DataTable accounts = new DataTable();
			accounts.Columns.Add("AccountSys", typeof(int));
			accounts.Columns.Add("OrganizationSys", typeof(int));
			accounts.Columns.Add("AccountName", typeof(string));
			accounts.Columns.Add("CurrentValue", typeof(bool));
			accounts.Columns.Add("LastUpdated", typeof(DateTime));
			DateTime old = new DateTime(2020, 1, 1);
			accounts.Rows.Add(1, 1, "Acme", true, old);
			accounts.Rows.Add(2, 1, "Bolt", true, old);
			accounts.Rows.Add(3, 1, "Core", true, old);
			accounts.Rows.Add(9, 2, "Other Org", true, old);
			// Account 9 belongs to organization 2, while the logged-in user is in organization 1,
			// so it never appears.
			server.AddTable("eb_GetAccounts", accounts);

			DABoard board = LogIn("ann");
			DAAccount loader = DAAccount.CurrentObject;
			loader.Init();
			loader.Reload(board, null);
			Assert.Equal(new[] { "Acme", "Bolt", "Core" }, loader.List.Select(a => a.Name));

			// The server stamps its changes in its own time; only rows changed since the last load
			// come back.
			DateTime serverNow = DateTime.Now + BDBoard.ServerMinusClient;
			accounts.Rows[0]["AccountName"] = "Acme Ltd";
			accounts.Rows[0]["LastUpdated"] = serverNow;
			// Clearing CurrentValue makes the merge remove account 2 instead of updating it.
			accounts.Rows[1]["CurrentValue"] = false;
			accounts.Rows[1]["LastUpdated"] = serverNow;
			accounts.Rows.Add(4, 1, "Delta", true, serverNow);
			// Account 5 is new but not current, so it is never added.
			accounts.Rows.Add(5, 1, "Echo", false, serverNow);
			loader.Reload(board, null);

			Assert.Contains("@LastUpdated='", server.Statements.Last());
			// Account 1 is replaced in its old place, unchanged account 3 stays from the first
			// load, account 4 is appended at the end, and account 2 is gone.
			Assert.Equal(new[] { "Acme Ltd", "Core", "Delta" }, loader.List.Select(a => a.Name));
			Assert.Null(loader.ItemBySys(2));
		}

		[Fact]
		public void ParametersAreRenderedAsTheProceduresNamedArguments()
		{
			DABoard board = new DABoard();
			// GetParameters takes name/value pairs, so the argument count must be even.
			ArrayList<Item> parameters = DABoard.GetParameters("None", null, "Sys", 42, "Minutes", -90.5, "Name", "O'Neil",
				"Flag", true, "Off", false, "Since", new DateTime(2024, 3, 5, 14, 7, 9), "Kind", EIOBoardApplicationType.DB);
			// null renders as NULL, strings are single-quoted with inner quotes doubled, and bools
			// render as 1 and 0. DateTime renders as 'yyyy-MM-dd HH:mm:ss', and an enum renders as
			// its number (EIOBoardApplicationType.DB is 4).
			Assert.Equal("@None=NULL, @Sys=42, @Minutes=-90.5, @Name='O''Neil', @Flag=1, @Off=0, @Since='2024-03-05 14:07:09', @Kind=4",
				board.PrepareParameters(parameters));
			Assert.Equal(string.Empty, board.PrepareParameters(new ArrayList<Item>()));
			// A name with no value makes the count odd, so ArgumentException is thrown.
			Assert.Throws<ArgumentException>(() => DABoard.GetParameters("Alone"));
			// Without the web-service call set, nothing can reach the server.
			Assert.Throws<InvalidOperationException>(() => board.LoadSQL("Exec dbo.eb_GetVersion", false));
		}
	}
}
