/*
 * Tests the people list (DAUser), the polled statuses (DACurrentStatus), the status catalogue and
 * the smaller organisation lists as the board program uses them. Each test logs in through
 * LoaderTests.LogIn and usually loads statuses, locations, company settings and people with
 * LoadBoard. It then edits the server's tables and reloads to see what the singletons hold. Loads
 * of people and statuses after the first carry a @ContactLastUpdated or @StatusLastUpdated stamp,
 * so only rows stamped since, in server time, are merged in. Other tests cover the disk cache kept
 * per server URL and user, and the display strings built from a UserInfo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using BoardServer;
using GlobalLibrary;
using HelperLibrary;
using JalvoBex;
using JalvoBex.BasicData;
using JalvoBex.DataAccess;
using JalvoBex.Items;
using Xunit;

namespace Tests.JalvoBexTests
{
	/// <summary>
	/// The people and statuses the board shows, loaded through a DABoard wired to the board server
	/// stand-in (the people are the rows of eb_GetUserStatuses.csv).
	/// </summary>
	[Collection("Board")]
	public class PeopleTests
	{
		/// <summary>
		/// xUnit creates a new instance for each test, so every test starts from the Server's own
		/// tables.
		/// </summary>
		private readonly Server server = new Server();

		private DABoard LogIn(string userName)
		{
			return LoaderTests.LogIn(server, userName);
		}

		/// <summary>
		/// Logs in and loads the statuses, locations, company settings and people, as the program
		/// does at start.
		/// </summary>
		private DABoard LoadBoard(string userName)
		{
			DABoard board = LogIn(userName);
			// DACurrentStatus and DAUserContact are initialised here but not loaded; tests that
			// need them load them themselves.
			foreach (IDataAccess loader in new IDataAccess[] { DAStatus.CurrentObject, DALocation.CurrentObject, DACompanySettings.CurrentObject, DAUser.CurrentObject, DACurrentStatus.CurrentObject, DAUserContact.CurrentObject })
			{
				loader.Init();
			}
			// Statuses, locations and company settings load before the people, whose items show
			// status and location names and follow the sort order.
			DAStatus.CurrentObject.Reload(board, null);
			DALocation.CurrentObject.Reload(board, null);
			DACompanySettings.CurrentObject.Reload(board, null);
			// This is the first people load after Init, so it sends no ContactLastUpdated stamp
			// and fetches everyone.
			DAUser.CurrentObject.Reload(board);
			return board;
		}

		/// <summary>
		/// Adds a table for a procedure; the first row's values give the column types.
		/// </summary>
		private DataTable Seed(string procedure, string columns, params object[][] rows)
		{
			DataTable table = new DataTable();
			string[] names = columns.Split(',');
			for (int i = 0; i < names.Length; i++)
			{
				// Column types come from the first row's values. At least one row is therefore
				// required, and every row's values must fit those types.
				table.Columns.Add(names[i], rows[0][i].GetType());
			}
			foreach (object[] row in rows)
			{
				table.Rows.Add(row);
			}
			// Registers the table for the procedure, so later loaders calling it read these rows.
			server.AddTable(procedure, table);
			return table;
		}

		private DataRow Person(int contactSys)
		{
			// Returns the server's live row, so edits to it are what the next reload sees.
			// Indexing [0] throws when the contact has no row.
			return server.Table("eb_GetUserStatuses", 0).Select("ContactSys = " + contactSys)[0];
		}

		[Fact]
		public void PeopleLoadOnceThenMergeOnlyTheirChangesByContact()
		{
			DABoard board = LoadBoard("ann");
			DAUser users = DAUser.CurrentObject;
			Assert.Equal(new[] { "Ann Archer", "Bob Baker", "Cara Dunn" }, users.List.Select(u => u.GetDisplayName()));
			// The first load fetches every person, so no ContactLastUpdated stamp is sent.
			Assert.DoesNotContain("ContactLastUpdated", server.Statements.Last());

			DateTime serverNow = DateTime.Now + BDBoard.ServerMinusClient;
			Person(101)["Ext"] = "299";
			Person(101)["ContactLastUpdated"] = serverNow;
			Person(102)["CurrentValue"] = false;
			Person(102)["ContactLastUpdated"] = serverNow;
			// Contact 100 is edited but not re-stamped, so the merge below never sees this change.
			Person(100)["Ext"] = "unseen";
			users.Reload(board);

			Assert.Contains("@ContactLastUpdated='", server.Statements.Last());
			// Contact 102 is dropped because its CurrentValue is false, while contact 101 keeps
			// its place.
			Assert.Equal(new[] { "Ann Archer", "Bob Baker" }, users.List.Select(u => u.GetDisplayName()));
			Assert.Equal("299", users.FindByContactSys(101).Ext);
			// User 10 is contact 100, whose unstamped extension edit was not merged.
			Assert.Equal("201", users.FindByUserSys(10).Ext);
			Assert.Equal("Main Street", users.FindByContactSys(101).OrganizationLocationName);

			// Status and location names and colours follow their own lists when those reload.
			server.Table("eb_GetAvailableStatuses", 0).Select("StatusSys = 3")[0]["Status"] = "Lunch";
			server.Table("eb_GetAvailableStatuses", 0).Select("StatusSys = 3")[0]["ColorCode"] = "0000FF";
			server.Table("eb_GetOrganizationLocations", 0).Select("OrganizationLocationSys = 1")[0]["LocationName"] = "High Street";
			// Only statuses and locations reload here; the people items still show the new names
			// and colour.
			DAStatus.CurrentObject.Reload(board, null);
			DALocation.CurrentObject.Reload(board, null);
			Assert.Equal("Lunch", users.FindByContactSys(101).Status);
			// The hex code 0000FF is read as RGB, giving blue.
			Assert.Equal(Color.Blue.ToArgb(), users.FindByContactSys(101).ColorCode.Value.ToArgb());
			Assert.Equal("High Street", users.FindByContactSys(101).OrganizationLocationName);
			Assert.Same(users.FindByContactSys(100), users.FindByUserNameSys("ann10"));
			Assert.Equal("Bob Baker", users.NameByUserSys(11));
			Assert.Equal("Ann Archer", users.NameByContactSys(100));
			// A removed contact's name is an empty string, not null.
			Assert.Equal(string.Empty, users.NameByContactSys(102));
			users.RemoveByContactSys(100);
			// RemoveByContactSys also removes the person from the user-number lookup.
			Assert.Null(users.FindByUserSys(10));
		}

		[Fact]
		public void PollingWritesNewStatusesIntoThePeopleAndTellsTheSignedInUser()
		{
			DABoard board = LoadBoard("bob");
			int ownChanges = 0;
			EventHandler onOwn = (sender, e) => ownChanges++;
			// CurrentUserStatusChanged is static, so the handler is removed in finally; otherwise
			// it would keep counting in later tests.
			DACurrentStatus.CurrentUserStatusChanged += onOwn;
			try
			{
				DateTime serverNow = DateTime.Now + BDBoard.ServerMinusClient;
				Person(100)["StatusSys"] = 2;
				Person(100)["Comment"] = "Dentist";
				Person(100)["DateReturning"] = serverNow.Date.AddDays(1).AddHours(9);
				Person(100)["StatusLastUpdated"] = serverNow;
				// The poll writes the new status, comment and return time straight into the
				// matching DAUser item.
				DACurrentStatus.CurrentObject.Reload(board);

				Assert.Contains("@StatusLastUpdated='", server.Statements.Last());
				UserInfo ann = DAUser.CurrentObject.FindByContactSys(100);
				Assert.Equal(new object[] { 2, "Out", "Dentist", DateTime.Today.AddDays(1).AddHours(9) }, new object[] { ann.StatusSys, ann.Status, ann.OriginalComment, ann.DateReturning });
				// The signed-in user here is contact 101, so a change to contact 100 doesn't raise
				// the event.
				Assert.Equal(0, ownChanges);

				Person(101)["StatusSys"] = 1;
				// The stamp is one second past the previous one, so this row counts as changed
				// since the last poll.
				Person(101)["StatusLastUpdated"] = serverNow.AddSeconds(1);
				DACurrentStatus.CurrentObject.Reload(board);
				Assert.Equal("In", DAUser.CurrentObject.FindByContactSys(101).Status);
				Assert.Equal(1, ownChanges);
			}
			finally
			{
				DACurrentStatus.CurrentUserStatusChanged -= onOwn;
			}
		}

		[Fact]
		public void StatusCatalogueValidatesFiltersDrawsAndFormats()
		{
			DABoard board = LogIn("ann");
			DataTable table = server.Table("eb_GetAvailableStatuses", 0);
			// The added LocationSys column ties status 2 to location 2; statuses with no location
			// value are not tied to one.
			table.Columns.Add("LocationSys", typeof(int));
			table.Select("StatusSys = 2")[0]["LocationSys"] = 2;
			Seed("eb_GetAvailableStatusTypes", "StatusTypeSys,StatusTypeName", new object[] { 1, "In" }, new object[] { 2, "Out" });
			DAStatus statuses = DAStatus.CurrentObject;
			statuses.Init();
			statuses.Reload(board, null);
			DAStatusType.CurrentObject.Init();
			DAStatusType.CurrentObject.Reload(board, null);

			statuses.ValidateStatusSys(3);
			statuses.ValidateStatusSys(DABoard.GetParameters("UserSys", 10, "StatusSys", 2));
			// An unknown status (4) and status 0 both throw PException.
			Assert.Throws<PException>(() => statuses.ValidateStatusSys(4));
			Assert.Throws<PException>(() => statuses.ValidateStatusSys(DABoard.GetParameters("STATUSSYS", 0)));
			// ValidateStatusSysEx makes the same check but returns a bool instead of throwing.
			Assert.True(statuses.ValidateStatusSysEx(2));
			Assert.False(statuses.ValidateStatusSysEx(4));
			// Location 1 leaves out status 2, which is tied to location 2, while statuses without
			// a location pass.
			Assert.Equal(new[] { "In", "Lunch, back soon" }, DAStatus.FilterList(null, 1, null).Select(x => x.Name));
			Assert.Equal(new[] { "Out", "Lunch, back soon" }, DAStatus.FilterList(null, 2, 2).Select(x => x.Name));

			// GetImage returns a 16x16 disc in the status colour with transparent corners. For
			// red, the pixel at (4,4) has full red, with green and blue equal and below 160.
			Bitmap icon = (Bitmap)statuses.ItemBySys(2).GetImage(false);
			Assert.Equal(new Size(16, 16), icon.Size);
			Assert.Equal(0, icon.GetPixel(0, 0).A);
			Color inside = icon.GetPixel(4, 4);
			Assert.True(inside.R == 255 && inside.G < 160 && inside.G == inside.B, inside.ToString());
			// GenerateImage hands back the same bitmap for the same colour, which is the one
			// GetImage returned.
			Assert.Same(icon, DAStatus.GenerateImage(Color.FromArgb(255, 0, 0)));

			DateTime nine = new DateTime(2024, 5, 6, 9, 0, 0);
			// Status 3's DefaultReturnTimeDuration of 60 is added as seconds, so 9:00:00 becomes
			// 9:01:00.
			Assert.Equal(nine.AddSeconds(60), statuses.ItemBySys(3).GetDefaultReturnTime(nine));
			string comment = BDStatus.GetFormatedComment("HQ", " Lunch ", "Acme", "back soon");
			// Parts are wrapped as [location], trimmed text, {customer} and (receptionist), joined
			// by single spaces.
			Assert.Equal("[HQ] Lunch {Acme} (back soon)", comment);
			string location, customer, receptionist;
			// Parsing drops the ReturnTimeExpired suffix and splits the three bracketed parts back
			// out.
			Assert.Equal("Lunch", BDStatus.ParseFormatedComment(comment + " " + BDStatus.ReturnTimeExpired, out location, out customer, out receptionist));
			Assert.Equal(new[] { "HQ", "Acme", "back soon" }, new[] { location, customer, receptionist });
			// Status-type lookup by name ignores case, so "out" finds type 2.
			Assert.Equal(2, DAStatusType.CurrentObject.GetStatusTypeSys("out"));
			Assert.Equal(StatusTypes.Out, statuses.ItemBySys(2).StatusType);
		}

		[Fact]
		public void DisplayStringsFollowNameOrderStatusAndDates()
		{
			LoadBoard("ann");
			Seed("eb_GetMobileCarriers", "MobileCarrierSys,MobileCarrierName,MobileCarrierEMailDomain", new object[] { 1, "Tel One", "sms.tel-one.example" });
			DAMobileCarrier.CurrentObject.Init();
			DAMobileCarrier.CurrentObject.Reload(DABoard.CurrentObject, null);
			HashSet<BDMobileCarrier> carriers = new HashSet<BDMobileCarrier>(DAMobileCarrier.CurrentObject.List);
			// After a second reload with the same rows, the first carrier is still found in the
			// set taken before, by the items' equality.
			DAMobileCarrier.CurrentObject.Reload(DABoard.CurrentObject, null);
			Assert.Contains(DAMobileCarrier.CurrentObject.List[0], carriers);
			UserInfo ann = DAUser.CurrentObject.FindByContactSys(100);
			UserInfo bob = DAUser.CurrentObject.FindByContactSys(101);

			// With this organisation's sort order, the display name is first name then last name.
			// The last line of the test shows it turning to last name first after company settings
			// load for another user.
			Assert.Equal(new[] { "Bob Baker", "Bob Baker", "Baker, Bob", "Bob Baker" }, new[] { bob.GetDisplayName(), bob.GetFullName(), bob.GetLastNameFirstName(), bob.GetChatName() });
			bob.DateReturning = DateTime.Today.AddDays(1).AddHours(13);
			string one = DateTime.Today.AddHours(13).ToString(Global.TimeEBFormat);
			// The returning date is named relative to today. The time uses Global.TimeEBFormat,
			// and the combined string joins the two with a space.
			Assert.Equal(new[] { "Tomorrow", one, "Tomorrow " + one }, new[] { bob.GetReturningDate(), bob.GetReturningTime(), bob.GetReturningDateTime() });
			ann.DateReturning = bob.DateReturning;
			// The same DateReturning gives an empty string for contact 100, so this text depends
			// on more than DateReturning.
			Assert.Equal(string.Empty, ann.GetReturningDateTime());
			// A date three days ahead shows its weekday name.
			Assert.Equal(new[] { "Today", DateTime.Today.AddDays(3).DayOfWeek.ToString() }, new[] { UserInfo.GetDate(DateTime.Now), UserInfo.GetDate(DateTime.Today.AddDays(3)) });
			Assert.Equal(new DateTime(2024, 5, 6, 12, 0, 0).ToString(Global.DateEBFormat + " " + Global.TimeEBFormat), bob.GetLastUpdateDateTime());
			bob.StaticComment = "front desk";
			// GetComment puts StaticComment in parentheses after the status comment.
			Assert.Equal("Sandwich bar (front desk)", bob.GetComment());
			Assert.Contains("Status: Lunch, back soon", bob.GetToolTipText());

			bob.Counter = true;
			bob.DateUpdated = DateTime.Now.AddHours(-1);
			bob.DateReturning = DateTime.Now.AddMinutes(30);
			// With Counter on and the return 30 minutes ahead, GetCounterString parses as a
			// TimeSpan of 29 to 30 minutes.
			Assert.InRange(TimeSpan.Parse(bob.GetCounterString(null)).TotalMinutes, 29, 30);
			Assert.False(bob.IsCounterFlashing());
			bob.DateReturning = DateTime.Now.AddSeconds(20);
			// Twenty seconds left makes the counter flash.
			Assert.True(bob.IsCounterFlashing());
			bob.DateUpdated = null;
			bob.DateReturning = DateTime.Now.AddMinutes(30);
			// With DateUpdated cleared and thirty minutes left, the counter doesn't flash.
			Assert.False(bob.IsCounterFlashing());

			Assert.Equal("5551234567", ann.GetCellNumber());
			// The SMS address is the cell number, then @, then the carrier's e-mail domain.
			Assert.Equal("5551234567@sms.tel-one.example", ann.GetSMSAddress());
			// Non-digits are removed and a ten-digit number gets the +1 prefix.
			Assert.Equal("+15551234567", UserInfo.GetInternationalPhoneNumber("(555) 123-4567"));
			// UserInfo.Create builds a UserInfo from the signed-in login row.
			UserInfo me = UserInfo.Create(DABoard.CurrentObject.CurrentUser);
			Assert.Equal(new object[] { 10, 100, "Ann Archer", "201" }, new object[] { me.UserSys, me.ContactSys, me.GetFullName(), me.Ext });

			DACompanySettings.CurrentObject.Reload(LogIn("cy"), null);
			Assert.Equal("Baker, Bob", bob.GetDisplayName());
		}

		[Fact]
		public void SignedInUserIsReadFromTheLoginRowAndFollowsThePeopleList()
		{
			DABoard board = LoadBoard("ann");
			LoginCheckItem me = board.CurrentUser;
			// These are the login row's values for user 10, contact 100.
			Assert.Equal(new object[] { 10, 100, 1, "Ann", "201", 1 }, new object[] { me.UserSys, me.ContactSys, me.OrganizationSys, me.FirstName, me.Ext, me.InStatusSys });
			List<object> changes = new List<object>();
			EventHandler<EventArgs<string>> onExt = (sender, e) => changes.Add(new object[] { sender, e.Data });
			// ExtChanged is static, so the handler is removed in finally.
			LoginCheckItem.ExtChanged += onExt;
			try
			{
				Person(100)["Ext"] = "250";
				Person(100)["LastName"] = "Archer-Smith";
				Person(100)["ContactLastUpdated"] = DateTime.Now + BDBoard.ServerMinusClient;
				DAUser.CurrentObject.Reload(board);
				// The people merge writes the changed contact's fields into CurrentUser and raises
				// ExtChanged with the login item as sender.
				Assert.Equal(new object[] { "250", "Archer-Smith" }, new object[] { me.Ext, me.LastName });
				Assert.Contains(new object[] { me, "250" }, changes);
				int count = changes.Count;
				// A reload with no newer stamp changes nothing and raises no event.
				DAUser.CurrentObject.Reload(board);
				Assert.Equal(count, changes.Count);

				// A disposed login item no longer follows the people list.
				me.Dispose();
				Person(100)["Ext"] = "260";
				Person(100)["ContactLastUpdated"] = DateTime.Now + BDBoard.ServerMinusClient;
				DAUser.CurrentObject.Reload(board);
				Assert.Equal("250", me.Ext);
			}
			finally
			{
				LoginCheckItem.ExtChanged -= onExt;
			}
		}

		[Fact]
		public void OrganisationListsLoadForTheUsersOrganisation()
		{
			DABoard board = LogIn("ann");
			Seed("eb_GetAccounts", "AccountSys,OrganizationSys,AccountName,CurrentValue", new object[] { 1, 1, "Acme", true }, new object[] { 2, 1, "Bolt", true }, new object[] { 3, 2, "Other", true });
			// A resource row with ResourceSys 0 is a resource type; FilterResourceList and
			// FilterResourceTypeList split the rows on that.
			Seed("eb_GetResourceList", "ResourceSys,ResourceTypeSys,OrganizationSys,ResourceName", new object[] { 5, 7, 1, "Projector" }, new object[] { 0, 7, 1, "Beamers" });
			Seed("GetResourceStatusesList", "ResourceStatusSys,ResourceStatusTypeSys,OrganizationSys,ResourceStatusName", new object[] { 1, 2, 1, "Broken" });
			// The UserSys column carries Server.Unfiltered, and the test expects both message
			// rows, for user 0 and for user 10, to load.
			Seed("eb_GetOrganizationMessages", "OrganizationMessageSys,OrganizationSys,UserSys,Message,ShowForChat,ShowForNote,ShowForText", new object[] { 1, 1, 0, "Call me", true, false, true }, new object[] { 2, 1, 10, "On my way", false, true, false })
				.Columns["UserSys"].ExtendedProperties[Server.Unfiltered] = true;
			Seed("eb_GetUserContacts", "UserSys,OrganizationSys,ContactSys", new object[] { 10, 1, 101 }, new object[] { 11, 1, 100 });
			Seed("eb_GetOrganizationNotesOptions", "OptionSys,OrganizationSys,Name", new object[] { 1, 1, "Urgent" });
			Seed("eb_GetMarqueeSettings", "OrganizationSys,MarqueeText,MarqueeFontColorCode", new object[] { 1, "Fire drill at noon", "FF0000" });
			// Versions are looked up by InterfaceSys, and EIOBoardApplicationType.DB is 4, the
			// second row.
			Seed("eb_VersionCheck", "InterfaceSys,Version", new object[] { 3, "5.1.0" }, new object[] { 4, "5.0.2" });
			Seed("GetWorkItemStatusesColors", "WorkItemStatusTypeSys,OrganizationSys,WorkItemStatusTypeName,ColorCode", new object[] { 1, 1, "Open", "00FF00" });
			Seed("eb_GetAccountRepresentativeTypes", "AccountRepresentativeTypeSys,OrganizationSys,AccountRepresentativeDescription", new object[] { 1, 1, "Sales rep" });
			foreach (IDataAccess loader in new IDataAccess[] { DAAccount.CurrentObject, DAResource.CurrentObject, DAResourceStatus.CurrentObject, DAOrganizationMessage.CurrentObject,
				DAUserContact.CurrentObject, DANoteOption.CurrentObject, DAMarquee.CurrentObject, DAVersions.CurrentObject, DAWorkItemStatus.CurrentObject, DAAccountRepresentativeType.CurrentObject })
			{
				// Reload is called through dynamic, with null cast to DataSet, so binding at run
				// time picks the two-argument Reload.
				loader.Init();
				((dynamic)loader).Reload(board, (DataSet)null);
			}

			// GetByName matches part of the name ignoring case, so "OL" finds only account 2.
			Assert.Equal(new[] { "Bolt" }, DAAccount.CurrentObject.GetByName("OL").Select(a => a.Name));
			// Account 3 belongs to organization 2 and is left out.
			Assert.Equal(new[] { "Acme", "Bolt" }, DAAccount.FilterList(null).Select(a => a.Name));
			Assert.Equal(new[] { "Projector" }, DAResource.FilterResourceList(null).Select(r => r.Name));
			Assert.Equal(new[] { "Beamers" }, DAResource.FilterResourceTypeList(null).Select(r => r.Name));
			// Resource status type 2 reads as ResourceStatusTypes.Unavailable.
			Assert.Equal(ResourceStatusTypes.Unavailable, DAResourceStatus.CurrentObject.List[0].ResourceStatusType);
			// The message for user 0 is the global one, while user 10's message is found by
			// FilterList.
			Assert.Equal(new[] { "Call me" }, DAOrganizationMessage.CurrentObject.GetGlobalMessages().Select(m => m.Name));
			Assert.Equal(new[] { "On my way" }, DAOrganizationMessage.CurrentObject.FilterList(false, true, null, null).Select(m => m.Name));
			// User 10's contact list starts as contact 101 only. Adding 102 and removing 101
			// leaves just 102.
			DAUserContact.AddUser(102);
			DAUserContact.RemoveUser(101);
			Assert.Equal(new[] { 102 }, DAUserContact.CurrentObject.List.Select(c => c.ContactSys));
			Assert.Equal(new[] { "Urgent" }, DANoteOption.FilterList(null).Select(o => o.Name));
			Assert.Equal("Fire drill at noon", DAMarquee.CurrentObject.List[0].MarqueeText);
			Assert.Equal(4, DAVersions.CurrentObject.ItemByInterfaceSys(EIOBoardApplicationType.DB).InterfaceSys);
			Assert.Equal("Open", DAWorkItemStatus.CurrentObject.NameBySys(1));
			Assert.Equal("Sales rep", DAAccountRepresentativeType.CurrentObject.NameBySys(1));
		}

		[Fact]
		public void CachedListLoadsBackOnlyForTheSameServerUserAndVersion()
		{
			DABoard board = LoadBoard("ann");
			// The cache belongs to this URL; the same user under another URL finds nothing further
			// down.
			board.URL = "https://board.example/";
			DAStatus statuses = DAStatus.CurrentObject;
			UserInfo bob = DAUser.CurrentObject.FindByContactSys(101);
			bob.ContactPictureLocation = "bob.png";
			// The person gets a red disc cloned from the shared cached one, and it is cached under
			// ContactPictureLocation.
			bob.Image = DAStatus.GenerateImage(Color.Red).Clone() as Image;
			Color drawn = ((Bitmap)bob.Image).GetPixel(4, 4);
			try
			{
				Assert.True(statuses.TrySaveCache(board));
				Assert.True(DAUser.CurrentObject.TrySaveCache(board));
				Assert.Equal(drawn, ((Bitmap)DAUser.CurrentObject.GetCachePicture("bob.png")).GetPixel(4, 4));

				// This board has no server handler; the URL and signed-in user are all that
				// TryLoadCache needs.
				DABoard offline = new DABoard { URL = board.URL, CurrentUser = board.CurrentUser };
				statuses.Init();
				Assert.True(statuses.TryLoadCache(offline));
				Assert.Equal(new[] { "In", "Out", "Lunch, back soon" }, statuses.List.Select(x => x.Name));
				bob.Image = null;
				// Loading the people cache puts the saved picture back on the existing item whose
				// Image was cleared.
				Assert.True(DAUser.CurrentObject.TryLoadCache(offline));
				Assert.Equal(drawn, ((Bitmap)bob.Image).GetPixel(4, 4));

				statuses.Init();
				// A different URL or a different signed-in user finds no cache, and the list stays
				// empty.
				Assert.False(statuses.TryLoadCache(new DABoard { URL = "https://other.example/", CurrentUser = board.CurrentUser }));
				DABoard otherUser = LogIn("bob");
				otherUser.URL = board.URL;
				Assert.False(statuses.TryLoadCache(otherUser));
				Assert.Empty(statuses.List);
			}
			finally
			{
				// The files are deleted in finally so later tests don't load them.
				statuses.DeleteCacheFile(board);
				DAUser.CurrentObject.DeleteCacheFile(board);
			}
		}

		[Fact]
		public void OrganisationFilterNarrowsEachListToItsOwnKindOfRow()
		{
			DABoard board = LoadBoard("ann");
			// Filter 7 keeps statuses 3 and 1, customer 2, resource 5, resource type 8 and note option 2.
			Seed("eb_GetOrganizationFilters", "OrganizationFilterSys,OrganizationSys,OrganizationFilterName,CurrentValue", new object[] { 7, 1, "Front desk view", true });
			Seed("eb_GetOrganizationFilterDetails", "OrganizationFilterDetailSys,OrganizationSys,OrganizationFilterSys,FilterDataTypeSys,DataSys",
				new object[] { 1, 1, 7, (int)FilterDataTypes.Statuses, 3 }, new object[] { 2, 1, 7, (int)FilterDataTypes.Statuses, 1 }, new object[] { 3, 1, 7, (int)FilterDataTypes.Customers, 2 },
				new object[] { 4, 1, 7, (int)FilterDataTypes.Resources, 5 }, new object[] { 5, 1, 7, (int)FilterDataTypes.ResourceTypes, 8 }, new object[] { 6, 1, 7, (int)FilterDataTypes.NoteOptions, 2 });
			Seed("eb_GetAccounts", "AccountSys,OrganizationSys,AccountName,CurrentValue", new object[] { 1, 1, "Acme", true }, new object[] { 2, 1, "Bolt", true });
			Seed("eb_GetResourceList", "ResourceSys,ResourceTypeSys,OrganizationSys,ResourceName", new object[] { 5, 7, 1, "Projector" }, new object[] { 6, 8, 1, "Van" },
				new object[] { 0, 7, 1, "Beamers" }, new object[] { 0, 8, 1, "Vans" });
			Seed("eb_GetOrganizationNotesOptions", "OptionSys,OrganizationSys,Name", new object[] { 1, 1, "Urgent" }, new object[] { 2, 1, "Later" });
			foreach (IDataAccess loader in new IDataAccess[] { DAOrganizationFilter.CurrentObject, DAOrganizationFilterDetail.CurrentObject, DAAccount.CurrentObject, DAResource.CurrentObject, DANoteOption.CurrentObject })
			{
				loader.Init();
				((dynamic)loader).Reload(board, (DataSet)null);
			}

			// Filter 7 keeps statuses 3 and 1, and the result follows catalogue order, not filter
			// order.
			Assert.Equal(new[] { "In", "Lunch, back soon" }, DAStatus.FilterList(7, null, null).Select(x => x.Name));
			Assert.Equal(new[] { "Bolt" }, DAAccount.FilterList(7).Select(a => a.Name));
			Assert.Equal(new[] { "Projector" }, DAResource.FilterResourceList(7).Select(r => r.Name));
			// Resource type 8 keeps its type row (ResourceSys 0), not the resource of that type.
			Assert.Equal(new[] { "Vans" }, DAResource.FilterResourceTypeList(7).Select(r => r.Name));
			Assert.Equal(new[] { "Later" }, DANoteOption.FilterList(7).Select(o => o.Name));
			// An unknown filter, or one that takes every status, keeps all.
			Assert.Equal(3, DAStatus.FilterList(8, null, null).Count);
			// AllStatuses set on the loaded filter item takes effect on the next FilterList call,
			// without a reload.
			DAOrganizationFilter.CurrentObject.List[0].AllStatuses = true;
			Assert.Equal(3, DAStatus.FilterList(7, null, null).Count);
		}

		[Fact]
		public void PeopleListIsNarrowedByEachCriterion()
		{
			LoadBoard("ann");
			DAUser users = DAUser.CurrentObject;
			Func<List<UserInfo>, string[]> names = list => list.Select(u => u.FirstName).ToArray();
			users.FindByContactSys(102).Invisible = true;
			users.FindByContactSys(101).ActiveVisit = false;

			// By default, invisible people (contact 102) and people without an active visit
			// (contact 101) are left out; passing null for either criterion stops that filtering.
			Assert.Equal(new[] { "Ann" }, names(users.GetList(0, false)));
			Assert.Equal(new[] { "Ann", "Bob", "Cara" }, names(users.GetList(-1, false, invisible: null, activeVisit: null)));
			Assert.Equal(new[] { "Ann", "Bob" }, names(users.GetList(2, false, activeVisit: null)));
			Assert.Equal(new[] { "Bob" }, names(users.GetList(0, true, activeVisit: null)));
			// Status 3 matches only contact 101.
			Assert.Equal(new[] { "Bob" }, names(users.GetList(0, false, statusSys: 3, activeVisit: null)));
			Assert.Equal(new[] { "Bob", "Cara" }, names(users.GetList(0, false, statusTypeSys: 2, invisible: null, activeVisit: null)));
			Assert.Equal(new[] { "Cara" }, names(users.GetList(0, false, organizationLocationSys: 2, invisible: null)));
			// invisible: true keeps only invisible people, and contact 102 is also the guest.
			Assert.Equal(new[] { "Cara" }, names(users.GetList(0, false, userTypeSys: (int)UserTypes.Guest, invisible: true)));
		}

		[Fact]
		public void StatusRulesForUnloadedListsOwnLocationReturnTimesCommentsAndIcons()
		{
			DABoard board = LogIn("bob");
			DAStatus statuses = DAStatus.CurrentObject;
			statuses.Init();
			// Before the first load any positive status passes; zero never does.
			statuses.ValidateStatusSys(42);
			// A negative status is refused before the first load.
			Assert.Throws<PException>(() => statuses.ValidateStatusSys(-1));
			server.Table("eb_GetAvailableStatuses", 0).Columns.Add("LocationSys", typeof(int));
			server.Table("eb_GetAvailableStatuses", 0).Select("StatusSys = 1")[0]["LocationSys"] = 1;
			// The unrecognised status type number 7 reads as StatusTypes.None.
			server.Table("eb_GetAvailableStatuses", 0).Select("StatusSys = 2")[0]["StatusTypeSys"] = 7;
			statuses.Reload(board, null);
			// -2 is the signed-in user's own location (bob is at 2).
			Assert.Equal(new[] { "Out", "Lunch, back soon" }, DAStatus.FilterList(null, -2, null).Select(x => x.Name));
			Assert.Equal(StatusTypes.None, statuses.ItemBySys(2).StatusType);

			DateTime nine = new DateTime(2024, 5, 6, 9, 0, 0);
			// Status 1 returns the given base time unchanged, and null when no time is given.
			Assert.Equal(nine, statuses.ItemBySys(1).GetDefaultReturnTime(nine));
			Assert.Null(statuses.ItemBySys(1).GetDefaultReturnTime());
			// With no base time, status 3 counts its 60 seconds from now.
			Assert.InRange(statuses.ItemBySys(3).GetDefaultReturnTime().Value, DateTime.Now.AddSeconds(59), DateTime.Now.AddSeconds(60));
			// A duration of 0 gives no return time at all, even with a base time.
			server.Table("eb_GetAvailableStatuses", 0).Select("StatusSys = 3")[0]["DefaultReturnTimeDuration"] = 0;
			statuses.Reload(board, null);
			Assert.Null(statuses.ItemBySys(3).GetDefaultReturnTime(nine));

			string location, customer, receptionist;
			// The AutoStatusUpdate prefix is stripped, and all three parts come back as empty
			// strings.
			Assert.Equal("Gone home", BDStatus.ParseFormatedComment(BDStatus.AutoStatusUpdate + "Gone home", out location, out customer, out receptionist));
			Assert.Equal(new[] { "", "", "" }, new[] { location, customer, receptionist });
			// Missing or blank parts are left out along with their brackets, so only (desk)
			// remains.
			Assert.Equal("(desk)", BDStatus.GetFormatedComment(null, " ", null, "desk"));

			// The selected drawing is a separate bitmap whose centre has green and blue equal and
			// above red.
			Bitmap selected = (Bitmap)DAStatus.GenerateImage(Color.FromArgb(255, 0, 0), true);
			Assert.NotSame(DAStatus.GenerateImage(Color.FromArgb(255, 0, 0)), selected);
			Color centre = selected.GetPixel(7, 7);
			Assert.True(centre.R < centre.G && centre.G == centre.B, centre.ToString());
			// Color.Empty draws only a gray ring, leaving the centre transparent.
			Bitmap ring = (Bitmap)DAStatus.GenerateImage(Color.Empty);
			Assert.Equal(0, ring.GetPixel(7, 7).A);
			Assert.Equal(Color.Gray.ToArgb() & 0xFFFFFF, ring.GetPixel(7, 0).ToArgb() & 0xFFFFFF);
		}

		[Fact]
		public void PolledRowsSkipUnknownPeopleKeepUnknownStatusesAndMarkFriendsAndCounters()
		{
			DABoard board = LoadBoard("ann");
			DataTable statuses = server.Table("eb_GetAvailableStatuses", 0);
			statuses.Columns.Add("CounterColorCode");
			// Status 2 gets CounterColorCode 800080, which contact 102 is expected to show at the
			// end.
			statuses.Select("StatusSys = 2")[0]["CounterColorCode"] = "800080";
			DAStatus.CurrentObject.Reload(board, null);
			// Contact 102 is added to the user's contacts, so it is marked MyFriend after the
			// poll.
			DAUserContact.AddUser(102);
			DataTable people = server.Table("eb_GetUserStatuses", 0);
			people.Columns.Add("Counter", typeof(bool));
			DateTime serverNow = DateTime.Now + BDBoard.ServerMinusClient;
			// Status 9 is not in the catalogue, so contact 101 keeps status 3 while the new
			// comment is still taken.
			Person(101)["StatusSys"] = 9;
			Person(101)["Comment"] = "Gone fishing";
			Person(102)["Counter"] = true;
			Person(102)["DateReturning"] = serverNow.AddMinutes(-1);
			// A copy of the first row under unknown contact 999 must be skipped rather than added.
			people.Rows.Add(people.Rows[0].ItemArray);
			people.Rows[4]["ContactSys"] = 999;
			// Every row is stamped now so the poll takes all of them.
			foreach (DataRow row in people.Rows)
			{
				row["StatusLastUpdated"] = serverNow;
			}
			DACurrentStatus.CurrentObject.Reload(board);

			UserInfo bob = DAUser.CurrentObject.FindByContactSys(101);
			Assert.Equal(new object[] { 3, "Lunch, back soon", "Gone fishing" }, new object[] { bob.StatusSys, bob.Status, bob.OriginalComment });
			UserInfo cara = DAUser.CurrentObject.FindByContactSys(102);
			Assert.True(cara.MyFriend && cara.Counter);
			Assert.False(bob.MyFriend);
			Assert.Equal(0x800080, cara.ColorCode.Value.ToArgb() & 0xFFFFFF);
			Assert.Null(DAUser.CurrentObject.FindByContactSys(999));
		}

		[Fact]
		public void FactoryReadsListsFlagsAndPlaceholderDatesAndReportsBadRowsWithoutSecrets()
		{
			DataTable table = new DataTable();
			table.Columns.Add("ContactSys", typeof(int));
			table.Columns.Add("GroupSysList");
			table.Columns.Add("GroupSys", typeof(int));
			table.Columns.Add("UserTypeSys", typeof(int));
			table.Columns.Add("ColorCode");
			table.Columns.Add("DOB", typeof(DateTime));
			table.Columns.Add("Password");
			// "3| 1" plus GroupSys 2 gives 1, 2, 3. An empty ColorCode reads as white, and the
			// placeholder DOB reads as null.
			table.Rows.Add(1, "3| 1", 2, (int)UserTypes.Guest, "", new DateTime(1900, 1, 1), "secret");
			UserInfo ui = UserInfo.UserInfoFactory(table)[0];
			Assert.Equal(new[] { 1, 2, 3 }, ui.GroupSysList.ToArray());
			Assert.True(ui.Guest);
			Assert.Equal(Color.White, ui.ColorCode);
			Assert.Null(ui.DOB);

			// A non-numeric group entry throws FormatException. The inner message names the field
			// and value but not the Password value.
			table.Rows.Add(2, "1|x", 2, 1, "", DBNull.Value, "secret");
			FormatException error = Assert.Throws<FormatException>(() => UserInfo.UserInfoFactory(table));
			Assert.Contains("GroupSysList= 1|x", error.InnerException.Message);
			Assert.DoesNotContain("secret", error.InnerException.Message);
			table.Rows.Clear();
			// An empty table yields null, not an empty list.
			Assert.Null(UserInfo.UserInfoFactory(table));
		}

		[Fact]
		public void DisplayStringsFallBackWhenPartsAreMissing()
		{
			LoadBoard("ann");
			UserInfo user = new UserInfo(null, "Dunn") { UserName = "cdunn", ChatOnline = true };
			// With no first name, the last name fills every form, and ChatOnline adds * to the
			// display name only.
			Assert.Equal(new[] { "Dunn*", "Dunn", "Dunn", "Dunn" }, new[] { user.GetDisplayName(), user.GetFullName(), user.GetLastNameFirstName(), user.GetChatName() });
			user.LastName = null;
			// With no last name either, the user name is used, and the argument replaces the *
			// suffix.
			Assert.Equal("cdunn~", user.GetDisplayName("~"));

			// GetDate gives UserInfo.Unspecified for null and an empty string for the placeholder
			// date.
			Assert.Equal(new[] { "Yesterday", UserInfo.Unspecified, string.Empty }, new[] { UserInfo.GetDate(DateTime.Now.AddDays(-1)), UserInfo.GetDate(null), UserInfo.GetDate(new DateTime(1900, 1, 1)) });
			// Nine days ahead is shown in Global.DateEBFormat rather than as a weekday.
			Assert.Equal(DateTime.Today.AddDays(9).ToString(Global.DateEBFormat), UserInfo.GetDate(DateTime.Today.AddDays(9)));
			// Only digits are kept and a leading 1 is dropped, so "+1 555.123.4567 x" becomes
			// 5551234567.
			Assert.Equal(new[] { "5551234567", "" }, new[] { UserInfo.FormatCellNumber("+1 555.123.4567 x"), UserInfo.FormatCellNumber("") });
			// Numbers that already start with + or 00 keep that prefix, and the other punctuation
			// goes.
			Assert.Equal(new[] { "+442079460000", "00442079460000" }, new[] { UserInfo.GetInternationalPhoneNumber("+44 20 7946 0000"), UserInfo.GetInternationalPhoneNumber("0044 (20) 7946-0000") });

			// No text address without a known carrier.
			UserInfo bob = DAUser.CurrentObject.FindByContactSys(101);
			DAMobileCarrier.CurrentObject.Init();
			// Right after Init no carrier is loaded, so there is no address.
			Assert.Null(bob.GetSMSAddress());
			Seed("eb_GetMobileCarriers", "MobileCarrierSys,MobileCarrierName,MobileCarrierEMailDomain", new object[] { 1, "Tel One", "sms.tel-one.example" });
			DAMobileCarrier.CurrentObject.Reload(DABoard.CurrentObject, null);
			Assert.Null(bob.GetSMSAddress());
			Assert.Null(DAUser.CurrentObject.FindByContactSys(102).GetSMSAddress());
		}

		[Fact]
		public void LoginRowsSortByUserAndReadTheirGroupsAndIntranetFlag()
		{
			DataTable table = new DataTable();
			table.Columns.Add("UserSys", typeof(int));
			table.Columns.Add("GroupSysList");
			table.Columns.Add("Intranet", typeof(int));
			// "3| 7||9" gives 3, 7, 9, skipping spaces and empty entries. Intranet reads 1 as true
			// and 2 as false.
			table.Rows.Add(11, "3| 7||9", 2);
			table.Rows.Add(10, DBNull.Value, 1);
			DataSet ds = new DataSet();
			ds.Tables.Add(table);
			// Create sorts by UserSys, so user 10 comes first although it is the second row.
			ArrayList<LoginCheckItem> items = LoginCheckItem.Create(ds);
			Assert.Equal(new[] { 10, 11 }, items.Select(i => i.UserSys));
			Assert.Equal(new[] { true, false }, items.Select(i => i.Intranet));
			Assert.Equal(new[] { 3, 7, 9 }, items[1].GroupSysList);
			Assert.Empty(items[0].GroupSysList);
			// A data set without tables gives null.
			Assert.Null(LoginCheckItem.Create(new DataSet()));
		}

		[Fact]
		public void NewMajorVersionOfThePeopleListReloadsEveryone()
		{
			DABoard board = LoadBoard("ann");
			DAUser users = DAUser.CurrentObject;
			DataSet versions = new DataSet();
			versions.Tables.Add(new DataTable());
			versions.Tables[0].Columns.Add("UpdateMajorVersionUser", typeof(long));
			versions.Tables[0].Columns.Add("UpdateVersionUser", typeof(long));
			versions.Tables[0].Rows.Add(1L, 5L);
			// The people are already loaded, so this reload is a merge and carries
			// @ContactLastUpdated.
			users.Reload(board, versions);
			Assert.Contains("@ContactLastUpdated=", server.Statements.Last());

			Person(102).Delete();
			versions.Tables[0].Rows[0].ItemArray = new object[] { 2L, 6L };
			// Major version 2 differs from 1, so the list reloads in full without a stamp, and
			// contact 102's deleted row is gone.
			users.Reload(board, versions);
			Assert.DoesNotContain("@ContactLastUpdated=", server.Statements.Last());
			Assert.Equal(new[] { 100, 101 }, users.List.Select(u => u.ContactSys));
		}

		[Fact]
		public void OrganisationsAreAllShownAndCachedOnlyForIntranetUsers()
		{
			DABoard board = LogIn("ann");
			board.URL = "https://board.example/";
			Seed("eb_GetOrganizations", "OrganizationSys,Name", new object[] { 1, "North Office" }, new object[] { 2, "South Office" });
			DAOrganization organizations = DAOrganization.CurrentObject;
			try
			{
				organizations.Init();
				// Without Intranet only the user's own organisation is listed, and TrySaveCache
				// refuses to write.
				organizations.Reload(board);
				Assert.Equal(new[] { "North Office" }, organizations.List.Select(o => o.Name));
				Assert.False(organizations.TrySaveCache(board));

				board.CurrentUser.Intranet = true;
				// With Intranet set, every organisation loads and the list can be cached.
				organizations.Reload(board);
				Assert.Equal(new[] { "North Office", "South Office" }, organizations.List.Select(o => o.Name));
				Assert.True(organizations.TrySaveCache(board));
				organizations.Init();
				Assert.True(organizations.TryLoadCache(board));
				Assert.Equal(2, organizations.List.Count);

				// A save by a user outside the intranet removes the intranet user's file.
				board.CurrentUser.Intranet = false;
				// Once Intranet is off, the intranet user's file is refused.
				Assert.False(organizations.TryLoadCache(board));
				Assert.False(organizations.TrySaveCache(board));
				board.CurrentUser.Intranet = true;
				Assert.False(organizations.TryLoadCache(board));
			}
			finally
			{
				organizations.DeleteCacheFile(board);
			}
		}

		[Fact]
		public void CacheOfAnotherVersionIsRefusedAndMergedListsKeepOnlyTheirHeader()
		{
			DABoard board = LoadBoard("ann");
			board.URL = "https://board.example/";
			DAUser users = DAUser.CurrentObject;
			users.FindByContactSys(101).ContactPictureLocation = "bob.png";
			users.FindByContactSys(101).Image = new Bitmap(4, 4);
			try
			{
				Assert.True(DAStatus.CurrentObject.TrySaveCache(board));
				// The status cache is the single file named DAStatus anywhere under Cache in
				// Globals.AppDataPath.
				string file = System.IO.Directory.GetFiles(System.IO.Path.Combine(Globals.AppDataPath, "Cache"), "DAStatus", System.IO.SearchOption.AllDirectories).Single();
				byte[] rest;
				using (System.IO.BinaryReader reader = new System.IO.BinaryReader(System.IO.File.OpenRead(file)))
				{
					// The header is a string written by BinaryWriter, and the rest of the file is
					// kept as raw bytes.
					reader.ReadString();
					rest = reader.ReadBytes((int)reader.BaseStream.Length);
				}
				using (System.IO.BinaryWriter writer = new System.IO.BinaryWriter(System.IO.File.Create(file)))
				{
					// The header is replaced by the encrypted, Base64 version text 9.9.9, so
					// TryLoadCache rejects the file.
					writer.Write(Convert.ToBase64String(new DAEncryption().Encrypt("9.9.9")));
					writer.Write(rest);
				}
				Assert.False(DAStatus.CurrentObject.TryLoadCache(board));

				Assert.True(users.TrySaveCache(board));
				// A merged list caches only its header, so the list is empty after loading. The
				// pictures stay available until DeleteCacheFile removes them.
				users.Init();
				Assert.True(users.TryLoadCache(board));
				Assert.Empty(users.List);
				Assert.NotNull(users.GetCachePicture("bob.png"));
				Assert.True(users.DeleteCacheFile(board));
				Assert.Null(users.GetCachePicture("bob.png"));
			}
			finally
			{
				DAStatus.CurrentObject.DeleteCacheFile(board);
				users.DeleteCacheFile(board);
			}
		}
	}
}
