/*
 * Checks SettingsManager and its IDASettings view: registry values under per-test user and machine
 * roots, server rows loaded through DACompanyUserSettings, organisation locks, typed conversion,
 * change events, validation, saving, stored column and toolbar lists, and DABaseSetting's cache
 * and encryption. The constructor clears SettingsManager.DABoard and rebuilds the settings from
 * the two roots through Fresh, so each test starts with nothing loaded. Dispose removes both key
 * trees. Server rows must be added with AddRow before LogInAndLoad, because loading reads the
 * table when it runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using BoardServer;
using HelperLibrary;
using JalvoBex;
using JalvoBex.BasicData;
using JalvoBex.DataAccess;
using JalvoBex.Items;
using Microsoft.Win32;
using Xunit;

namespace Tests.JalvoBexTests
{
	/// <summary>
	/// User settings: the registry items under this test's own two root keys (deleted afterwards)
	/// and the server's rows for the user, loaded through DABoard from the board server stand-in.
	/// </summary>
	[Collection("Board")]
	public class SettingsTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so each test has its own server whose tables
		/// feed the login and the settings load.
		/// </summary>
		private readonly Server server = new Server();
		/// <summary>
		/// A fresh Guid in "N" form (32 hex digits, no hyphens) gives each test instance its own
		/// registry subkey under both hives.
		/// </summary>
		private readonly string key = @"Software\BoardTests-" + Guid.NewGuid().ToString("N");
		private string UserRoot { get { return @"HKEY_CURRENT_USER\" + key; } }
		private string MachineRoot { get { return @"HKEY_LOCAL_MACHINE\" + key; } }
		/// <summary>
		/// Reads through this property always reach the object built by the latest Fresh.Init.
		/// </summary>
		private static IDASettings Settings { get { return SettingsManager.Settings; } }

		/// <summary>
		/// Starts the settings again as a new process would: nothing held, built from the roots.
		/// </summary>
		private sealed class Fresh : SettingsManager
		{
			/// <summary>
			/// Hides the base Init; clearing IsRegistrySettingsCreated and UserSettings first makes
			/// the base Init build everything again instead of keeping what is held.
			/// </summary>
			public static new void Init(string rootKey, string rootMachineKey)
			{
				IsRegistrySettingsCreated = false;
				UserSettings = null;
				SettingsManager.Init(rootKey, rootMachineKey);
			}
		}

		public SettingsTests()
		{
			// The board is cleared before Init so the settings are built without a board left from
			// another test.
			SettingsManager.DABoard = null;
			Fresh.Init(UserRoot, MachineRoot);
		}

		public void Dispose()
		{
			// With false, DeleteSubKeyTree does not throw when a key was never created, as the
			// machine key often isn't.
			Registry.CurrentUser.DeleteSubKeyTree(key, false);
			Registry.LocalMachine.DeleteSubKeyTree(key, false);
		}

		/// <summary>
		/// Logs the user in and loads the user's settings rows from the server, as the program does.
		/// </summary>
		private DABoard LogInAndLoad(string userName)
		{
			// The order matches the program: set the board, reset and reload the company settings,
			// then feed their DataSet to LoadUserSettings.
			DABoard board = LoaderTests.LogIn(server, userName);
			SettingsManager.DABoard = board;
			DACompanyUserSettings.CurrentObject.Init();
			DACompanyUserSettings.CurrentObject.Reload(board, null);
			SettingsManager.LoadUserSettings(DACompanyUserSettings.CurrentObject.DataSet);
			return board;
		}

		private void AddRow(int sys, SettingValueTypes type, string name, string user, bool encrypted)
		{
			// Adds a row for user 10 and organisation 1 with the given id, value type, name, user
			// value and encrypted flag.
			server.Table("eb_GetOrganizationUserSettings", 0).Rows.Add(10, 1, sys, (int)type, 1, sys, name, null, name, null, user, false, true, encrypted);
		}

		[Fact]
		public void RegistrySettingsLockToTheMachineValueKeepSecretsEncryptedAndReadBackAfterSave()
		{
			// A machine-root value of 1 wins: setting AutoLogin false leaves it true, and the
			// setting reports itself locked.
			Registry.SetValue(MachineRoot, "AutoLogin", 1);
			Fresh.Init(UserRoot, MachineRoot);
			Settings.AutoLogin = false;
			Assert.True(Settings.AutoLogin);
			Assert.True(SettingsManager.GetUserSettingValueLocked(SettingTypes.AutoLogin));

			Settings.UserName = "ann";
			Settings.Password = "s3cret";
			Settings.EnableLog = false;
			Settings.WebAddress = "https://board.example";
			// Saving writes to the user root: the password and user name are stored as encrypted
			// byte arrays, and the false EnableLog as 0.
			SettingsManager.SaveUserSettings();
			Assert.IsType<byte[]>(Registry.GetValue(UserRoot, "Password", null));
			Assert.IsType<byte[]>(Registry.GetValue(UserRoot, "UserName", null));
			Assert.Equal(0, Registry.GetValue(UserRoot, "EnableLog", null));

			// A new start decrypts the saved values; EnableCache was never written and reads its
			// default of true.
			Fresh.Init(UserRoot, MachineRoot);
			Assert.Equal("ann", Settings.UserName);
			Assert.Equal("s3cret", Settings.Password);
			Assert.False(Settings.EnableLog);
			Assert.Equal("https://board.example", Settings.WebAddress);
			Assert.True(Settings.AutoLogin);
			Assert.True(Settings.EnableCache);
		}

		[Fact]
		public void ServerRowsBecomeTypedItemsUnknownNamesAreSkippedAndLocksHoldForNonAdministrators()
		{
			DABoard board = LogInAndLoad("ann");
			// The load call carries organisation 1 and user 10 from the logged-in user.
			Assert.Contains("Exec eb_GetOrganizationUserSettings @OrganizationSys=1, @UserSys=10", server.Statements);
			// Exactly 20 server rows become database items; rows whose names match no setting type
			// are dropped rather than stored under UNKNOWN.
			Assert.Equal(20, SettingsManager.UserSettings.Count(m => m.Value is ISettingItemDB));
			Assert.DoesNotContain(SettingsManager.UserSettings, m => m.Key == SettingTypes.UNKNOWN);
			Assert.Equal(SettingValueTypes.Color, SettingsManager.GetUserSettingItem(SettingTypes.ChatFontColor).SettingValueType);
			Assert.Equal(SettingValueTypes.StatusesWithPrevious, SettingsManager.GetUserSettingItem(SettingTypes.AutoDefaultReturnStatus).SettingValueType);
			// ShowPane reads false for a user without administrator rights.
			Assert.False(Settings.ShowPane);

			DataTable security = new DataTable();
			security.Columns.Add("UserSys", typeof(int));
			security.Columns.Add("SecurityObjectSys", typeof(int));
			security.Rows.Add(10, (int)GlobalLibrary.SecurityObject.Administrator);
			server.AddTable("eb_GetUserSecurity", security);
			// Assigning the same user again makes the board read the new eb_GetUserSecurity table,
			// after which the administrator sees ShowPane as true.
			board.CurrentUser = board.CurrentUser;
			Assert.True(Settings.ShowPane);
		}

		[Fact]
		public void TypedPropertiesDefaultsEventsAndValidation()
		{
			// The row is added before login so the load picks up "Outgoing" for
			// CallHistoryDirection.
			AddRow(31, SettingValueTypes.CallHistoryDirectionOptions, "CallHistoryDirection", "Outgoing", false);
			LogInAndLoad("ann");
			Assert.Equal(60, Settings.RefreshInterval);
			Assert.Equal(Color.Blue.ToArgb(), Settings.ChatFontColor.ToArgb());
			Assert.Equal("Verdana", Settings.ChatFontName);
			Assert.Equal(FontStyle.Bold, Settings.ChatFont.Style);
			Assert.Equal(10, Settings.ChatFont.Size);
			Assert.Equal(BoardDockPositions.Top, Settings.BoardDockPosition);
			Assert.Equal("Away from my desk", Settings.DefIdleComment);
			Assert.Equal(1, Settings.DefLoginStatus);
			Assert.Equal(14, Settings.AppointmentSyncDays);
			Assert.Equal(14, SettingsManager.GetUserSettingValueEx<int>(SettingTypes.AppointmentSyncDays));

			// Setting a font splits it into the name, style and size settings; the dock position
			// is stored as its number, "4".
			Font font = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Italic);
			Settings.ChatFont = font;
			Settings.BoardDockPosition = BoardDockPositions.Floating;
			SettingsManager.SetUserSettingValueEx(SettingTypes.ChatFontColor, Color.Red);
			Assert.Equal(font.Name, Settings.ChatFontName);
			Assert.Equal(FontStyle.Italic, Settings.ChatFontStyle);
			Assert.Equal(12, Settings.ChatFontSize);
			Assert.Equal("4", SettingsManager.GetUserSettingItem(SettingTypes.BoardDockPosition).UserSettingValue);
			Assert.Equal(Color.Red.ToArgb(), SettingsManager.GetUserSettingValueEx<Color>(SettingTypes.ChatFontColor).ToArgb());

			List<SettingTypes> changed = new List<SettingTypes>();
			// The changing handler cancels any change whose new text is "5", so only the change to
			// 90 raises the changed event.
			EventHandler<CancelEventArgs<ISettingItem, string>> changing = (s, e) => e.Cancel = e.Tag == "5";
			EventHandler<EventArgs<ISettingItem>> onChanged = (s, e) => changed.Add(e.Data.SettingType);
			SettingsManager.UserSettingValueChanging += changing;
			SettingsManager.UserSettingValueChanged += onChanged;
			try
			{
				Settings.RefreshInterval = 5;
				Settings.RefreshInterval = 90;
			}
			finally
			{
				// The handlers are removed in finally so these static events do not reach other
				// tests.
				SettingsManager.UserSettingValueChanging -= changing;
				SettingsManager.UserSettingValueChanged -= onChanged;
			}
			Assert.Equal(90, Settings.RefreshInterval);
			Assert.Equal(SettingTypes.RefreshInterval, Assert.Single(changed));

			Assert.Equal("http://board.example", Validated(SettingTypes.WebAddress, "board.example/"));
			Assert.Equal("64", Validated(SettingTypes.ChatFontSize, "100"));
			Assert.Equal("30", Validated(SettingTypes.RefreshInterval, "5"));
			Assert.Equal("-16777216", Validated(SettingTypes.ChatFontColor, Color.White.ToArgb().ToString()));

			// A fractional font size survives a decimal comma; a cleared enum value reads as its first member.
			CultureInfo culture = CultureInfo.CurrentCulture;
			// de-DE writes decimals with a comma, yet the 9.75 font size and bold style still read
			// back unchanged.
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				SettingItemDB fontItem = new SettingItemDB { SettingValueType = SettingValueTypes.Font };
				fontItem.UserSettingValueEx = new Font(FontFamily.GenericSansSerif, 9.75f, FontStyle.Bold);
				Font saved = (Font)fontItem.UserSettingValueEx;
				Assert.Equal(new object[] { 9.75f, FontStyle.Bold }, new object[] { saved.Size, saved.Style });
			}
			finally
			{
				CultureInfo.CurrentCulture = culture;
			}
			Assert.Equal(GlobalLibrary.CallHistoryDirectionOptions.Outgoing, Settings.CallHistoryDirection);
			SettingsManager.GetUserSettingItem(SettingTypes.CallHistoryDirection).UserSettingValue = "";
			Assert.Equal(GlobalLibrary.CallHistoryDirectionOptions.Incoming, Settings.CallHistoryDirection);
		}

		/// <summary>
		/// Runs validation on the setting's item with the value placed in the event's Tag and
		/// returns the Tag, which validation may have corrected.
		/// </summary>
		private static string Validated(SettingTypes type, string value)
		{
			CancelEventArgs<string> e = new CancelEventArgs<string>(value);
			SettingsManager.ValidateSettingValue(SettingsManager.GetUserSettingItem(type), e, false);
			return e.Tag;
		}

		[Fact]
		public void SavingSendsEachChangedServerSettingOnceWithItsValueAsAParameter()
		{
			// The stored value is encrypted with DAEncryption and flagged as such, so reading
			// GTMKey decrypts it to "key-1".
			AddRow(30, SettingValueTypes.String, "GTMKey", new DAEncryption().EncryptStr("key-1"), true);
			LogInAndLoad("ann");
			Assert.Equal("key-1", Settings.GTMKey);
			int saved = 0;
			EventHandler onSaved = (s, e) => saved++;
			SettingsManager.UserSettingsSaved += onSaved;
			try
			{
				Settings.DefIdleComment = "Back at 2 o'clock";
				Settings.GTMKey = "key-2";
				Settings.HideSplashScreen = true;
				// The statement count before saving lets the check below see only statements sent
				// by the saves.
				int sent = server.Statements.Count;
				SettingsManager.SaveUserSettings();
				// The second save finds nothing changed, so it sends no statement and raises no
				// saved event. Only settings 20 and 30 go to the server: the apostrophe is doubled
				// and GTMKey goes out encrypted. HideSplashScreen is written to the registry
				// instead.
				SettingsManager.SaveUserSettings();
				Assert.Equal(1, saved);
				Assert.Equal(new[] {
					"EXEC dbo.eb_UpdateUserSettings @UserSys=10, @SettingSys=20, @UserSettingValue='Back at 2 o''clock'",
					"EXEC dbo.eb_UpdateUserSettings @UserSys=10, @SettingSys=30, @UserSettingValue='" + new DAEncryption().EncryptStr("key-2") + "'" },
					server.Statements.Skip(sent));
				Assert.Equal(1, Registry.GetValue(UserRoot, "HideSplashScreen", null));

				Fresh.Init(UserRoot, MachineRoot);   // a new start reads the saved rows from the server
				LogInAndLoad("ann");
				Assert.Equal("Back at 2 o'clock", Settings.DefIdleComment);
				Assert.Equal("key-2", Settings.GTMKey);
			}
			finally
			{
				// Removed in finally so the static saved event does not reach other tests.
				SettingsManager.UserSettingsSaved -= onSaved;
			}
		}

		[Fact]
		public void OrganizationValuesAndLocksArriveThroughTheCompanyUserSettings()
		{
			DABoard board = LogInAndLoad("ann");
			// Names are looked up by setting id; 20 is DefIdleComment.
			Assert.Equal("DefIdleComment", DACompanyUserSettings.CurrentObject.NameBySys(20));
			// Setting 1's row is given an organisation value of 300 and locked, then reloaded: the
			// effective value becomes 300 and locked, while the item's own user value stays 60.
			DataRow row = server.Table("eb_GetOrganizationUserSettings", 0).Select("SettingSys = 1")[0];
			row["OrganizationUserSettingValue"] = "300";
			row["Locked"] = true;
			DACompanyUserSettings.CurrentObject.Reload(board, null);
			Assert.Equal(300, Settings.RefreshInterval);
			Assert.True(SettingsManager.GetUserSettingValueLocked(SettingTypes.RefreshInterval));
			Assert.Equal(60, DACompanyUserSettings.CurrentObject.ItemBySys(1).UserSettingValueEx);
		}

		[Fact]
		public void ColumnLayoutAndToolbarPreferencesRoundTripThroughTheStoredLists()
		{
			LogInAndLoad("ann");
			// The COUNT member sets the length of the standard column arrays.
			int count = (int)StandardColumns.COUNT;
			Assert.Equal(count, Settings.StandardColumnsSize.Length);
			Assert.Equal(new[] { 0, 3, 1, 2, 4, 5, 6, 7 }, Settings.StandardColumnsDisplayIndex.Take(8));
			Assert.Equal(30, Settings.GetStandardColumnsSize(StandardColumns.Priority));
			Assert.True(Settings.GetStandardColumnsVisible(StandardColumns.MyFriend));

			Settings.SetStandardColumnsSize(StandardColumns.ContactSys, 77);
			Settings.SetStandardColumnsDisplayIndex(StandardColumns.ContactSys, 3);
			Settings.SetStandardColumnsVisible(StandardColumns.ContactSys, true);
			Settings.SetStandardColumnsVisible(StandardColumns.MyFriend, false);
			Assert.Equal(77, Settings.GetStandardColumnsSize(StandardColumns.ContactSys));
			Assert.Equal(3, Settings.GetStandardColumnsDisplayIndex(StandardColumns.ContactSys));
			Assert.True(Settings.GetStandardColumnsVisible(StandardColumns.ContactSys));
			Assert.False(Settings.GetStandardColumnsVisible(StandardColumns.MyFriend));
			// The visibility list is stored as comma-separated text and now ends in 1.
			Assert.EndsWith(",1", SettingsManager.GetUserSettingItem(SettingTypes.StandardColumnsVisible).UserSettingValue);

			// A custom column with no stored entry reads the default size 80 and counts as
			// visible.
			BDCustomColumns custom = new BDCustomColumns { CustomColumnSys = 7 };
			Assert.Equal(80, Settings.GetStandardColumnsSize(custom));
			Assert.True(Settings.GetStandardColumnsVisible(custom));
			Settings.SetStandardColumnsSize(custom, 90);
			Settings.SetStandardColumnsDisplayIndex(custom, 2);
			Settings.SetStandardColumnsVisible(custom, false);
			// Custom column sizes are kept as ";id=size;" text, here one entry for column 7.
			Assert.Equal(";7=90;", SettingsManager.GetUserSettingItem(SettingTypes.CustomColumnsSize).UserSettingValue);
			Assert.Equal(2, Settings.GetStandardColumnsDisplayIndex(custom));
			Assert.False(Settings.GetStandardColumnsVisible(custom));

			// Guest view sizes default to 120 and are stored as a JSON object keyed by the column
			// id.
			Assert.Equal(120, Settings.GetGuestViewColumnsSize(custom));
			Settings.SetGuestViewColumnsSize(custom, 60);
			Assert.Equal(60, Settings.GetGuestViewColumnsSize(custom));
			Assert.Equal("{\"7\":60}", SettingsManager.GetUserSettingItem(SettingTypes.GuestViewColumnsSize).UserSettingValue);
			Assert.True(Settings.GetResourceViewColumnsVisible(custom));
			Settings.SetResourceViewColumnsVisible(custom, true);
			// Once column 7 has a stored resource-view entry, column 8, which has none, reads as
			// hidden.
			Assert.False(Settings.GetResourceViewColumnsVisible(new BDCustomColumns { CustomColumnSys = 8 }));

			// Toolbar items come from a show list and a hide list; an item in neither, like
			// Refresh, returns null.
			Assert.True(Settings.GetToolStripItemVisible(ToolStripItemType.Chat));
			Assert.False(Settings.GetToolStripItemVisible(ToolStripItemType.Search));
			Assert.Null(Settings.GetToolStripItemVisible(ToolStripItemType.Refresh));
			// Hiding Chat moves it from the show list to the hide list, and null takes Search off
			// the hide list, leaving "MyStatus" shown and "Chat" hidden.
			Settings.SetToolStripItemVisible(ToolStripItemType.Chat, false);
			Settings.SetToolStripItemVisible(ToolStripItemType.Search, null);
			Assert.Equal("MyStatus", SettingsManager.GetUserSettingItem(SettingTypes.ToolStripShowItems).UserSettingValue);
			Assert.Equal("Chat", SettingsManager.GetUserSettingItem(SettingTypes.ToolStripHideItems).UserSettingValue);
		}

		[Fact]
		public void BaseSettingCachesAndEncryptsRegistryValuesAndGroupsComeFromTheirRows()
		{
			// With caching on, a plain read returns the cached "t-1" even after the registry is
			// changed directly, while the extra true argument reads the registry and gets "t-2".
			DABaseSetting.IsCaching = true;
			DABaseSetting.SetValue(UserRoot, "Token", "t-1", RegistryValueKind.String, true);
			Assert.IsType<byte[]>(Registry.GetValue(UserRoot, "Token", null));
			Registry.SetValue(UserRoot, "Token", DABaseSetting.DaEnc.Encrypt("t-2"), RegistryValueKind.Binary);
			Assert.Equal("t-1", DABaseSetting.GetValue(UserRoot, "Token", null, true));
			Assert.Equal("t-2", DABaseSetting.GetValue(UserRoot, "Token", null, true, true));
			Assert.Equal("none", DABaseSetting.GetValue(MachineRoot, "Token", "none", true));
			// For a missing value the default passed in is returned each time, "none" then
			// "other", with or without caching.
			Assert.Equal("none", DABaseSetting.GetValue(UserRoot, "Missing", "none"));
			Assert.Equal("other", DABaseSetting.GetValue(UserRoot, "Missing", "other"));
			DABaseSetting.IsCaching = false;
			Assert.Equal("none", DABaseSetting.GetValue(UserRoot, "Missing", "none"));

			// Create orders the groups by SettingGroupSys (2, 6, 9) and maps AltName to
			// SettingGroupType, so an unmatched AltName becomes UNKNOWN; each group prints as its
			// SettingGroupName.
			DataTable groups = new DataTable();
			groups.Columns.Add("SettingGroupSys", typeof(int));
			groups.Columns.Add("SettingGroupName", typeof(string));
			groups.Columns.Add("AltName", typeof(string));
			groups.Rows.Add(6, "Chat", "Chat");
			groups.Rows.Add(2, "Views", "Views");
			groups.Rows.Add(9, "Odd", "NoSuchGroup");
			DataSet ds = new DataSet();
			ds.Tables.Add(groups);
			ArrayList<SettingGroupItem> items = SettingGroupItem.Create(ds);
			Assert.Equal(new[] { "Views Views", "Chat Chat", "Odd UNKNOWN" }, items.Select(g => g + " " + g.SettingGroupType));
		}
	}
}
