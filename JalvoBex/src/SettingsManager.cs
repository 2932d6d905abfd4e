/*
 * Keeps one static, key-sorted collection of setting items and exposes it through typed accessors;
 * some items are backed by the Windows registry and some by database rows. Init stores the
 * per-user and machine registry roots, builds the registry items once, runs a one-shot import from
 * a fixed registry key, and subscribes to organization-level data changes. After login,
 * LoadUserSettings replaces the database items. SaveUserSettings writes back only the items whose
 * user value changed. Every read goes through GetUserSettingValueEx, which returns either the
 * user's own value or the organization value, depending on the item's lock flag and the current
 * user's administrator right. The nested DASettings class turns each setting type into a typed
 * property and keeps column and toolbar layouts as maps, dictionaries and delimited strings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


using GlobalLibrary;

using ICSharpCode.SharpZipLib.Zip;

using Microsoft.CSharp;
using Microsoft.Win32;

using JalvoBex.DataAccess;

using HelperLibrary;

using PhoneNumbers;

using GlobalTAPICommon;

namespace JalvoBex {
	#region Delegates & Events

	#endregion

	/// <summary>
	/// All state is static, so every caller in the process shares one settings collection and one
	/// DASettings wrapper. The only instance member is ToString.
	/// </summary>
	public class SettingsManager {
		#region Variables
		/// <summary>
		/// The collection is kept sorted by SettingTypes so that BinarySearch and BinaryAdd work on
		/// it. AddSetting allows at most one item per setting type.
		/// </summary>
		private static MapArrayList<SettingTypes, ISettingItem> userSettings;
		/// <summary>
		/// The collection is created lazily on first read. The insert and remove handlers are
		/// attached only when the getter creates it; a collection assigned through the protected
		/// setter is stored exactly as given.
		/// </summary>
		public static MapArrayList<SettingTypes, ISettingItem> UserSettings {
			get {
				if(userSettings == null) {
					userSettings = new MapArrayList<SettingTypes, ISettingItem>();
					// The handlers are attached before any item is inserted, so every item added
					// later has its four value events forwarded to the static events of this
					// class.
					userSettings.ItemInserted += new ArrayList<MapItem<SettingTypes, ISettingItem>>.ArrayListItemChanged(UserSettings_ItemInserted);
					userSettings.ItemRemoved += new ArrayList<MapItem<SettingTypes, ISettingItem>>.ArrayListItemChanged(UserSettings_ItemRemoved);
				}
				return userSettings;
			}
			protected set {
				userSettings = value;
			}
		}
		/// <summary>
		/// InitRegistrySettings sets this to true before it builds the registry items. After that,
		/// each later call reloads the existing items instead of creating them again.
		/// </summary>
		private static bool isRegistrySettingsCreated = false;
		protected static bool IsRegistrySettingsCreated {
			get { return isRegistrySettingsCreated; }
			set { isRegistrySettingsCreated = value; }
		}

		/// <summary>
		/// This is the per-user registry path used by most registry items. InitRegistrySettings
		/// throws a SettingException when it is null or empty, so Init must set it first.
		/// </summary>
		private static string rootKey = null;
		public static string RootKey {
			get { return rootKey; }
			protected set { rootKey = value; }
		}

		/// <summary>
		/// This is the machine-wide registry path that is passed with RootKey to each registry
		/// item. It must also be non-empty before InitRegistrySettings runs.
		/// </summary>
		private static string rootMachineKey = null;
		public static string RootMachineKey {
			get { return rootMachineKey; }
			protected set { rootMachineKey = value; }
		}

		/// <summary>
		/// This is the data-access board for the logged-in session. While it is null,
		/// LoadUserSettings does nothing, SaveUserSettings skips the database pass, IsAdmin is
		/// false, and the SynchronizationInterface getter reads the stored value.
		/// </summary>
		private static DABoard daBoard;
		public static DABoard DABoard {
			get { return daBoard; }
			set { daBoard = value; }
		}

		/// <summary>
		/// This is true only when a board is set and it grants the Administrator security object.
		/// GetUserSettingValueEx uses it to let administrators see their own value of a locked
		/// database setting.
		/// </summary>
		protected static bool IsAdmin {
			get {
				if(daBoard == null) return false;
				if (!daBoard.CheckSecurityObject(GlobalLibrary.SecurityObject.Administrator)) return false;
				return true;
			}
		}
		#endregion

		#region Events
		/// <summary>
		/// This is raised before an item's user value changes. The sender is the item and the args
		/// carry the proposed text. A handler that sets Cancel vetoes the change, because the
		/// cancel flag is copied back to the item's own args.
		/// </summary>
		public static event EventHandler<CancelEventArgs<ISettingItem, string>> UserSettingValueChanging;
		/// <summary>
		/// This works like UserSettingValueChanging but for the organization value of an item. It
		/// has the same veto behaviour.
		/// </summary>
		public static event EventHandler<CancelEventArgs<ISettingItem, string>> OrganizationUserSettingValueChanging;
		/// <summary>
		/// This is raised after an item's user value changed. The event args wrap the item itself.
		/// </summary>
		public static event EventHandler<EventArgs<ISettingItem>> UserSettingValueChanged;
		public static event EventHandler<EventArgs<ISettingItem>> OrganizationUserSettingValueChanged;
		/// <summary>
		/// This is raised after organization values and lock flags were copied from the company
		/// data source. The sender is the Type that the data layer passed, not a settings object.
		/// </summary>
		public static event EventHandler DACompanyUserSettingsChanged;
		/// <summary>
		/// SaveUserSettings raises this only when at least one registry or database item had a
		/// changed user value. The sender is null.
		/// </summary>
		public static event EventHandler UserSettingsSaved;
		#endregion

		#region Constructors
		#endregion

		#region Methods
		/// <summary>
		/// This is called when an item leaves the collection, including through ClearSettings. It
		/// detaches the four forwarding handlers so that a removed item no longer raises the static
		/// events. A null item is skipped.
		/// </summary>
		protected static void UserSettings_ItemRemoved(ArrayListEventArgs<MapItem<SettingTypes, ISettingItem>> e) {
			ISettingItem itm = e.Item.Value;
			if(itm != null) {
				itm.OrganizationUserSettingValueChanging -= Itm_OrganizationUserSettingValueChanging;
				itm.OrganizationUserSettingValueChanged -= Itm_OrganizationUserSettingValueChanged;
				itm.UserSettingValueChanging -= Itm_UserSettingValueChanging;
				itm.UserSettingValueChanged -= Itm_UserSettingValueChanged;
			}
		}
		/// <summary>
		/// This is the mirror of UserSettings_ItemRemoved. Every non-null item added to the
		/// collection gets its changing and changed events for both the user value and the
		/// organization value routed to the static re-raising handlers.
		/// </summary>
		protected static void UserSettings_ItemInserted(ArrayListEventArgs<MapItem<SettingTypes, ISettingItem>> e) {
			ISettingItem itm = e.Item.Value;
			if(itm != null) {
				itm.OrganizationUserSettingValueChanging += Itm_OrganizationUserSettingValueChanging;
				itm.OrganizationUserSettingValueChanged += Itm_OrganizationUserSettingValueChanged;
				itm.UserSettingValueChanging += Itm_UserSettingValueChanging;
				itm.UserSettingValueChanged += Itm_UserSettingValueChanged;
			}
		}

		/// <summary>
		/// The order of steps matters. The roots must be stored first because InitRegistrySettings
		/// throws when either is empty. The registry items must exist before the import runs,
		/// because the import writes through Settings properties, and those store values only for
		/// types present in the collection.
		/// </summary>
		public static void Init(string rootKey, string rootMachineKey) {
			RootKey = rootKey;
			RootMachineKey = rootMachineKey;
			if(!IsRegistrySettingsCreated) {
				InitRegistrySettings();
			}
			// This runs on every Init, but it does work only while the ImportFromVB6 setting is
			// true, and it clears that setting itself.
			CheckAppVB6RegistrySettings();
			// Subscribing here means later changes to the company settings data push organization
			// values and lock flags into the matching items.
			DACompanyUserSettings.CurrentObject.DataChanged += new JalvoBex.DataAccess.DelegateBDChanged(DACompanyUserSettings_DataChanged);
		}
		/// <summary>
		/// Copies values from a fixed per-user registry key into the current settings, one value at
		/// a time. A value missing from that key is skipped, because GetValue is given null as its
		/// default. RegisteredUser and DontShowMinimize are inverted: RegisteredUser true means
		/// FirstRun false. All imported values are then saved together.
		/// </summary>
		private static void CheckAppVB6RegistrySettings() {
			if(Settings.ImportFromVB6) {
				try {
					object oVal;
					string strVal;
					string BasicRegKey = "HKEY_CURRENT_USER\\Software\\Sytaria\\Eioboard";
					// One decryptor instance is created up front and used only for the stored
					// password.
					ChatEncryption crypt = new ChatEncryption();
					// Registry.GetValue returns null both when the key is absent and when the
					// named value is absent, so each assignment below runs only for values that
					// really exist.
					oVal = Registry.GetValue(BasicRegKey, "RegisteredUser", null);
					// Inverted: a value of true for RegisteredUser stores FirstRun as false.
					if(oVal != null) Settings.FirstRun = !AdvConvert.ToBoolean(oVal);
					oVal = Registry.GetValue(BasicRegKey, "WebAddress", null);
					if(oVal != null) Settings.WebAddress = Convert.ToString(oVal);
					oVal = Registry.GetValue(BasicRegKey, "UserName", null);
					if(oVal != null) Settings.UserName = Convert.ToString(oVal);
					oVal = Registry.GetValue(BasicRegKey, "WindowsAuthentication", null);
					if(oVal != null) Settings.WindowsAuthentication = AdvConvert.ToBoolean(oVal);
					oVal = Registry.GetValue(BasicRegKey, "AutoLogin", null);
					if(oVal != null) Settings.AutoLogin = AdvConvert.ToBoolean(oVal);
					oVal = Registry.GetValue(BasicRegKey, "SuppressAllErrors", null);
					if(oVal != null) Settings.SuppressMessages = AdvConvert.ToBoolean(oVal);
					oVal = Registry.GetValue(BasicRegKey, "SuppressConnectionErrors", null);
					if(oVal != null) Settings.SuppressConnectionErrors = AdvConvert.ToBoolean(oVal);
					oVal = Registry.GetValue(BasicRegKey, "SplashScreenSkip", null);
					if(oVal != null) Settings.HideSplashScreen = AdvConvert.ToBoolean(oVal);
					oVal = Registry.GetValue(BasicRegKey, "DontShowMinimize", null);
					// Inverted: DontShowMinimize true turns the tray warning message off.
					if(oVal != null) Settings.ShowWarningSysTrayMessage = !AdvConvert.ToBoolean(oVal);
					oVal = Registry.GetValue(BasicRegKey, "Password", null);
					// Only a value that starts with the marker prefix is decrypted, after the
					// marker is stripped. Any other stored text sets an empty password rather than
					// copying it through. A decryption failure is traced and also leaves the
					// password empty, and the import carries on.
					if(oVal != null) {
						try {
							strVal = Convert.ToString(oVal);
							if(strVal.StartsWith("<Encrypt_v2>")) {
								strVal = strVal.Replace("<Encrypt_v2>", string.Empty);
								Settings.Password = crypt.DecryptStr(strVal, false);
							} else Settings.Password = string.Empty;
						} catch(Exception ex) {
							Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
							// in case if password is corrupted
							Settings.Password = string.Empty;
						}
					}
					oVal = Registry.GetValue(BasicRegKey, "AutoStartApp", null);
					if(oVal != null) Settings.AutoStartEBApplication = AdvConvert.ToBoolean(oVal);
					// The save runs before the finally block clears the import flag, so the
					// cleared flag is not part of this save. Registry items are written here, and
					// database items are written too when a user is logged in.
					SaveUserSettings();
				} catch(Exception ex) {
					// Any failure in the import is only traced. Values assigned before the failure
					// stay in the collection.
					Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
				} finally {
					// The flag is cleared whether the import succeeded or not, so the import is
					// attempted at most once per run in which the flag was set.
					Settings.ImportFromVB6 = false;
				}
			}
		}
		/// <summary>
		/// Walks every company settings row whose setting type and value type are both defined. It
		/// copies the row's organization value and lock flag into the item with the same type;
		/// types not in the collection are ignored by UpdateOrganizationSettingValueEx. Subscribers
		/// are notified after all rows are applied.
		/// </summary>
		static void DACompanyUserSettings_DataChanged(Type type) {
			foreach(SettingItemDB dbItm in DACompanyUserSettings.CurrentObject.List) {
				if(dbItm.SettingType != SettingTypes.Undefined && dbItm.SettingValueType != SettingValueTypes.Undefined) {
					UpdateOrganizationSettingValueEx(dbItm.SettingType, dbItm.OrganizationUserSettingValueEx, dbItm.Locked);
				}
			}
			if(DACompanyUserSettingsChanged != null) DACompanyUserSettingsChanged(type, EventArgs.Empty);
		}

		/// <summary>
		/// Removes every item whose value is of kind T, for example all database items or all
		/// registry items. The loop runs from the end, so RemoveAt never shifts an index that has
		/// not been visited yet. Each removal raises ItemRemoved, which unhooks the item.
		/// </summary>
		public static void ClearSettings<T>() {
			for(int i = UserSettings.Count - 1; i >= 0; i--) {
				if(UserSettings[i].Value is T) {
					UserSettings.RemoveAt(i);
				}
			}
		}
		/// <summary>
		/// Replaces all database items with items built from the dataset. When there is no board or
		/// no current user it returns early, and the database items already loaded stay in place.
		/// Registry items are built first if Init has not done it.
		/// </summary>
		public static void LoadUserSettings(DataSet dsDBSettings) {
			if(!IsRegistrySettingsCreated) {
				InitRegistrySettings();
			}
			if(daBoard == null || daBoard.CurrentUser == null) return;
			// The items are built from the dataset before the old ones are removed. If this
			// returns null, the clear below still removes every database item and nothing replaces
			// them.
			ArrayList<ISettingItemDB> itmList = JalvoBex.SettingItemDB.Create(dsDBSettings);
			ClearSettings<ISettingItemDB>();
			if(itmList != null) {
				foreach(ISettingItemDB itm in itmList) {
					// The five auto-return status types are given the StatusesWithPrevious value
					// type, which matches the value type GetLocalDefaultValue uses for those same
					// five types.
					if(itm.SettingValueType == SettingValueTypes.Statuses) {
						if(itm.SettingType == SettingTypes.AutoDefaultReturnStatus || itm.SettingType == SettingTypes.AutoFreeReturnStatus || itm.SettingType == SettingTypes.AutoTentativeReturnStatus || itm.SettingType == SettingTypes.AutoBusyReturnStatus || itm.SettingType == SettingTypes.AutoOutOfOfficeReturnStatus) {
							//must be StatusesWithPrevious
							itm.SettingValueTypeSys = (int)SettingValueTypes.StatusesWithPrevious;
						}
					}
					// AddSetting drops items with undefined types and items whose type is already
					// present, so the first row for a type wins.
					AddSetting(itm);
				}
			}
		}
		/// <summary>
		/// Items with an undefined or UNKNOWN setting type, or with an undefined value type, are
		/// skipped silently. For a type that is already present, the existing item stays and a
		/// SettingException describing the duplicate is written to the trace; it is thrown and
		/// caught inside this method, so it never reaches the caller. Otherwise BinaryAdd inserts
		/// the item at its sorted position.
		/// </summary>
		protected static void AddSetting(ISettingItem itm) {
			if(itm.SettingType == SettingTypes.Undefined || itm.SettingType == SettingTypes.UNKNOWN || itm.SettingValueType == SettingValueTypes.Undefined) return;
			if(UserSettings.BinarySearch(itm.SettingType) >= 0) {
				Exception exc = new SettingException(string.Format("Setting '{0}' already exist", itm.ToString()));
				try {
					throw exc;
				} catch(Exception ex) {
					Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
				}
			} else {
				UserSettings.BinaryAdd(itm.SettingType, itm);
			}
		}
		/// <summary>
		/// On the first call it builds every registry-backed item, each with a default from
		/// GetLocalDefaultValue, a user key path, a machine key path, three flags and, for some, a
		/// label text. It numbers them and adds them. On later calls it reloads the existing
		/// registry items. Both paths finish by rewriting the web address through
		/// ConvertOldWebAddress.
		/// </summary>
		protected static void InitRegistrySettings() {
			ArrayList<ISettingItemRegistry> regItms = new ArrayList<ISettingItemRegistry>();
			int i = 0;
			// This check runs before the created flag is set, so a call made with empty roots
			// throws and leaves a later call free to build the items.
			if(string.IsNullOrEmpty(RootKey) || string.IsNullOrEmpty(RootMachineKey)) {
				throw new SettingException("Settings Manager is not initialized properly.");
			}

			if(!IsRegistrySettingsCreated) {
				// The flag is set before any item is built. A later call therefore takes the
				// reload branch whether or not this build finished.
				IsRegistrySettingsCreated = true;

				// Most items use RootKey and RootMachineKey. The items below that pass their own
				// paths point at fixed registry locations instead.
				regItms.Add(SettingItemRegistry.Create(SettingTypes.WebAddress, SettingValueTypes.String, GetLocalDefaultValue<string>(SettingTypes.WebAddress), RootKey, RootMachineKey, false, true, true, "Server Name or IP Address"));
				regItms.Add(SettingItemRegistry.Create(SettingTypes.AWebAddress, SettingValueTypes.String, GetLocalDefaultValue<string>(SettingTypes.AWebAddress), RootKey, RootMachineKey, false, true, false));
				regItms.Add(SettingItemRegistry.Create(SettingTypes.AutoLogin, SettingValueTypes.Bool, GetLocalDefaultValue<bool>(SettingTypes.AutoLogin), RootKey, RootMachineKey, false, true, true, "Automatically Login"));
				regItms.Add(SettingItemRegistry.Create(SettingTypes.UserName, SettingValueTypes.String, GetLocalDefaultValue<string>(SettingTypes.UserName), RootKey, RootMachineKey, true, true, true, "User Name"));
				regItms.Add(SettingItemRegistry.Create(SettingTypes.Password, SettingValueTypes.String, GetLocalDefaultValue<string>(SettingTypes.Password), RootKey, RootMachineKey, true, true, true));
				regItms.Add(SettingItemRegistry.Create(SettingTypes.AUserName, SettingValueTypes.String, GetLocalDefaultValue<string>(SettingTypes.AUserName), RootKey, RootMachineKey, true, true, false));
				regItms.Add(SettingItemRegistry.Create(SettingTypes.APassword, SettingValueTypes.String, GetLocalDefaultValue<string>(SettingTypes.APassword), RootKey, RootMachineKey, true, true, false));
				regItms.Add(SettingItemRegistry.Create(SettingTypes.WindowsAuthentication, SettingValueTypes.Bool, GetLocalDefaultValue<bool>(SettingTypes.WindowsAuthentication), RootKey, RootMachineKey, false, true, true, "Windows Authentication"));
				regItms.Add(SettingItemRegistry.Create(SettingTypes.EnableCache, SettingValueTypes.Bool, GetLocalDefaultValue<bool>(SettingTypes.EnableCache), RootKey, RootMachineKey, false, true, true, "Enable Caching"));
				regItms.Add(SettingItemRegistry.Create(SettingTypes.SuppressMessages, SettingValueTypes.Bool, GetLocalDefaultValue<bool>(SettingTypes.SuppressMessages), RootKey, RootMachineKey, false, true, true, "Suppress All Errors"));
				regItms.Add(SettingItemRegistry.Create(SettingTypes.SuppressConnectionErrors, SettingValueTypes.Bool, GetLocalDefaultValue<bool>(SettingTypes.SuppressConnectionErrors), RootKey, RootMachineKey, false, true, true, "Suppress Connection Errors"));
				regItms.Add(SettingItemRegistry.Create(SettingTypes.EnableLog, SettingValueTypes.Bool, GetLocalDefaultValue<bool>(SettingTypes.EnableLog), RootKey, RootMachineKey, false, true, true, "Enable Log"));
				regItms.Add(SettingItemRegistry.Create(SettingTypes.HideSplashScreen, SettingValueTypes.Bool, GetLocalDefaultValue<bool>(SettingTypes.HideSplashScreen), RootKey, RootMachineKey, false, true, true, "Hide Splash Screen"));
				regItms.Add(SettingItemRegistry.Create(SettingTypes.EnableFullScreen, SettingValueTypes.Bool, GetLocalDefaultValue<bool>(SettingTypes.EnableFullScreen), RootKey, RootMachineKey, false, true, false));
				// This item uses the standard Windows Run keys for both the user and machine paths
				// instead of the application roots. Its value name is replaced by a fixed name
				// just below.
				regItms.Add(SettingItemRegistry.Create(SettingTypes.AutoStartEBApplication, SettingValueTypes.Bool, GetLocalDefaultValue<bool>(SettingTypes.AutoStartEBApplication), "HKEY_CURRENT_USER\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", "HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", false, true, true, "Automatically Open EIOBoard Application on Startup"));
				// These tweaks apply to the item just added, which is the last one in the list.
				// Any exception from them is swallowed without a trace line.
				try {
					regItms[regItms.Count - 1].KeyValueName = "EIOBoardApplication";
					regItms[regItms.Count - 1].Locked = false;
					// The organization value is cleared and saved only when one is stored, so
					// machines without such a value see no registry write.
					if(!string.IsNullOrEmpty(regItms[regItms.Count - 1].OrganizationUserSettingValue)) {
						regItms[regItms.Count - 1].OrganizationUserSettingValue = string.Empty;
						regItms[regItms.Count - 1].Save(false);
					}
				} catch(Exception) {

				}
				// This item reads the LoadBehavior value from a fixed per-user add-ins registry
				// key. It is loaded immediately with Load(false), and after that its
				// AutoSaveUserValue flag is switched on. A failure is traced and the item stays in
				// the list.
				regItms.Add(SettingItemRegistry.Create(SettingTypes.EBAddin_LoadBehavior, SettingValueTypes.Int, GetLocalDefaultValue<int>(SettingTypes.EBAddin_LoadBehavior), "HKEY_CURRENT_USER\\Software\\Microsoft\\Office\\Outlook\\AddIns\\EIOBoard Outlook Addin", RootMachineKey, false, false, false));
				try {
					regItms[regItms.Count - 1].KeyValueName = "LoadBehavior";
					regItms[regItms.Count - 1].Load(false);
					regItms[regItms.Count - 1].AutoSaveUserValue = true;
				} catch(Exception ex) {
					Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
				}
				// This is the same set-up as the previous item, for a second add-in key.
				regItms.Add(SettingItemRegistry.Create(SettingTypes.EBAddinExt_LoadBehavior, SettingValueTypes.Int, GetLocalDefaultValue<int>(SettingTypes.EBAddinExt_LoadBehavior), "HKEY_CURRENT_USER\\Software\\Microsoft\\Office\\Outlook\\AddIns\\EIOBoard Outlook Addin Ext", RootMachineKey, false, false, false));
				try {
					regItms[regItms.Count - 1].KeyValueName = "LoadBehavior";
					regItms[regItms.Count - 1].Load(false);
					regItms[regItms.Count - 1].AutoSaveUserValue = true;
				} catch(Exception ex) {
					Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
				}
				regItms.Add(SettingItemRegistry.Create(SettingTypes.ShowWarningSysTrayMessage, SettingValueTypes.Bool, GetLocalDefaultValue<bool>(SettingTypes.ShowWarningSysTrayMessage), RootKey, RootMachineKey, false, true, true, "Show Warning Message When Minimize to Tray"));
				// The Version item is created with an empty default rather than the "0.0.0" that
				// GetLocalDefaultValue holds for this type. DASettings.Version reads the assembly
				// version and never reads this item.
				regItms.Add(SettingItemRegistry.Create(SettingTypes.Version, SettingValueTypes.String, string.Empty, RootKey, RootMachineKey, false, true, false));
				// The three target-directory items all read a value named TARGETDIR. The first two
				// use fixed machine paths, while EBBoardTargetDir uses RootMachineKey for both its
				// user and machine paths.
				regItms.Add(SettingItemRegistry.Create(SettingTypes.EBBoardOutlookAddInTargetDir, SettingValueTypes.String, GetLocalDefaultValue<string>(SettingTypes.EBBoardOutlookAddInTargetDir), "HKEY_LOCAL_MACHINE\\Software\\Sytaria\\Eioboard Outlook Addin", RootMachineKey, false, true, false));
				regItms[regItms.Count - 1].KeyValueName = "TARGETDIR";
				regItms.Add(SettingItemRegistry.Create(SettingTypes.EBBoardAppTargetDir, SettingValueTypes.String, GetLocalDefaultValue<string>(SettingTypes.EBBoardAppTargetDir), "HKEY_LOCAL_MACHINE\\Software\\Sytaria\\Eioboard.Net", RootMachineKey, false, true, false));
				regItms[regItms.Count - 1].KeyValueName = "TARGETDIR";
				regItms.Add(SettingItemRegistry.Create(SettingTypes.EBBoardTargetDir, SettingValueTypes.String, GetLocalDefaultValue<string>(SettingTypes.EBBoardTargetDir), RootMachineKey, RootMachineKey, false, true, false));
				regItms[regItms.Count - 1].KeyValueName = "TARGETDIR";

				// The items from here to the end have no label text and use the application roots.
				regItms.Add(SettingItemRegistry.Create(SettingTypes.FirstRun, SettingValueTypes.Bool, GetLocalDefaultValue<bool>(SettingTypes.FirstRun), RootKey, RootMachineKey, false, true, false));
				regItms.Add(SettingItemRegistry.Create(SettingTypes.ShowNotifyIconLocal, SettingValueTypes.Bool, GetLocalDefaultValue<bool>(SettingTypes.ShowNotifyIconLocal), RootKey, RootMachineKey, false, true, false));

				regItms.Add(SettingItemRegistry.Create(SettingTypes.ImportFromVB6, SettingValueTypes.Bool, GetLocalDefaultValue<bool>(SettingTypes.ImportFromVB6), RootKey, RootMachineKey, false, true, false));
				regItms.Add(SettingItemRegistry.Create(SettingTypes.ImportFromVB6DB, SettingValueTypes.Bool, GetLocalDefaultValue<bool>(SettingTypes.ImportFromVB6DB), RootKey, RootMachineKey, false, true, false));

				regItms.Add(SettingItemRegistry.Create(SettingTypes.CommandBarPosition, SettingValueTypes.Int, GetLocalDefaultValue<int>(SettingTypes.CommandBarPosition), RootKey, RootMachineKey, false, true, false));
				regItms.Add(SettingItemRegistry.Create(SettingTypes.CommandBarRowIndex, SettingValueTypes.Int, GetLocalDefaultValue<int>(SettingTypes.CommandBarRowIndex), RootKey, RootMachineKey, false, true, false));
				regItms.Add(SettingItemRegistry.Create(SettingTypes.CommandBarTop, SettingValueTypes.Int, GetLocalDefaultValue<int>(SettingTypes.CommandBarTop), RootKey, RootMachineKey, false, true, false));
				regItms.Add(SettingItemRegistry.Create(SettingTypes.CommandBarLeft, SettingValueTypes.Int, GetLocalDefaultValue<int>(SettingTypes.CommandBarLeft), RootKey, RootMachineKey, false, true, false));
				regItms.Add(SettingItemRegistry.Create(SettingTypes.CommandBarVisible, SettingValueTypes.Bool, GetLocalDefaultValue<bool>(SettingTypes.CommandBarVisible), RootKey, RootMachineKey, false, true, false));

				regItms.Add(SettingItemRegistry.Create(SettingTypes.AzureADAuthentication, SettingValueTypes.Bool, GetLocalDefaultValue<bool>(SettingTypes.AzureADAuthentication), RootKey, RootMachineKey, false, true, true, "Azure AD Authentication"));

				// Any registry items already present are removed before the new list is added, so
				// the collection never holds two generations of them.
				ClearSettings<ISettingItemRegistry>();
				// Positions are 1-based and follow creation order: WebAddress gets 1, AWebAddress
				// gets 2, and so on.
				foreach(ISettingItemRegistry itm in regItms) {
					i++;
					itm.Position = i;
					AddSetting(itm);
				}
			} else {
				// load
				foreach(MapItem<SettingTypes, ISettingItem> itmMap in UserSettings) {
					// Only registry items are reloaded here, first with Load(true) and then with
					// Load(false). Database items are untouched.
					ISettingItemRegistry itm = itmMap.Value as ISettingItemRegistry;
					if(itm != null) {
						itm.Load(true);
						itm.Load(false);
					}
				}
			}
			//Convert Web Address
			string webAddress = GetUserSettingValueEx<string>(SettingTypes.WebAddress);
			// This runs on both branches of every call. SetUserSettingValueEx is a no-op if the
			// WebAddress item is missing.
			webAddress = ConvertOldWebAddress(webAddress);
			SetUserSettingValueEx(SettingTypes.WebAddress, webAddress);
		}
		/// <summary>
		/// This is a case-insensitive substring test on the address. If it names the replaced host,
		/// either directly after a scheme or with a www prefix, and it names neither of the two
		/// excluded subdomains, the whole address is swapped for one fixed address. Any other
		/// address, including a null or blank one, is returned unchanged.
		/// </summary>
		private static string ConvertOldWebAddress(string webAddr) {
			string convertedAddress = webAddr;
			if(!string.IsNullOrWhiteSpace(webAddr)) {
				if(webAddr.ToLower().Contains("://oldservice.example") || webAddr.ToLower().Contains("www.oldservice.example")) {
					if(!webAddr.ToLower().Contains("v10test.oldservice.example") && !webAddr.ToLower().Contains("v10staging.oldservice.example")) {
						convertedAddress = "https://cloud.newservice.example";
					}
				}               
			}
			return convertedAddress;
		}
		/// <summary>
		/// Works in two passes and notifies subscribers once. The first pass saves each registry
		/// item whose user value changed. The second pass, which runs only with a logged-in user,
		/// sends all changed database items to the board in one call. An empty collection returns
		/// before anything happens, and no event is raised.
		/// </summary>
		public static void SaveUserSettings() {
			ArrayList<ISettingItemDB> dbItmList = new ArrayList<ISettingItemDB>();
			ISettingItemDB dbItm;
			ISettingItemRegistry regItm;
			bool somethingChanged = false;

			if(UserSettings.Count == 0) return;
			
			foreach(MapItem<SettingTypes, ISettingItem> itm in UserSettings) {
				regItm = itm.Value as ISettingItemRegistry;
				// Only items that report a changed user value are written, so unchanged registry
				// values are never rewritten.
				if(regItm != null && regItm.UserValueChanged) {
					somethingChanged = true;
					try {
						regItm.Save(true);
					} catch(UnauthorizedAccessException ex) {
						// Denied access is traced with the failing setting type and the loop
						// continues with the next item. Exceptions of any other type propagate out
						// of SaveUserSettings.
						const string messageFormat = "Failed to save '{0}', you may need permission to HKLM.";
						Trace.WriteLine(AdvMessageBox.PrintExceptionRec(new UnauthorizedAccessException(string.Format(messageFormat, itm.Key.ToString()), ex)));
					}
				}
			}

			// Without a board or current user the database values are not sent; they stay in
			// memory until a later save.
			if(daBoard != null && daBoard.CurrentUser != null) {
				foreach(MapItem<SettingTypes, ISettingItem> itm in UserSettings) {
					dbItm = itm.Value as ISettingItemDB;
					if(dbItm != null && dbItm.UserValueChanged) {
						somethingChanged = true;
						dbItmList.Add(dbItm);
					}
				}

				// The update is sent even when the array is empty. Only the board decides what an
				// empty update does.
				daBoard.UpdateUserSettings(daBoard.CurrentUser.UserSys, dbItmList.ToArray());
			}
			// The event signals that something was persisted. It fires when either pass found a
			// change, even if a registry write was denied.
			if(UserSettingsSaved != null && somethingChanged) UserSettingsSaved(null, EventArgs.Empty);
		}
		/// <summary>
		/// Wraps the item's cancel args in the two-type form the static event uses, copying the
		/// proposed text and the current Cancel flag. After the handlers run, Cancel is copied
		/// back, so any static subscriber can veto the item's change. With no subscribers the
		/// item's args are left untouched.
		/// </summary>
		protected static void Itm_UserSettingValueChanging(object sender, CancelEventArgs<string> e) {
			if(UserSettingValueChanging != null) {
				CancelEventArgs<ISettingItem, string> cArgs = new CancelEventArgs<ISettingItem, string>((ISettingItem)sender, e.Tag, e.Cancel);
				UserSettingValueChanging(sender, cArgs);
				e.Cancel = cArgs.Cancel;
			}
		}
		/// <summary>
		/// Re-raises an item's user-value change with the item wrapped in event args. The cast
		/// assumes that only setting items are wired to this handler, which the insert handler
		/// ensures.
		/// </summary>
		protected static void Itm_UserSettingValueChanged(object sender, EventArgs e) {
			ISettingItem itm = (ISettingItem)sender;
			if(UserSettingValueChanged != null) {
				UserSettingValueChanged(sender, new EventArgs<ISettingItem>(itm));
			}
		}
		/// <summary>
		/// Works like Itm_UserSettingValueChanging, but for changes to an item's organization
		/// value. It has the same copy-back of Cancel.
		/// </summary>
		protected static void Itm_OrganizationUserSettingValueChanging(object sender, CancelEventArgs<string> e) {
			if(OrganizationUserSettingValueChanging != null) {
				CancelEventArgs<ISettingItem, string> cArgs = new CancelEventArgs<ISettingItem, string>((ISettingItem)sender, e.Tag, e.Cancel);
				OrganizationUserSettingValueChanging(sender, cArgs);
				e.Cancel = cArgs.Cancel;
			}
		}
		/// <summary>
		/// Re-raises an item's organization-value change with the item wrapped in event args.
		/// </summary>
		protected static void Itm_OrganizationUserSettingValueChanged(object sender, EventArgs e) {
			if(OrganizationUserSettingValueChanged != null) {
				OrganizationUserSettingValueChanged(sender, new EventArgs<ISettingItem>((ISettingItem)sender));
			}
		}

		#region Get/Set/Update Values

		/// <summary>
		/// This is a binary search on the sorted type keys. It returns null when the type has no
		/// item.
		/// </summary>
		public static ISettingItem GetUserSettingItem(SettingTypes type) {
			int itmIdx = UserSettings.BinarySearch(type);
			if(itmIdx >= 0) {
				return UserSettings[itmIdx].Value;
			} else return null;
		}
		/// <summary>
		/// Returns false both for an unlocked item and for a type with no item.
		/// </summary>
		public static bool GetUserSettingValueLocked(SettingTypes type) {
			int itmIdx = UserSettings.BinarySearch(type);
			if(itmIdx >= 0) {
				return UserSettings[itmIdx].Value.Locked;
			} else return false;
		}
		/// <returns>returns proper value for the currently logged in user</returns>
		public static object GetUserSettingValueEx(SettingTypes type) {
			int itmIdx = UserSettings.BinarySearch(type);
			if(itmIdx >= 0) {
				if(UserSettings[itmIdx].Value is ISettingItemDB) {
					if(!UserSettings[itmIdx].Value.Locked || IsAdmin) return UserSettings[itmIdx].Value.UserSettingValueEx;
					else return UserSettings[itmIdx].Value.OrganizationUserSettingValueEx;
				} else {
					if(!UserSettings[itmIdx].Value.Locked) return UserSettings[itmIdx].Value.UserSettingValueEx;
					else return UserSettings[itmIdx].Value.OrganizationUserSettingValueEx;
				}
			} else return null;
		}
		/// <returns>returns proper value for the currently logged in user</returns>
		public static T GetUserSettingValueEx<T>(SettingTypes type) {
			int itmIdx = -1;
			try {
				itmIdx = UserSettings.BinarySearch(type);
				if(itmIdx >= 0) {
					return UserSettings[itmIdx].Value is ISettingItemDB
						? (UserSettings[itmIdx].Value.Locked && !IsAdmin ? (T)UserSettings[itmIdx].Value.OrganizationUserSettingValueEx : (T)UserSettings[itmIdx].Value.UserSettingValueEx)
						: (UserSettings[itmIdx].Value.Locked ? (T)UserSettings[itmIdx].Value.OrganizationUserSettingValueEx : (T)UserSettings[itmIdx].Value.UserSettingValueEx);
				}
				// Example: a missing PaneHeight item yields the parsed "250". A missing type with
				// no case in GetLocalDefaultValue yields default(T), such as 0, false or null.
				return (T)GetLocalDefaultValue<T>(type);
			} catch(InvalidCastException ex) {
				throw new InvalidCastException(string.Format("{0} Cannot cast setting '{1}', type '{2}', to '{3}'", ex.Message, type.ToString(), (itmIdx >= 0 ? UserSettings[itmIdx].Value.SettingValueType.ToString() : "[Not Found]"), typeof(T).Name), ex);
			}
		}
		/// <summary>
		/// This sets the user value whether or not the item is locked; a locked item still reports
		/// the organization value to readers. A type with no item drops the value silently.
		/// </summary>
		public static void SetUserSettingValueEx(SettingTypes type, object value) {
			int itmIdx = UserSettings.BinarySearch(type);
			if(itmIdx >= 0) {
				UserSettings[itmIdx].Value.UserSettingValueEx = value;
			}
		}
		/// <summary>
		/// Used by the company-data handler. The value is written before the lock flag, and a type
		/// with no item is ignored.
		/// </summary>
		protected static void UpdateOrganizationSettingValueEx(SettingTypes type, object value, bool locked) {
			int itmIdx = UserSettings.BinarySearch(type);
			if(itmIdx >= 0) {
				UserSettings[itmIdx].Value.OrganizationUserSettingValueEx = value;
				UserSettings[itmIdx].Value.Locked = locked;
			}
		}
		/// <summary>
		/// Returns the item's own default value, not the built-in table in GetLocalDefaultValue. It
		/// gives null when the type has no item.
		/// </summary>
		public static object GetDefaultValueEx(SettingTypes type) {
			int itmIdx = UserSettings.BinarySearch(type);
			if(itmIdx >= 0) {
				return UserSettings[itmIdx].Value.DefaultValueEx;
			} else return null;
		}

		/// <returns>returns organizational setting</returns>
		public static T GetOrganizationUserSettingValueEx<T>(SettingTypes type) {
			int itmIdx = UserSettings.BinarySearch(type);
			if(itmIdx >= 0) {
				return (T)UserSettings[itmIdx].Value.OrganizationUserSettingValueEx;
			}
			return (T)GetLocalDefaultValue<T>(type);
		}

		/// <summary>
		/// Converts the proposed text in e.Tag to the item's value type, corrects it for selected
		/// setting types, and writes it back to e.Tag as text. The return value is always true, so
		/// correction rather than rejection is how bad input is handled. Setting types without a
		/// case pass through unchanged apart from the round trip through conversion.
		/// </summary>
		public static bool ValidateSettingValue(ISettingItem itm, CancelEventArgs<string> e, bool isOrgValue) {
			object valueObj = itm.ConvertToValueType(e.Tag);
			switch(itm.SettingType) {
				case SettingTypes.WebAddress:
					string webServer = (string)valueObj;
					// An empty address falls back to the item default before normalization.
					// Lowercasing uses the current culture.
					if(string.IsNullOrEmpty(webServer)) webServer = (string)itm.DefaultValueEx;
					webServer = webServer.ToLower(System.Globalization.CultureInfo.CurrentCulture).Replace("webservice/service.asmx", string.Empty);
					// Only one trailing slash is removed. The removal lets WebServiceReference
					// append its path with a single slash.
					if(webServer.EndsWith("/")) {
						webServer = webServer.Remove(webServer.Length - 1);
					}
					if(!webServer.StartsWith("http://") && !webServer.StartsWith("https://")) {
						webServer = "http://" + webServer;
					}
					valueObj = webServer;
					break;
				// An empty list of toolbar items falls back to the item default instead of hiding
				// everything.
				case SettingTypes.ToolStripShowItems:
					if(string.IsNullOrEmpty((string)valueObj)) valueObj = itm.DefaultValueEx;
					break;
				case SettingTypes.ToolStripShowItemsCompletely:
					if(string.IsNullOrEmpty((string)valueObj)) valueObj = itm.DefaultValueEx;
					break;
				case SettingTypes.ChatFontColor:
					// Pure white reverts to the default. The comparison uses ToArgb, so a named
					// color and an unnamed one with the same components count as equal.
					if(((Color)valueObj).ToArgb() == Color.White.ToArgb()) valueObj = itm.DefaultValueEx;
					break;
				// Both font sizes are capped at 64 with no lower bound here. The DASettings
				// getters return 1 for any non-positive stored size.
				case SettingTypes.BoardFontSize:
				case SettingTypes.ChatFontSize:
					int fontSize = (int)valueObj;
					if(fontSize > 64) valueObj = 64;
					break;
				case SettingTypes.ChatFontName:
					if(string.IsNullOrEmpty((string)valueObj)) valueObj = itm.DefaultValueEx;
					break;
				case SettingTypes.RefreshInterval:
					// A null value is raised to 30, and the range is 30 to 999. For example 10
					// becomes 30, 1500 becomes 999, and 180 is kept.
					if(valueObj == null || (int)valueObj < 30) {
						valueObj = 30;
					} else if((int)valueObj > 999) {
						valueObj = 999;
					}
					break;
				case SettingTypes.MiniColumnsNumber:
					// The mini view is capped at 20 columns and has no lower bound here.
					int columnCount = (int)valueObj;
					if(columnCount > 20) valueObj = 20;
					break;
				case SettingTypes.MiniViewColumnWidth:
					// The column width is clamped to the range 20 to 2000. For example 5 becomes
					// 20.
					int columnWidth = (int)valueObj;
					if(columnWidth > 2000) valueObj = 2000;
					else if(columnWidth < 20) valueObj = 20;
					break;
				case SettingTypes.StandardColumnsVisible:
					if(string.IsNullOrEmpty((string)valueObj)) valueObj = itm.DefaultValueEx;
					break;
				case SettingTypes.BoardForecolor:
				case SettingTypes.AlternateRowColor:
					// Pure black reverts to the item default for both the board fore color and the
					// alternate row color.
					if(((Color)valueObj).ToArgb() == Color.Black.ToArgb()) valueObj = itm.DefaultValueEx;
					break;
				case SettingTypes.PaneWidth:
				case SettingTypes.PaneHeight:
					// Pane width and height are raised to at least 100, the same floor
					// PrepareSettingItemValues uses for a zero pane size.
					int paneSize = (int)valueObj;
					if(paneSize < 100) valueObj = 100;
					break;
				case SettingTypes.MainFormSize:
					// Each dimension is raised to at least the default's. With the 640x480 default
					// that PrepareSettingItemValues assigns, 500x600 becomes 640x600.
					Size sz = (Size)valueObj, defaultSz = (Size)itm.DefaultValueEx;
					if(sz.Width < defaultSz.Width) sz.Width = defaultSz.Width;
					if(sz.Height < defaultSz.Height) sz.Height = defaultSz.Height;
					valueObj = sz;
					break;
				case SettingTypes.MainFormLocation:
					// Each coordinate is raised to at least the default location's, so the form
					// cannot be stored further up or left than the default.
					Point pt = (Point)valueObj, defaultLoc = (Point)itm.DefaultValueEx;
					if(pt.X < defaultLoc.X) pt.X = defaultLoc.X;
					if(pt.Y < defaultLoc.Y) pt.Y = defaultLoc.Y;
					valueObj = pt;
					break;
				case SettingTypes.GuestViewColumnsVisible:
					// A null set of guest view columns falls back to the item default.
					if(valueObj == null) valueObj = itm.DefaultValueEx;
					break;
				default: break;
			} // switch

			// The corrected value replaces the proposed text, so the caller reads the final value
			// from e.Tag.
			e.Tag = itm.ConvertValueToString(valueObj);
			return true;
		}
		/// <summary>
		/// Used to replace default values that are not yet initialized. Use for default values that point to items that could be different db based.
		/// </summary>
		public static void PrepareSettingItemValues(List<JalvoBex.BasicData.BDStatus> bdStatusList, params ISettingItem[] repItems) {
			if(repItems == null) return;
			int inID = -1, outID = -1, unavailID = -1, phoneID = -1;
			if(bdStatusList != null) {
				foreach(JalvoBex.BasicData.BDStatus status in bdStatusList) {
					if(status.Status != null) {
						// A phone or call status is taken only as the on-call id. The continue
						// keeps it out of the in, out and unavailable classification even when it
						// is column-locked.
						if(status.Status.ToLower().Contains("phone") || status.Status.ToLower().Contains("call")) {
							phoneID = status.StatusSys;
							continue;
						}
					}
					if(status.columnLocked) {
						// The "in" test runs first and is a substring test, so any type name
						// containing "in" goes to the in id before "out" or "unavailable" is
						// tested.
						if(status.StatusTypeName.ToLower().Contains("in")) {
							inID = status.StatusSys;
						} else if(status.StatusTypeName.ToLower().Contains("out")) {
							outID = status.StatusSys;
						} else if(status.StatusTypeName.ToLower().Contains("unavailable")) {
							unavailID = status.StatusSys;
						}
					}
				}
			}
			foreach(ISettingItem itm in repItems) {
				if(itm.SettingValueType == SettingValueTypes.Statuses) {
					// Only defaults that are not positive are replaced; the built-in defaults for
					// these types are -1. An id that no status matched stays -1 and is assigned as
					// it is.
					if((int)itm.DefaultValueEx <= 0) {
						//set 'In' as default values
						switch(itm.SettingType) {
							case SettingTypes.NewPatientSelectedStatusSys:
							case SettingTypes.DefLoginStatus:
							case SettingTypes.AutoDefaultReturnStatus:
							case SettingTypes.AutoFreeReturnStatus:
							case SettingTypes.AutoTentativeReturnStatus:
							case SettingTypes.AutoBusyReturnStatus:
							case SettingTypes.AutoOutOfOfficeReturnStatus:
								itm.DefaultValueEx = inID;
								break;
							case SettingTypes.DefLogoutStatus:
							case SettingTypes.AutoDefaultSyncStatus:
							case SettingTypes.AutoFreeSyncStatus:
							case SettingTypes.AutoTentativeSyncStatus:
							case SettingTypes.AutoBusySyncStatus:
							case SettingTypes.AutoOutOfOfficeSyncStatus:
								itm.DefaultValueEx = outID;
								break;
							case SettingTypes.DefIdleStatus:
							case SettingTypes.DefLockStatus:
							case SettingTypes.DefSuspendStatus:
								itm.DefaultValueEx = unavailID;
								break;
							case SettingTypes.DefOnCallStatus:
								// When no phone or call status exists, the on-call default falls
								// back to the in status.
								if(phoneID == -1) {
									itm.DefaultValueEx = inID;
								} else {
									itm.DefaultValueEx = phoneID;
								}
								break;
							default: break;
						}
					}
					// The user and organization values are filled only when they are not positive,
					// so real selections are kept. These casts require the values to be boxed
					// ints.
					if((int)itm.UserSettingValueEx <= 0) itm.UserSettingValueEx = itm.DefaultValueEx;
					if((int)itm.OrganizationUserSettingValueEx <= 0) itm.OrganizationUserSettingValueEx = itm.DefaultValueEx;
					
				} else if(itm.SettingValueType == SettingValueTypes.GroupsWithAllandMyFriends) {
					// A group default of 0 becomes -1. User and organization values of 0 then take
					// that -1.
					if((int)itm.DefaultValueEx == 0) itm.DefaultValueEx = -1;
					if((int)itm.UserSettingValueEx == 0) itm.UserSettingValueEx = itm.DefaultValueEx;
					if((int)itm.OrganizationUserSettingValueEx == 0) itm.OrganizationUserSettingValueEx = itm.DefaultValueEx;
				} else if(itm.SettingValueType == SettingValueTypes.ToolbarButtons) {
					// An empty default becomes seven toolbar item names joined with a comma and a
					// space, in the order of the format arguments. The same list is used for
					// ToolbarShowHideButtons below.
					if(string.IsNullOrEmpty((string)itm.DefaultValueEx)) itm.DefaultValueEx = string.Format("{1}{0}{2}{0}{3}{0}{4}{0}{5}{0}{6}{0}{7}", ", ", ToolStripItemType.MyStatus, ToolStripItemType.GroupStatus, ToolStripItemType.EIOBoard, ToolStripItemType.Chat, ToolStripItemType.SendNote, ToolStripItemType.Refresh, ToolStripItemType.Synchronize);
					if(string.IsNullOrEmpty((string)itm.UserSettingValueEx)) itm.UserSettingValueEx = itm.DefaultValueEx;
					if(string.IsNullOrEmpty((string)itm.OrganizationUserSettingValueEx)) itm.OrganizationUserSettingValueEx = itm.DefaultValueEx;
				} else if(itm.SettingValueType == SettingValueTypes.ToolbarShowHideButtons) {
					if(string.IsNullOrEmpty((string)itm.DefaultValueEx)) itm.DefaultValueEx = string.Format("{1}{0}{2}{0}{3}{0}{4}{0}{5}{0}{6}{0}{7}", ", ", ToolStripItemType.MyStatus, ToolStripItemType.GroupStatus, ToolStripItemType.EIOBoard, ToolStripItemType.Chat, ToolStripItemType.SendNote, ToolStripItemType.Refresh, ToolStripItemType.Synchronize);
					if(string.IsNullOrEmpty((string)itm.UserSettingValueEx)) itm.UserSettingValueEx = itm.DefaultValueEx;
					if(string.IsNullOrEmpty((string)itm.OrganizationUserSettingValueEx)) itm.OrganizationUserSettingValueEx = itm.DefaultValueEx;
				}
				// These tests use the text forms DefaultValue, UserSettingValue and
				// OrganizationUserSettingValue, not the converted values, so they look at whether
				// any text is stored.
				if(itm.SettingType == SettingTypes.MainFormSize) {
					if(string.IsNullOrEmpty(itm.DefaultValue)) itm.DefaultValueEx = new Size(640, 480);
					if(string.IsNullOrEmpty(itm.UserSettingValue)) itm.UserSettingValueEx = itm.DefaultValueEx;
					if(string.IsNullOrEmpty(itm.OrganizationUserSettingValue)) itm.OrganizationUserSettingValueEx = itm.DefaultValueEx;
				} else if(itm.SettingType == SettingTypes.PaneHeight || itm.SettingType == SettingTypes.PaneWidth) {
					// A zero pane size becomes 100, the same floor that ValidateSettingValue
					// enforces.
					if((int)itm.DefaultValueEx == 0) itm.DefaultValueEx = 100;
					if((int)itm.UserSettingValueEx == 0) itm.UserSettingValueEx = itm.DefaultValueEx;
					if((int)itm.OrganizationUserSettingValueEx == 0) itm.OrganizationUserSettingValueEx = itm.DefaultValueEx;
				}
			}
		}

		#endregion
		
		/// <summary>
		/// Returns the text of the static settings collection, whichever instance this is called
		/// on.
		/// </summary>
		public override string ToString() {
			if(UserSettings != null) {
				return UserSettings.ToString();
			}
			return base.ToString();
		}
		#endregion
		
		/// <summary>
		/// Holds the built-in default for each setting type. Most entries parse a text value
		/// through SettingItem.ConvertToValueType with the value type the item uses, so defaults go
		/// through the same conversion as stored values. Registry-only types return plain values. T
		/// matters only for the fallback: an unlisted type gives default(T), which is null for
		/// strings and 0 for int.
		/// </summary>
		protected static object GetLocalDefaultValue<T>(SettingTypes type) {
			switch(type) {
				case SettingTypes.ChatSound:
					return SettingItem.ConvertToValueType(SettingValueTypes.String, String.Empty, type);
				case SettingTypes.DefIdleComment:
					return SettingItem.ConvertToValueType(SettingValueTypes.String, "Idle", type);
				case SettingTypes.IgnoredVersion:
					return SettingItem.ConvertToValueType(SettingValueTypes.String, "0.0.0", type);
				case SettingTypes.LastTimecardPath:
					return SettingItem.ConvertToValueType(SettingValueTypes.String, string.Empty, type);
				case SettingTypes.LastTimecardEnforceWorkingHours:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.LastTimecardWorkingHoursStartTime:
					return SettingItem.ConvertToValueType(SettingValueTypes.String, "9:00 AM", type);
				case SettingTypes.LastTimecardWorkingHoursEndTime:
					return SettingItem.ConvertToValueType(SettingValueTypes.String, "5:00 PM", type);
				case SettingTypes.ReadNoteColumns:
					return SettingItem.ConvertToValueType(SettingValueTypes.String, String.Empty, type);
				case SettingTypes.StandardColumnsDisplayIndex:
					return SettingItem.ConvertToValueType(SettingValueTypes.String, "0,1,2,3,4,5,6", type);
				case SettingTypes.CustomColumnsDisplayIndex:
					return SettingItem.ConvertToValueType(SettingValueTypes.Dictionary_int_int, String.Empty, type);
				case SettingTypes.StandardColumnsSize:
					return SettingItem.ConvertToValueType(SettingValueTypes.String, "30,100,100,100,100,100,100", type);
				case SettingTypes.CustomColumnsSize:
					return SettingItem.ConvertToValueType(SettingValueTypes.Dictionary_int_int, String.Empty, type);
				case SettingTypes.AcceptNewStatusChange:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.AddFutureStatusToCalendarSync:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.AllowSendMySysInfo:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "true", type);
				case SettingTypes.AutoOpenBoardPane:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "true", type);
				case SettingTypes.StartApplicationMinimized:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.AutoBusyReturn:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.AutoBusySync:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.AutoDefaultReturn:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.AutoDefaultSync:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.AutoFreeReturn:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.AutoFreeSync:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.AutoOutOfOfficeReturn:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.AutoOutOfOfficeSync:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.AutoSync:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.AutoTentativeReturn:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.AutoTentativeSync:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.ChatFirstPlay:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.ChatOpenMinimized:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.ChatPlayEachTime:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.DisplayDataTimeStamp:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.DoNotPromptforUpgradesonStartup:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.DoNotRemindMeUntilNextVersion:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.DontSyncOldAppoint:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "true", type);
				case SettingTypes.EnableAppointmentRibbon:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "true", type);
				case SettingTypes.EnableChat:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "true", type);
				case SettingTypes.EnableGTM:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "true", type);
				case SettingTypes.GTMKey:
					return SettingItem.ConvertToValueType(SettingValueTypes.String, String.Empty, type);
				case SettingTypes.GTMEIOBoardDeveloperKey:
					return SettingItem.ConvertToValueType(SettingValueTypes.String, "YOUR_GTM_DEVELOPER_KEY", type);
				case SettingTypes.EnableChatHistory:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.EnableChatNudgeAnimation:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "true", type);
				case SettingTypes.EnableServerTAPI:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.EnableTimeoutToAcceptNewStatusChange:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.IsDefFinishCallStatus:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.IsDefIdleStatus:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.DefIdleChangeIfMyStatusIsIn:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "true", type);
				case SettingTypes.IsDefLockStatus:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.IsDefLoginStatus:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.IsDefLogoutStatus:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.IsDefOnCallStatus:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.IsDefResumeStatus:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.IsDefReturnFromIdleStatus:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.IsDefSuspendStatus:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.IsDefUnlockStatus:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.NotesDefaultSendEmail:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "true", type);
				case SettingTypes.NotesDefaultSendTextMessage:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "true", type);
				case SettingTypes.PopupNewNote:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "true", type);
				case SettingTypes.PopupsDefaultSendEmail:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.PopupsDefaultSendTextMessage:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.PopupsDefaultSendEmailOnNoteAlert:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.PopupsDefaultSendTextMessageOnNoteAlert:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.PopupsDefaultSendEmailOnChatAlert:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.PopupsDefaultSendTextMessageOnChatAlert:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.PopupsDefaultSendEmailOnGuestSignInAlert:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.PopupsDefaultSendTextMessageOnGuestSignInAlert:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.PopupNewChat:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "true", type);
				case SettingTypes.PopupGuestSignIn:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "true", type);
				case SettingTypes.BlinkTrayIconOnUnreadNoteOrAlert:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.PromptForCalendarFolder:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.PromptForSynchronizationOnStartup:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.ResourceWizardSkip:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.RoundReturnTimeToNextHalfHour:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.RoundTimecardTime:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.SetCommentBlank:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.SetCommentForConfidentialEvents:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.SetCommentForPersonalEvents:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.SetCommentForPrivateEvents:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.ShowGridLinesInTheStandardAndMiniView:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "true", type);
				case SettingTypes.StandardViewShowTooltip:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "true", type);
				case SettingTypes.MiniViewShowTooltip:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "true", type);
				case SettingTypes.ShowLargeButtons:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "true", type);
				case SettingTypes.ShowNotifyIcon:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "true", type);
				case SettingTypes.ShowOtherPartyNameOnCall:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.ShowOutlookLocationInStatusComment:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.ShowPane:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.ShowStatusColorAsBackColorForTheName:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "true", type);
				case SettingTypes.ShowStatusColorAsBackColorForTheStatus:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "true", type);
				case SettingTypes.ShowUpdateStatusInLogin:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.ShowUpdateStatusInLogout:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				// Both idle-related types share the false default through this fall-through.
				case SettingTypes.PromptToChangeStatusWhenReturningFromIdle:
				case SettingTypes.ShowUpdateStatusInRetFromIdle:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.ShowUpdateStatusOnCall:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.ShowUpdateStatusOnFinishCall:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.ShowUpdateStatusOnResume:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.ShowUpdateStatusOnUnlock:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				case SettingTypes.AutoSizeMiniViewColumns:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "true", type);
				case SettingTypes.AppointmentSyncDays:
					return SettingItem.ConvertToValueType(SettingValueTypes.Int, "14", type);
				case SettingTypes.BoardFontSize:
					return SettingItem.ConvertToValueType(SettingValueTypes.Int, "8", type);
				case SettingTypes.BoardSplitX:
					return SettingItem.ConvertToValueType(SettingValueTypes.Int, "250", type);
				case SettingTypes.BoardSplitY:
					return SettingItem.ConvertToValueType(SettingValueTypes.Int, "250", type);
				case SettingTypes.Button1Ammount:
					return SettingItem.ConvertToValueType(SettingValueTypes.Int, "1", type);
				case SettingTypes.Button2Ammount:
					return SettingItem.ConvertToValueType(SettingValueTypes.Int, "3", type);
				case SettingTypes.Button3Ammount:
					return SettingItem.ConvertToValueType(SettingValueTypes.Int, "4", type);
				case SettingTypes.Button4Ammount:
					return SettingItem.ConvertToValueType(SettingValueTypes.Int, "1", type);
				case SettingTypes.ChatFontSize:
					return SettingItem.ConvertToValueType(SettingValueTypes.Int, "8", type);
				case SettingTypes.DefIdlePeriod:
				// The idle period and the prompt idle period share the same default of 15.
				case SettingTypes.PromptToChangeStatusIdlePeriod:
					return SettingItem.ConvertToValueType(SettingValueTypes.Int, "15", type);
				case SettingTypes.MiniColumnsNumber:
					return SettingItem.ConvertToValueType(SettingValueTypes.Int, "5", type);
				case SettingTypes.MiniViewColumnWidth:
					return SettingItem.ConvertToValueType(SettingValueTypes.Int, "80", type);
				case SettingTypes.NexttSyncDateDay: return SettingItem.ConvertToValueType(SettingValueTypes.Int, "14", type);
				case SettingTypes.PaneHeight:
					return SettingItem.ConvertToValueType(SettingValueTypes.Int, "250", type);
				case SettingTypes.PaneWidth:
					return SettingItem.ConvertToValueType(SettingValueTypes.Int, "250", type);
				case SettingTypes.RefreshInterval:
					// The default of 180 is passed as text, so it goes through the same parser as
					// the other int defaults.
					return SettingItem.ConvertToValueType(SettingValueTypes.Int, 180.ToString(), type);
				case SettingTypes.RoundTime:
					return SettingItem.ConvertToValueType(SettingValueTypes.Int, "0", type);
				case SettingTypes.SyncInterval:
					return SettingItem.ConvertToValueType(SettingValueTypes.Int, "15", type);
				case SettingTypes.TimeoutToAcceptNewStatusChange:
					return SettingItem.ConvertToValueType(SettingValueTypes.Int, "15", type);
				case SettingTypes.SelectedScheduleEndDate:
					return SettingItem.ConvertToValueType(SettingValueTypes.DateTime, "0", type);
				case SettingTypes.SelectedScheduleStartDate:
					return SettingItem.ConvertToValueType(SettingValueTypes.DateTime, "0", type);
				case SettingTypes.SelectedScheduleTimeScale:
					return SettingItem.ConvertToValueType(SettingValueTypes.TimeSpan, "18000000000", type);
				case SettingTypes.AlternateRowColor:
					return SettingItem.ConvertToValueType(SettingValueTypes.Color, "-8798977", type);
				case SettingTypes.BoardForecolor:
					return SettingItem.ConvertToValueType(SettingValueTypes.Color, "-16777216", type);
				case SettingTypes.ChatFontColor:
					return SettingItem.ConvertToValueType(SettingValueTypes.Color, "-16777216", type);
				case SettingTypes.MainFormSize:
					// Empty text is given here. PrepareSettingItemValues later fills in 640x480
					// when the default text is empty.
					return SettingItem.ConvertToValueType(SettingValueTypes.Size, String.Empty, type);//640x480
				case SettingTypes.MainFormLocation:
					return SettingItem.ConvertToValueType(SettingValueTypes.Point, String.Empty, type);
				case SettingTypes.MainFormWindowState:
					return SettingItem.ConvertToValueType(SettingValueTypes.FormWindowState, "1", type);
				case SettingTypes.ChatFontStyle:
					return SettingItem.ConvertToValueType(SettingValueTypes.FontStyle, FontStyle.Regular.ToString("d"), type);
				case SettingTypes.ChatFontName:
					return SettingItem.ConvertToValueType(SettingValueTypes.FontName, "Tahoma", type);
				case SettingTypes.Button1Time:
					return SettingItem.ConvertToValueType(SettingValueTypes.Time, "1/1/1900 8:00:00 AM", type);
				case SettingTypes.Button2Time:
					return SettingItem.ConvertToValueType(SettingValueTypes.Time, "1/1/1900 8:00:00 AM", type);
				case SettingTypes.Button3Time:
					return SettingItem.ConvertToValueType(SettingValueTypes.Time, "1/1/1900 8:00:00 AM", type);
				case SettingTypes.Button4Time:
					return SettingItem.ConvertToValueType(SettingValueTypes.Time, "1/1/1900 8:00:00 AM", type);
				case SettingTypes.Button1SkipWeekends:
				case SettingTypes.Button2SkipWeekends:
				case SettingTypes.Button3SkipWeekends:
				case SettingTypes.Button4SkipWeekends:
					return SettingItem.ConvertToValueType(SettingValueTypes.Bool, "false", type);
				// The five auto-return status types use StatusesWithPrevious, the same value type
				// LoadUserSettings forces on their database rows. The matching sync types use
				// plain Statuses.
				case SettingTypes.AutoBusyReturnStatus:
					return SettingItem.ConvertToValueType(SettingValueTypes.StatusesWithPrevious, "-1", type);
				case SettingTypes.AutoBusySyncStatus:
					return SettingItem.ConvertToValueType(SettingValueTypes.Statuses, "-1", type);
				case SettingTypes.AutoDefaultReturnStatus:
					return SettingItem.ConvertToValueType(SettingValueTypes.StatusesWithPrevious, "-1", type);
				case SettingTypes.AutoDefaultSyncStatus:
					return SettingItem.ConvertToValueType(SettingValueTypes.Statuses, "-1", type);
				case SettingTypes.AutoFreeReturnStatus:
					return SettingItem.ConvertToValueType(SettingValueTypes.StatusesWithPrevious, "-1", type);
				case SettingTypes.AutoFreeSyncStatus:
					return SettingItem.ConvertToValueType(SettingValueTypes.Statuses, "-1", type);
				case SettingTypes.AutoOutOfOfficeReturnStatus:
					return SettingItem.ConvertToValueType(SettingValueTypes.StatusesWithPrevious, "-1", type);
				case SettingTypes.AutoOutOfOfficeSyncStatus:
					return SettingItem.ConvertToValueType(SettingValueTypes.Statuses, "-1", type);
				case SettingTypes.AutoTentativeReturnStatus:
					return SettingItem.ConvertToValueType(SettingValueTypes.StatusesWithPrevious, "-1", type);
				case SettingTypes.AutoTentativeSyncStatus:
					return SettingItem.ConvertToValueType(SettingValueTypes.Statuses, "-1", type);
				case SettingTypes.DefIdleStatus:
					return SettingItem.ConvertToValueType(SettingValueTypes.Statuses, "-1", type);
				case SettingTypes.DefLockStatus:
					return SettingItem.ConvertToValueType(SettingValueTypes.Statuses, "-1", type);
				case SettingTypes.NewPatientSelectedStatusSys:
				case SettingTypes.DefLoginStatus:
					return SettingItem.ConvertToValueType(SettingValueTypes.Statuses, "-1", type);
				case SettingTypes.DefLogoutStatus:
					return SettingItem.ConvertToValueType(SettingValueTypes.Statuses, "-1", type);
				case SettingTypes.DefOnCallStatus:
					return SettingItem.ConvertToValueType(SettingValueTypes.Statuses, "-1", type);
				case SettingTypes.SelectedUserType:
				case SettingTypes.SelectedCalendar:
				case SettingTypes.DefSuspendStatus:
					return SettingItem.ConvertToValueType(SettingValueTypes.Statuses, "-1", type);
				case SettingTypes.SelectedLocation:
					return SettingItem.ConvertToValueType(SettingValueTypes.Locations, "-2", type);
				case SettingTypes.SelectedFilter:
					return SettingItem.ConvertToValueType(SettingValueTypes.Locations, "-1", type);
				case SettingTypes.SelectedOrganization:
					return SettingItem.ConvertToValueType(SettingValueTypes.Int, "-2", type);
				case SettingTypes.StandardColumnsVisible:
					return SettingItem.ConvertToValueType(SettingValueTypes.StandardViewColumns, "1,1,1,1,1,1,1", type);
				case SettingTypes.CustomColumnsVisible:
					return SettingItem.ConvertToValueType(SettingValueTypes.Dictionary_int_bool, String.Empty, type);
				case SettingTypes.SelectedView:
					return SettingItem.ConvertToValueType(SettingValueTypes.DefaultViews, "0", type);
				case SettingTypes.LeftClickActAs:
					return SettingItem.ConvertToValueType(SettingValueTypes.LeftMouseClickFunctions, "true", type);
				case SettingTypes.GuestPopupNotificationSelectedMode:
					return SettingItem.ConvertToValueType(SettingValueTypes.GuestPopupNotificationMode, "0", type);
				case SettingTypes.ToolStripHideItems:
					return SettingItem.ConvertToValueType(SettingValueTypes.ToolbarButtons, string.Empty, type);
				case SettingTypes.ToolStripShowItems:
					return SettingItem.ConvertToValueType(SettingValueTypes.ToolbarButtons, string.Empty, type);
				case SettingTypes.ToolStripShowItemsCompletely:
					return SettingItem.ConvertToValueType(SettingValueTypes.ToolbarShowHideButtons,
						"MyStatus;GroupStatus;EIOBoard;Chat;ChatHistory;TextMessage;SendNote;ReadNotes;Refresh;Search;Calendar;Synchronize;ResourceSchedulingWizard;Timesheets;Reports;Settings;Administrator;Help;ViewLog;About;SignInOut;MyCalendar;ResourceCalendar;SupportFeedback;CalendarSync;ContactSync;IncomingAlerts;CallHistory;Dialer", type);
				case SettingTypes.ToolStripHideItemsCompletely:
					return SettingItem.ConvertToValueType(SettingValueTypes.ToolbarShowHideButtons, string.Empty, type);
				case SettingTypes.Button1Type:
					return SettingItem.ConvertToValueType(SettingValueTypes.ButtonFormatTypes, "2", type);
				case SettingTypes.Button2Type:
					return SettingItem.ConvertToValueType(SettingValueTypes.ButtonFormatTypes, "2", type);
				case SettingTypes.Button3Type:
					return SettingItem.ConvertToValueType(SettingValueTypes.ButtonFormatTypes, "2", type);
				case SettingTypes.Button4Type:
					return SettingItem.ConvertToValueType(SettingValueTypes.ButtonFormatTypes, "3", type);
				case SettingTypes.SynchronizationInterface:
					return SettingItem.ConvertToValueType(SettingValueTypes.SynchronizationInterface, "0", type);
				case SettingTypes.BoardDockPosition:
					return SettingItem.ConvertToValueType(SettingValueTypes.BoardDockPositions, "3", type);
				case SettingTypes.SelectedStatusTypeSys:
					return SettingItem.ConvertToValueType(SettingValueTypes.StatusTypes, "-1", type);
				case SettingTypes.DefFinishCallStatus:
					return SettingItem.ConvertToValueType(SettingValueTypes.StatusesWithPreviousandCurrent, "-1", type);
				case SettingTypes.DefResumeStatus:
					return SettingItem.ConvertToValueType(SettingValueTypes.StatusesWithPreviousandCurrent, "-1", type);
				case SettingTypes.DefReturnFromIdleStatus:
					return SettingItem.ConvertToValueType(SettingValueTypes.StatusesWithPreviousandCurrent, "-1", type);
				case SettingTypes.DefUnlockStatus:
					return SettingItem.ConvertToValueType(SettingValueTypes.StatusesWithPreviousandCurrent, "-1", type);
				case SettingTypes.SelectedScheduleViewType:
					return SettingItem.ConvertToValueType(SettingValueTypes.ScheduleViewTypes, "0", type);
				case SettingTypes.SelectedCalendarResources:
					return SettingItem.ConvertToValueType(SettingValueTypes.String, String.Empty, type);
				case SettingTypes.SelectedStatusSys:
					return SettingItem.ConvertToValueType(SettingValueTypes.StatusesWithAll, "-1", type);
				case SettingTypes.ExitButtonShouldShutdown:
					return SettingItem.ConvertToValueType(SettingValueTypes.ExitButtonOptions, "false", type);
				case SettingTypes.MiniViewBackgroundColor:
					return SettingItem.ConvertToValueType(SettingValueTypes.MiniViewBackgroundColorOptions, "0", type);
				case SettingTypes.NotesDefaultSendWYWO:
					return SettingItem.ConvertToValueType(SettingValueTypes.NoteTypes, "true", type);
				case SettingTypes.SelectedGroup:
					return SettingItem.ConvertToValueType(SettingValueTypes.GroupsWithAllandMyFriends, "0", type);
				case SettingTypes.OverriddenProviderName:
					return SettingItem.ConvertToValueType(SettingValueTypes.TAPIProviders, String.Empty, type);
				// Entries from here on, apart from a few that still call the parser, return plain
				// values and serve the registry-backed items built in InitRegistrySettings.
				case SettingTypes.UserName:
				case SettingTypes.Password:
					return string.Empty;
				case SettingTypes.WebAddress:
					return "https://cloud.newservice.example";
				case SettingTypes.AWebAddress:
					return "https://cloud.newservice.example";
				case SettingTypes.AUserName:
				case SettingTypes.APassword:
					return "Anonymous";
				case SettingTypes.AutoLogin:
					return false;
				case SettingTypes.EnableLog:
					return true;
				case SettingTypes.WindowsAuthentication:
					return false;
				case SettingTypes.EnableCache:
					return true;
				case SettingTypes.SuppressMessages:
					return false;
				case SettingTypes.SuppressConnectionErrors:
					return true;
				case SettingTypes.HideSplashScreen:
					return false;
				case SettingTypes.EnableFullScreen:
					return false;
				case SettingTypes.AutoStartEBApplication:
					return false;
				case SettingTypes.EBAddin_LoadBehavior:
					return 0;
				case SettingTypes.EBAddinExt_LoadBehavior:
					return 0;
				case SettingTypes.ShowWarningSysTrayMessage:
					return true;
				case SettingTypes.Version:
					return "0.0.0";
				case SettingTypes.EBBoardOutlookAddInTargetDir:
					return string.Empty;
				case SettingTypes.EBBoardAppTargetDir:
					return string.Empty;
				case SettingTypes.EBBoardTargetDir:
					return string.Empty;
				case SettingTypes.ShowNotifyIconLocal:
					return true;
				case SettingTypes.FirstRun:
					return true;
				case SettingTypes.ImportFromVB6:
					return false;
				case SettingTypes.ImportFromVB6DB:
					return false;
				case SettingTypes.CommandBarPosition:
					return -1;
				case SettingTypes.CommandBarRowIndex:
					return -1;
				case SettingTypes.CommandBarTop:
					return -1;
				case SettingTypes.CommandBarLeft:
					return -1;
				case SettingTypes.CommandBarVisible:
					return true;
				case SettingTypes.CallHistoryDirection:
					return SettingItem.ConvertToValueType(SettingValueTypes.CallHistoryDirectionOptions, "2", type);
				case SettingTypes.MonitorDefaultExtension:
					return true;
				case SettingTypes.TAPILogEnabled:
					return false;
				case SettingTypes.ClickToCall:
					return true;
				case SettingTypes.EnableDialerSetting:
					return true;
				case SettingTypes.ShowDialerOnEvent:
					return false;
				case SettingTypes.GuestViewColumnsVisible:
				case SettingTypes.GuestViewColumnsSize:
				case SettingTypes.GuestViewColumnsDisplayIndex:
					return SettingItem.ConvertToValueType(SettingValueTypes.GuestViewColumns, null, type);
				case SettingTypes.ResourceViewColumnsVisible:
				case SettingTypes.ResourceViewColumnsSize:
				case SettingTypes.ResourceViewColumnsDisplayIndex:
					return SettingItem.ConvertToValueType(SettingValueTypes.ResourceViewColumns, null, type);
				case SettingTypes.WorkListViewColumnsVisible:
				case SettingTypes.WorkListViewColumnsSize:
				case SettingTypes.WorkListViewColumnsDisplayIndex:
					return SettingItem.ConvertToValueType(SettingValueTypes.WorkListViewColumns, null, type);
				// Any type not listed above falls back to default(T).
				default: return default(T);
			}
		}

		/// <summary>
		/// Use to get default values for app. Settings should be initialized by Init method.
		/// </summary>
		public static IDASettings Settings { get { return settings; } }
		/// <summary>
		/// Created when the type is initialized. Because every property reads through the manager,
		/// a value always reflects the collection at the moment of the call.
		/// </summary>
		static IDASettings settings = new DASettings();
		/// <summary>
		/// Most properties pair GetUserSettingValueEx&lt;T&gt; with SetUserSettingValueEx for one
		/// setting type. The getter therefore applies the lock and administrator rules and the
		/// built-in default, and the setter silently drops values for types that have no item in
		/// the collection.
		/// </summary>
		class DASettings : IDASettings {

			#region ctor

			public DASettings() {
			}

			#endregion

			#region Not Stored

			/// <summary>
			/// This always reads false, and the setter discards its value.
			/// </summary>
			public bool MultipleActions {
				get {
					return false;
				}
				set {

				}
			}
			/// <summary>
			/// The getter returns a fixed action text, and the setter discards its value.
			/// </summary>
			public string ActionList {
				get {
					string actionList = "" +
						"OpenApp|Open Kiosk|EIOBoardKioskPC,C:\\Development\\EIOBoard\\EB v9\\EIOBoardKiosk\\EIOBoardKiosk\\EIOBoardKioskPC\\bin\\Release;" +
						"";
					return actionList;
				}
				set {

				}
			}

			#endregion

			#region Main by user

			/// <summary>
			/// This is the pattern for the property block that follows: the getter returns the
			/// value for the current user and the setter changes the user's own value.
			/// </summary>
			public string ChatSound {
				get { return SettingsManager.GetUserSettingValueEx<string>(SettingTypes.ChatSound); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.ChatSound, value); }
			}
			/// <summary>
			/// GridColumnSortHistory has no entry in GetLocalDefaultValue, so it reads null when
			/// its item is missing.
			/// </summary>
			public string GridColumnSortHistory {
				get { return SettingsManager.GetUserSettingValueEx<string>(SettingTypes.GridColumnSortHistory); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.GridColumnSortHistory, value); }
			}
			public string DefIdleComment {
				get { return SettingsManager.GetUserSettingValueEx<string>(SettingTypes.DefIdleComment); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.DefIdleComment, value); }
			}
			public string GTMEIOBoardDeveloperKey {
				get { return SettingsManager.GetUserSettingValueEx<string>(SettingTypes.GTMEIOBoardDeveloperKey); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.GTMEIOBoardDeveloperKey, value); }
			}
			public string GTMKey {
				get { return SettingsManager.GetUserSettingValueEx<string>(SettingTypes.GTMKey); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.GTMKey, value); }
			}
			public string LastTimecardPath {
				get { return SettingsManager.GetUserSettingValueEx<string>(SettingTypes.LastTimecardPath); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.LastTimecardPath, value); }
			}
			public bool LastTimecardEnforceWorkingHours {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.LastTimecardEnforceWorkingHours); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.LastTimecardEnforceWorkingHours, value); }
			}
			public string LastTimecardWorkingHoursStartTime {
				get { return SettingsManager.GetUserSettingValueEx<string>(SettingTypes.LastTimecardWorkingHoursStartTime); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.LastTimecardWorkingHoursStartTime, value); }
			}
			public string LastTimecardWorkingHoursEndTime {
				get { return SettingsManager.GetUserSettingValueEx<string>(SettingTypes.LastTimecardWorkingHoursEndTime); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.LastTimecardWorkingHoursEndTime, value); }
			}
			/// <summary>
			/// LastTimecardExportAll has no built-in default, so it reads false when its item is
			/// missing.
			/// </summary>
			public bool LastTimecardExportAll {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.LastTimecardExportAll); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.LastTimecardExportAll, value); }
			}
			public string ReadNoteColumns {
				get { return SettingsManager.GetUserSettingValueEx<string>(SettingTypes.ReadNoteColumns); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.ReadNoteColumns, value); }
			}
			public int[] StandardColumnsDisplayIndex {
				get { return SettingsManager.GetUserSettingValueEx<int[]>(SettingTypes.StandardColumnsDisplayIndex); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.StandardColumnsDisplayIndex, value); }
			}
			/// <summary>
			/// The getter returns the stored map object itself, so the column helpers further down
			/// edit it in place and then assign it back to persist it.
			/// </summary>
			public MapArrayList<int, int> CustomColumnsDisplayIndex {
				get { return SettingsManager.GetUserSettingValueEx<MapArrayList<int, int>>(SettingTypes.CustomColumnsDisplayIndex); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.CustomColumnsDisplayIndex, value); }
			}
			public int[] StandardColumnsSize {
				get { return SettingsManager.GetUserSettingValueEx<int[]>(SettingTypes.StandardColumnsSize); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.StandardColumnsSize, value); }
			}
			public MapArrayList<int, int> CustomColumnsSize {
				get { return SettingsManager.GetUserSettingValueEx<MapArrayList<int, int>>(SettingTypes.CustomColumnsSize); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.CustomColumnsSize, value); }
			}
			public bool AcceptNewStatusChange {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.AcceptNewStatusChange); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.AcceptNewStatusChange, value); }
			}
			public bool AddFutureStatusToCalendarSync {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.AddFutureStatusToCalendarSync); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.AddFutureStatusToCalendarSync, value); }
			}
			public bool AllowSendMySysInfo {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.AllowSendMySysInfo); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.AllowSendMySysInfo, value); }
			}
			public bool AutoBusyReturn {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.AutoBusyReturn); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.AutoBusyReturn, value); }
			}
			public bool AutoBusySync {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.AutoBusySync); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.AutoBusySync, value); }
			}
			public bool AutoDefaultReturn {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.AutoDefaultReturn); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.AutoDefaultReturn, value); }
			}
			public bool AutoDefaultSync {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.AutoDefaultSync); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.AutoDefaultSync, value); }
			}
			public bool AutoFreeReturn {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.AutoFreeReturn); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.AutoFreeReturn, value); }
			}
			public bool AutoFreeSync {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.AutoFreeSync); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.AutoFreeSync, value); }
			}
			public bool AutoOutOfOfficeReturn {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.AutoOutOfOfficeReturn); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.AutoOutOfOfficeReturn, value); }
			}
			public bool AutoOutOfOfficeSync {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.AutoOutOfOfficeSync); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.AutoOutOfOfficeSync, value); }
			}
			public bool AutoSync {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.AutoSync); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.AutoSync, value); }
			}
			/// <summary>
			/// AutoPreregGuests has no entry in GetLocalDefaultValue, so it reads false when its
			/// item is missing.
			/// </summary>
			public bool AutoPreregGuests {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.AutoPreregGuests); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.AutoPreregGuests, value); }
			}
			public bool AutoTentativeReturn {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.AutoTentativeReturn); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.AutoTentativeReturn, value); }
			}
			public bool AutoTentativeSync {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.AutoTentativeSync); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.AutoTentativeSync, value); }
			}
			public bool ChatFirstPlay {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.ChatFirstPlay); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.ChatFirstPlay, value); }
			}
			public bool ChatOpenMinimized {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.ChatOpenMinimized); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.ChatOpenMinimized, value); }
			}
			public bool ChatPlayEachTime {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.ChatPlayEachTime); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.ChatPlayEachTime, value); }
			}
			public bool DisplayDataTimeStamp {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.DisplayDataTimeStamp); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.DisplayDataTimeStamp, value); }
			}
			public bool DoNotPromptforUpgradesonStartup {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.DoNotPromptforUpgradesonStartup); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.DoNotPromptforUpgradesonStartup, value); }
			}
			public bool DoNotRemindMeUntilNextVersion {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.DoNotRemindMeUntilNextVersion); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.DoNotRemindMeUntilNextVersion, value); }
			}
			public bool DontSyncOldAppoint {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.DontSyncOldAppoint); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.DontSyncOldAppoint, value); }
			}
			public bool EnableAppointmentRibbon {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.EnableAppointmentRibbon); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.EnableAppointmentRibbon, value); }
			}
			public bool EnableChat {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.EnableChat); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.EnableChat, value); }
			}
			public bool EnableChatHistory {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.EnableChatHistory); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.EnableChatHistory, value); }
			}
			public bool EnableChatNudgeAnimation {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.EnableChatNudgeAnimation); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.EnableChatNudgeAnimation, value); }
			}
			public bool EnableGTM {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.EnableGTM); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.EnableGTM, value); }
			}
			public bool EnableServerTAPI {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.EnableServerTAPI); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.EnableServerTAPI, value); }
			}
			public bool EnableTimeoutToAcceptNewStatusChange {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.EnableTimeoutToAcceptNewStatusChange); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.EnableTimeoutToAcceptNewStatusChange, value); }
			}
			public string IgnoredVersion {
				get { return SettingsManager.GetUserSettingValueEx<string>(SettingTypes.IgnoredVersion); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.IgnoredVersion, value); }
			}
			public bool IsDefFinishCallStatus {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.IsDefFinishCallStatus); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.IsDefFinishCallStatus, value); }
			}
			public bool IsDefIdleStatus {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.IsDefIdleStatus); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.IsDefIdleStatus, value); }
			}
			public bool DefIdleChangeIfMyStatusIsIn {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.DefIdleChangeIfMyStatusIsIn); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.DefIdleChangeIfMyStatusIsIn, value); }
			}
			public bool IsDefLockStatus {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.IsDefLockStatus); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.IsDefLockStatus, value); }
			}
			public bool IsDefLoginStatus {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.IsDefLoginStatus); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.IsDefLoginStatus, value); }
			}
			public bool IsDefLogoutStatus {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.IsDefLogoutStatus); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.IsDefLogoutStatus, value); }
			}
			public bool IsDefOnCallStatus {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.IsDefOnCallStatus); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.IsDefOnCallStatus, value); }
			}
			public bool IsDefResumeStatus {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.IsDefResumeStatus); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.IsDefResumeStatus, value); }
			}
			public bool IsDefReturnFromIdleStatus {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.IsDefReturnFromIdleStatus); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.IsDefReturnFromIdleStatus, value); }
			}
			public bool IsDefSuspendStatus {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.IsDefSuspendStatus); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.IsDefSuspendStatus, value); }
			}
			public bool IsDefUnlockStatus {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.IsDefUnlockStatus); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.IsDefUnlockStatus, value); }
			}
			public bool NotesDefaultSendEmail {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.NotesDefaultSendEmail); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.NotesDefaultSendEmail, value); }
			}
			public bool NotesDefaultSendTextMessage {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.NotesDefaultSendTextMessage); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.NotesDefaultSendTextMessage, value); }
			}
			public bool PopupsDefaultSendEmail {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.PopupsDefaultSendEmail); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.PopupsDefaultSendEmail, value); }
			}
			public bool PopupsDefaultSendTextMessage {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.PopupsDefaultSendTextMessage); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.PopupsDefaultSendTextMessage, value); }
			}
			/// <summary>
			/// The sound-on-alert switches and alert sound names in this group have no built-in
			/// default, so they read false or null when their items are missing.
			/// </summary>
			public bool PopupsPlaySoundOnStatusAlert {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.PopupsPlaySoundOnStatusAlert); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.PopupsPlaySoundOnStatusAlert, value); }
			}
			public string StatusAlertSound {
				get { return SettingsManager.GetUserSettingValueEx<string>(SettingTypes.StatusAlertSound); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.StatusAlertSound, value); }
			}
			public bool PopupsDefaultSendEmailOnNoteAlert {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.PopupsDefaultSendEmailOnNoteAlert); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.PopupsDefaultSendEmailOnNoteAlert, value); }
			}
			public bool PopupsDefaultSendTextMessageOnNoteAlert {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.PopupsDefaultSendTextMessageOnNoteAlert); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.PopupsDefaultSendTextMessageOnNoteAlert, value); }
			}
			public bool PopupsPlaySoundOnNoteAlert {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.PopupsPlaySoundOnNoteAlert); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.PopupsPlaySoundOnNoteAlert, value); }
			}
			public string NoteAlertSound {
				get { return SettingsManager.GetUserSettingValueEx<string>(SettingTypes.NoteAlertSound); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.NoteAlertSound, value); }
			}
			public bool PopupsDefaultSendEmailOnChatAlert {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.PopupsDefaultSendEmailOnChatAlert); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.PopupsDefaultSendEmailOnChatAlert, value); }
			}
			public bool PopupsDefaultSendTextMessageOnChatAlert {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.PopupsDefaultSendTextMessageOnChatAlert); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.PopupsDefaultSendTextMessageOnChatAlert, value); }
			}
			public bool PopupsDefaultSendEmailOnGuestSignInAlert {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.PopupsDefaultSendEmailOnGuestSignInAlert); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.PopupsDefaultSendEmailOnGuestSignInAlert, value); }
			}
			public bool PopupsDefaultSendTextMessageOnGuestSignInAlert {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.PopupsDefaultSendTextMessageOnGuestSignInAlert); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.PopupsDefaultSendTextMessageOnGuestSignInAlert, value); }
			}
			public bool PopupsPlaySoundOnGuestAlert {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.PopupsPlaySoundOnGuestAlert); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.PopupsPlaySoundOnGuestAlert, value); }
			}
			public string GuestAlertSound {
				get { return SettingsManager.GetUserSettingValueEx<string>(SettingTypes.GuestAlertSound); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.GuestAlertSound, value); }
			}
			public bool PopupNewChat {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.PopupNewChat); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.PopupNewChat, value); }
			}
			public bool PopupNewNote {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.PopupNewNote); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.PopupNewNote, value); }
			}
			public bool PopupGuestSignIn {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.PopupGuestSignIn); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.PopupGuestSignIn, value); }
			}
			public bool BlinkTrayIconOnUnreadNoteOrAlert {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.BlinkTrayIconOnUnreadNoteOrAlert); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.BlinkTrayIconOnUnreadNoteOrAlert, value); }
			}
			/// <summary>
			/// This reads false whenever the synchronization interface is Internal. The stored
			/// value is kept and shows again when the interface changes.
			/// </summary>
			public bool PromptForCalendarFolder {
				get {
					if(SynchronizationInterface == SynchronizationInterface.Internal) return false;
					return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.PromptForCalendarFolder);
				}
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.PromptForCalendarFolder, value);
				}
			}
			public bool PromptForSynchronizationOnStartup {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.PromptForSynchronizationOnStartup); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.PromptForSynchronizationOnStartup, value); }
			}
			public bool ResourceWizardSkip {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.ResourceWizardSkip); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.ResourceWizardSkip, value); }
			}
			public bool RoundReturnTimeToNextHalfHour {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.RoundReturnTimeToNextHalfHour); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.RoundReturnTimeToNextHalfHour, value); }
			}
			public bool RoundTimecardTime {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.RoundTimecardTime); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.RoundTimecardTime, value); }
			}
			/// <summary>
			/// Neither RoundTimecardTimeAlwaysUp nor RoundTimecardTimeAlwaysDown has a built-in
			/// default, so both read false when their items are missing.
			/// </summary>
			public bool RoundTimecardTimeAlwaysUp {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.RoundTimecardTimeAlwaysUp); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.RoundTimecardTimeAlwaysUp, value); }
			}
			public bool RoundTimecardTimeAlwaysDown {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.RoundTimecardTimeAlwaysDown); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.RoundTimecardTimeAlwaysDown, value); }
			}
			public bool SetCommentBlank {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.SetCommentBlank); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.SetCommentBlank, value); }
			}
			/// <summary>
			/// This getter and the personal-events getter below are forced to false when
			/// synchronization is Internal. The private-events getter is not forced.
			/// </summary>
			public bool SetCommentForConfidentialEvents {
				get {
					if(SynchronizationInterface == SynchronizationInterface.Internal) return false;
					return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.SetCommentForConfidentialEvents);
				}
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.SetCommentForConfidentialEvents, value); }
			}
			public bool SetCommentForPersonalEvents {
				get {
					if(SynchronizationInterface == SynchronizationInterface.Internal) return false;
					return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.SetCommentForPersonalEvents);
				}
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.SetCommentForPersonalEvents, value); }
			}
			public bool SetCommentForPrivateEvents {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.SetCommentForPrivateEvents); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.SetCommentForPrivateEvents, value); }
			}
			public bool ShowGridLinesInTheStandardAndMiniView {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.ShowGridLinesInTheStandardAndMiniView); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.ShowGridLinesInTheStandardAndMiniView, value); }
			}
			public bool StandardViewShowTooltip {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.StandardViewShowTooltip); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.StandardViewShowTooltip, value); }
			}
			public bool MiniViewShowTooltip {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.MiniViewShowTooltip); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.MiniViewShowTooltip, value); }
			}
			public bool ShowLargeButtons {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.ShowLargeButtons); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.ShowLargeButtons, value); }
			}
			public bool ShowNotifyIcon {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.ShowNotifyIcon); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.ShowNotifyIcon, value); }
			}
			public bool ShowOtherPartyNameOnCall {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.ShowOtherPartyNameOnCall); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.ShowOtherPartyNameOnCall, value); }
			}
			/// <summary>
			/// This reads false when synchronization is Internal.
			/// </summary>
			public bool ShowOutlookLocationInStatusComment {
				get {
					if(SynchronizationInterface == SynchronizationInterface.Internal) return false;
					return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.ShowOutlookLocationInStatusComment);
				}
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.ShowOutlookLocationInStatusComment, value); }
			}
			public bool ShowPane {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.ShowPane); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.ShowPane, value); }
			}
			public bool ShowStatusColorAsBackColorForTheName {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.ShowStatusColorAsBackColorForTheName); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.ShowStatusColorAsBackColorForTheName, value); }
			}
			public bool ShowStatusColorAsBackColorForTheStatus {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.ShowStatusColorAsBackColorForTheStatus); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.ShowStatusColorAsBackColorForTheStatus, value); }
			}
			public bool ShowUpdateStatusInLogin {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.ShowUpdateStatusInLogin); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.ShowUpdateStatusInLogin, value); }
			}
			public bool ShowUpdateStatusInLogout {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.ShowUpdateStatusInLogout); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.ShowUpdateStatusInLogout, value); }
			}
			public bool ShowUpdateStatusInRetFromIdle {
				get {
					return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.ShowUpdateStatusInRetFromIdle);
				}
				set {
					SettingsManager.SetUserSettingValueEx(SettingTypes.ShowUpdateStatusInRetFromIdle, value);
				}
			}
			public bool ShowUpdateStatusOnCall {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.ShowUpdateStatusOnCall); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.ShowUpdateStatusOnCall, value); }
			}
			public bool ShowUpdateStatusOnFinishCall {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.ShowUpdateStatusOnFinishCall); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.ShowUpdateStatusOnFinishCall, value); }
			}
			public bool ShowUpdateStatusOnResume {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.ShowUpdateStatusOnResume); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.ShowUpdateStatusOnResume, value); }
			}
			public bool ShowUpdateStatusOnUnlock {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.ShowUpdateStatusOnUnlock); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.ShowUpdateStatusOnUnlock, value); }
			}
			public int AppointmentSyncDays {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.AppointmentSyncDays); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.AppointmentSyncDays, value); }
			}
			/// <summary>
			/// A stored size that is not positive is read as 1, so a font can always be built. The
			/// value is read twice, and each read goes through the same lookup.
			/// </summary>
			public int BoardFontSize {
				get {
					if(SettingsManager.GetUserSettingValueEx<int>(SettingTypes.BoardFontSize) > 0)
						return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.BoardFontSize);
					else return 1;
				}
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.BoardFontSize, value); }
			}
			public int BoardSplitX {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.BoardSplitX); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.BoardSplitX, value); }
			}
			public int BoardSplitY {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.BoardSplitY); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.BoardSplitY, value); }
			}
			/// <summary>
			/// The public name is spelled Amount while the setting type keeps Ammount, and all four
			/// Button amount properties map this way.
			/// </summary>
			public int Button1Amount {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.Button1Ammount); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.Button1Ammount, value); }
			}
			public int Button2Amount {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.Button2Ammount); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.Button2Ammount, value); }
			}
			public int Button3Amount {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.Button3Ammount); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.Button3Ammount, value); }
			}
			public int Button4Amount {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.Button4Ammount); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.Button4Ammount, value); }
			}
			/// <summary>
			/// Like BoardFontSize, a non-positive chat size reads as 1 so that ChatFont can
			/// construct a font.
			/// </summary>
			public int ChatFontSize {
				get {
					if(SettingsManager.GetUserSettingValueEx<int>(SettingTypes.ChatFontSize) > 0)
						return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.ChatFontSize);
					else return 1;
				}
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.ChatFontSize, value); }
			}
			public int DefIdlePeriod {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.DefIdlePeriod); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.DefIdlePeriod, value); }
			}
			public bool PromptToChangeStatusWhenReturningFromIdle {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.PromptToChangeStatusWhenReturningFromIdle); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.PromptToChangeStatusWhenReturningFromIdle, value); }
			}
			public int PromptToChangeStatusIdlePeriod {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.PromptToChangeStatusIdlePeriod); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.PromptToChangeStatusIdlePeriod, value); }
			}
			public int MiniColumnsNumber {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.MiniColumnsNumber); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.MiniColumnsNumber, value); }
			}
			public int MiniViewColumnWidth {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.MiniViewColumnWidth); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.MiniViewColumnWidth, value); }
			}
			public bool AutoSizeMiniViewColumns {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.AutoSizeMiniViewColumns); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.AutoSizeMiniViewColumns, value); }
			}
			/// <summary>
			/// The public name NextSyncDateDay maps to the setting type NexttSyncDateDay.
			/// </summary>
			public int NextSyncDateDay {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.NexttSyncDateDay); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.NexttSyncDateDay, value); }
			}
			public int PaneHeight {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.PaneHeight); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.PaneHeight, value); }
			}
			public int PaneWidth {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.PaneWidth); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.PaneWidth, value); }
			}
			public int RefreshInterval {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.RefreshInterval); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.RefreshInterval, value); }
			}
			public int RoundTime {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.RoundTime); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.RoundTime, value); }
			}
			public int SyncInterval {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.SyncInterval); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.SyncInterval, value); }
			}
			public int TimeoutToAcceptNewStatusChange {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.TimeoutToAcceptNewStatusChange); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.TimeoutToAcceptNewStatusChange, value); }
			}

			public DateTime SelectedScheduleEndDate {
				get { return SettingsManager.GetUserSettingValueEx<DateTime>(SettingTypes.SelectedScheduleEndDate); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.SelectedScheduleEndDate, value); }
			}
			public DateTime SelectedScheduleStartDate {
				get { return SettingsManager.GetUserSettingValueEx<DateTime>(SettingTypes.SelectedScheduleStartDate); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.SelectedScheduleStartDate, value); }
			}
			public TimeSpan SelectedScheduleTimeScale {
				get { return SettingsManager.GetUserSettingValueEx<TimeSpan>(SettingTypes.SelectedScheduleTimeScale); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.SelectedScheduleTimeScale, value); }
			}
			public Color AlternateRowColor {
				get { return SettingsManager.GetUserSettingValueEx<Color>(SettingTypes.AlternateRowColor); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.AlternateRowColor, value); }
			}
			public Color BoardForecolor {
				get { return SettingsManager.GetUserSettingValueEx<Color>(SettingTypes.BoardForecolor); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.BoardForecolor, value); }
			}
			public Color ChatFontColor {
				get { return SettingsManager.GetUserSettingValueEx<Color>(SettingTypes.ChatFontColor); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.ChatFontColor, value); }
			}
			public Size MainFormSize {
				get { return SettingsManager.GetUserSettingValueEx<Size>(SettingTypes.MainFormSize); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.MainFormSize, value); }
			}
			public Point MainFormLocation {
				get { return SettingsManager.GetUserSettingValueEx<Point>(SettingTypes.MainFormLocation); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.MainFormLocation, value); }
			}
			public FormWindowState MainFormWindowState {
				get { return SettingsManager.GetUserSettingValueEx<FormWindowState>(SettingTypes.MainFormWindowState); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.MainFormWindowState, value); }
			}

			public GuestPopupNotificationMode GuestPopupNotificationSelectedMode {
				get { return SettingsManager.GetUserSettingValueEx<GuestPopupNotificationMode>(SettingTypes.GuestPopupNotificationSelectedMode); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.GuestPopupNotificationSelectedMode, value); }
			}
			public FontStyle ChatFontStyle {
				get { return SettingsManager.GetUserSettingValueEx<FontStyle>(SettingTypes.ChatFontStyle); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.ChatFontStyle, value); }
			}
			public string ChatFontName {
				get { return SettingsManager.GetUserSettingValueEx<string>(SettingTypes.ChatFontName); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.ChatFontName, value); }
			}
			public DateTime Button1Time {
				get { return SettingsManager.GetUserSettingValueEx<DateTime>(SettingTypes.Button1Time); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.Button1Time, value); }
			}
			public DateTime Button2Time {
				get { return SettingsManager.GetUserSettingValueEx<DateTime>(SettingTypes.Button2Time); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.Button2Time, value); }
			}
			public DateTime Button3Time {
				get { return SettingsManager.GetUserSettingValueEx<DateTime>(SettingTypes.Button3Time); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.Button3Time, value); }
			}
			public DateTime Button4Time {
				get { return SettingsManager.GetUserSettingValueEx<DateTime>(SettingTypes.Button4Time); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.Button4Time, value); }
			}
			public bool Button1SkipWeekends {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.Button1SkipWeekends); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.Button1SkipWeekends, value); }
			}
			public bool Button2SkipWeekends {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.Button2SkipWeekends); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.Button2SkipWeekends, value); }
			}
			public bool Button3SkipWeekends {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.Button3SkipWeekends); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.Button3SkipWeekends, value); }
			}
			public bool Button4SkipWeekends {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.Button4SkipWeekends); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.Button4SkipWeekends, value); }
			}
			/// <summary>
			/// The status ids in this group have a built-in default of -1 until
			/// PrepareSettingItemValues replaces the defaults with real status ids.
			/// </summary>
			public int AutoBusyReturnStatus {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.AutoBusyReturnStatus); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.AutoBusyReturnStatus, value); }
			}
			public int AutoBusySyncStatus {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.AutoBusySyncStatus); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.AutoBusySyncStatus, value); }
			}
			public int AutoDefaultReturnStatus {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.AutoDefaultReturnStatus); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.AutoDefaultReturnStatus, value); }
			}
			public int AutoDefaultSyncStatus {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.AutoDefaultSyncStatus); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.AutoDefaultSyncStatus, value); }
			}
			public int AutoFreeReturnStatus {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.AutoFreeReturnStatus); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.AutoFreeReturnStatus, value); }
			}
			public int AutoFreeSyncStatus {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.AutoFreeSyncStatus); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.AutoFreeSyncStatus, value); }
			}
			public int AutoOutOfOfficeReturnStatus {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.AutoOutOfOfficeReturnStatus); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.AutoOutOfOfficeReturnStatus, value); }
			}
			public int AutoOutOfOfficeSyncStatus {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.AutoOutOfOfficeSyncStatus); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.AutoOutOfOfficeSyncStatus, value); }
			}
			public int AutoTentativeReturnStatus {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.AutoTentativeReturnStatus); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.AutoTentativeReturnStatus, value); }
			}
			public int AutoTentativeSyncStatus {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.AutoTentativeSyncStatus); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.AutoTentativeSyncStatus, value); }
			}
			public int DefIdleStatus {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.DefIdleStatus); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.DefIdleStatus, value); }
			}
			public int DefLockStatus {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.DefLockStatus); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.DefLockStatus, value); }
			}
			public int DefLoginStatus {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.DefLoginStatus); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.DefLoginStatus, value); }
			}
			public int NewPatientSelectedStatusSys {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.NewPatientSelectedStatusSys); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.NewPatientSelectedStatusSys, value); }
			}
			public int DefLogoutStatus {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.DefLogoutStatus); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.DefLogoutStatus, value); }
			}
			public int DefOnCallStatus {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.DefOnCallStatus); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.DefOnCallStatus, value); }
			}
			public int DefSuspendStatus {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.DefSuspendStatus); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.DefSuspendStatus, value); }
			}
			public int SelectedLocation {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.SelectedLocation); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.SelectedLocation, value); }
			}
			/// <summary>
			/// Exposes only the lock flag of the SelectedLocation item, so the interface can
			/// disable the selector. A missing item counts as unlocked.
			/// </summary>
			public bool SelectedLocationLocked {
				get { return SettingsManager.GetUserSettingValueLocked(SettingTypes.SelectedLocation); }
			}
			public int SelectedUserType {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.SelectedUserType); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.SelectedUserType, value); }
			}
			public bool SelectedUserTypeLocked {
				get { return SettingsManager.GetUserSettingValueLocked(SettingTypes.SelectedUserType); }
			}
			public int SelectedCalendar {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.SelectedCalendar); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.SelectedCalendar, value); }
			}
			public int SelectedFilter {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.SelectedFilter); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.SelectedFilter, value); }
			}
			public bool SelectedFilterLocked {
				get { return SettingsManager.GetUserSettingValueLocked(SettingTypes.SelectedFilter); }
			}
			public int SelectedOrganization {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.SelectedOrganization); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.SelectedOrganization, value); }
			}
			/// <summary>
			/// A null value is turned into an empty string so that callers such as
			/// GetStandardColumnsVisible can call Split without a null check.
			/// </summary>
			public string StandardColumnsVisible {
				get { return SettingsManager.GetUserSettingValueEx<string>(SettingTypes.StandardColumnsVisible) ?? string.Empty; }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.StandardColumnsVisible, value); }
			}
			public MapArrayList<int, bool> CustomColumnsVisible {
				// When no map is stored, a new empty map is returned but not stored. Changes to it
				// persist only if the caller assigns it back, as SetStandardColumnsVisible does.
				get { return SettingsManager.GetUserSettingValueEx<MapArrayList<int, bool>>(SettingTypes.CustomColumnsVisible) ?? new MapArrayList<int, bool>(); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.CustomColumnsVisible, value); }
			}
			public int SelectedView {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.SelectedView); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.SelectedView, value); }
			}
			public LeftMouseClickFunctions LeftClickActAs {
				get { return SettingsManager.GetUserSettingValueEx<LeftMouseClickFunctions>(SettingTypes.LeftClickActAs); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.LeftClickActAs, value); }
			}
			public string ToolStripHideItems {
				get { return SettingsManager.GetUserSettingValueEx<string>(SettingTypes.ToolStripHideItems); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.ToolStripHideItems, value); }
			}
			public string ToolStripShowItems {
				get { return SettingsManager.GetUserSettingValueEx<string>(SettingTypes.ToolStripShowItems); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.ToolStripShowItems, value); }
			}
			public string ToolStripShowItemsCompletely {
				get { return SettingsManager.GetUserSettingValueEx<string>(SettingTypes.ToolStripShowItemsCompletely); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.ToolStripShowItemsCompletely, value); }
			}
			public string ToolStripHideItemsCompletely {
				get { return SettingsManager.GetUserSettingValueEx<string>(SettingTypes.ToolStripHideItemsCompletely); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.ToolStripHideItemsCompletely, value); }
			}
			public ButtonFormatTypes Button1Type {
				get { return SettingsManager.GetUserSettingValueEx<ButtonFormatTypes>(SettingTypes.Button1Type); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.Button1Type, value); }
			}
			public ButtonFormatTypes Button2Type {
				get { return SettingsManager.GetUserSettingValueEx<ButtonFormatTypes>(SettingTypes.Button2Type); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.Button2Type, value); }
			}
			public ButtonFormatTypes Button3Type {
				get { return SettingsManager.GetUserSettingValueEx<ButtonFormatTypes>(SettingTypes.Button3Type); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.Button3Type, value); }
			}
			public ButtonFormatTypes Button4Type {
				get { return SettingsManager.GetUserSettingValueEx<ButtonFormatTypes>(SettingTypes.Button4Type); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.Button4Type, value); }
			}
			/// <summary>
			/// Any board application type other than Application forces NoSychronization, whatever
			/// is stored. The Internal checks in the other getters depend on this value.
			/// </summary>
			public SynchronizationInterface SynchronizationInterface {
				get {
					if(SettingsManager.DABoard != null && SettingsManager.DABoard.ApplicationType != EIOBoardApplicationType.Application) {
						return SynchronizationInterface.NoSychronization;
					}
					return SettingsManager.GetUserSettingValueEx<SynchronizationInterface>(SettingTypes.SynchronizationInterface);
				}
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.SynchronizationInterface, value); }
			}
			public BoardDockPositions BoardDockPosition {
				get { return SettingsManager.GetUserSettingValueEx<BoardDockPositions>(SettingTypes.BoardDockPosition); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.BoardDockPosition, value); }
			}
			public int SelectedStatusTypeSys {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.SelectedStatusTypeSys); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.SelectedStatusTypeSys, value); }
			}
			public int DefFinishCallStatus {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.DefFinishCallStatus); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.DefFinishCallStatus, value); }
			}
			public int DefResumeStatus {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.DefResumeStatus); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.DefResumeStatus, value); }
			}
			public int DefReturnFromIdleStatus {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.DefReturnFromIdleStatus); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.DefReturnFromIdleStatus, value); }
			}
			public int DefUnlockStatus {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.DefUnlockStatus); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.DefUnlockStatus, value); }
			}
			public ScheduleViewTypes SelectedScheduleViewType {
				get { return SettingsManager.GetUserSettingValueEx<ScheduleViewTypes>(SettingTypes.SelectedScheduleViewType); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.SelectedScheduleViewType, value); }
			}
			public string SelectedCalendarResources {
				get { return SettingsManager.GetUserSettingValueEx<string>(SettingTypes.SelectedCalendarResources); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.SelectedCalendarResources, value); }
			}
			/// <summary>
			/// Parses the comma-separated resource ids and skips entries that are not numbers. For
			/// example "3,x,7" gives [3, 7], and an empty setting gives an empty list.
			/// </summary>
			public List<int> GetSelectedCalendarResources() {
				List<int> resourceKeys = new List<int>();
				if(!string.IsNullOrEmpty(SelectedCalendarResources)) {
					int i;
					string[] strArr = SelectedCalendarResources.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
					if(strArr != null) {
						foreach(string s in strArr) {
							if(int.TryParse(s, out i)) {
								resourceKeys.Add(i);
							}
						}
					}
				}
				return resourceKeys;
			}
			public void SetSelectedCalendarResources(List<int> list) {
				// A null list is stored as an empty string. Otherwise the ids are joined with
				// commas, which is the format GetSelectedCalendarResources parses.
				SelectedCalendarResources = list == null ? string.Empty : DABoard.List2String(list, ",");
			}

			public int SelectedStatusSys {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.SelectedStatusSys); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.SelectedStatusSys, value); }
			}
			public ExitButtonOptions ExitButtonShouldShutdown {
				get { return SettingsManager.GetUserSettingValueEx<ExitButtonOptions>(SettingTypes.ExitButtonShouldShutdown); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.ExitButtonShouldShutdown, value); }
			}
			public MiniViewBackgroundColorOptions MiniViewBackgroundColor {
				get { return SettingsManager.GetUserSettingValueEx<MiniViewBackgroundColorOptions>(SettingTypes.MiniViewBackgroundColor); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.MiniViewBackgroundColor, value); }
			}
			public NoteTypes NotesDefaultSendWYWO {
				get { return SettingsManager.GetUserSettingValueEx<NoteTypes>(SettingTypes.NotesDefaultSendWYWO); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.NotesDefaultSendWYWO, value); }
			}
			public int SelectedGroup {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.SelectedGroup); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.SelectedGroup, value); }
			}
			public bool AutoOpenStatusPane {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.AutoOpenBoardPane); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.AutoOpenBoardPane, value); }
			}
			public bool StartApplicationMinimized {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.StartApplicationMinimized); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.StartApplicationMinimized, value); }
			}
			public bool MonitorDefaultExtension {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.MonitorDefaultExtension); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.MonitorDefaultExtension, value); }
			}
			public string ExtensionMonitored {
				get { return SettingsManager.GetUserSettingValueEx<string>(SettingTypes.ExtensionMonitored); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.ExtensionMonitored, value); }
			}
			public bool TAPILogEnabled {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.TAPILogEnabled); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.TAPILogEnabled, value); }
			}
			public bool ClickToCall {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.ClickToCall); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.ClickToCall, value); }
			}
			public bool EnableDialerSetting {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.EnableDialerSetting); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.EnableDialerSetting, value); }
			}
			public bool ShowDialerOnEvent {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.ShowDialerOnEvent); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.ShowDialerOnEvent, value); }
			}
			/// <summary>
			/// CallHistoryFrom and CallHistoryTo have no built-in default, so they read
			/// DateTime.MinValue when their items are missing.
			/// </summary>
			public DateTime CallHistoryFrom {
				get { return SettingsManager.GetUserSettingValueEx<DateTime>(SettingTypes.CallHistoryFrom); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.CallHistoryFrom, value); }
			}
			public DateTime CallHistoryTo {
				get { return SettingsManager.GetUserSettingValueEx<DateTime>(SettingTypes.CallHistoryTo); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.CallHistoryTo, value); }
			}
			public bool CallHistoryUpToNow {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.CallHistoryUpToNow); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.CallHistoryUpToNow, value); }
			}
			public CallHistoryDirectionOptions CallHistoryDirection {
				get { return SettingsManager.GetUserSettingValueEx<CallHistoryDirectionOptions>(SettingTypes.CallHistoryDirection); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.CallHistoryDirection, value); }
			}
			/// <summary>
			/// OverrideProviderByUser has no built-in default, so it reads false when its item is
			/// missing.
			/// </summary>
			public bool OverrideProviderByUser {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.OverrideProviderByUser); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.OverrideProviderByUser, value); }
			}
			public string OverriddenProviderName {
				get { return SettingsManager.GetUserSettingValueEx<string>(SettingTypes.OverriddenProviderName); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.OverriddenProviderName, value); }
			}
			public Dictionary<string, object> GuestViewColumnsDisplayIndex {
				// A null value becomes a new empty dictionary that is not stored, so edits to it
				// are lost unless it is assigned back. The Set helpers below assign it back.
				get { return SettingsManager.GetUserSettingValueEx<Dictionary<string, object>>(SettingTypes.GuestViewColumnsDisplayIndex) ?? new Dictionary<string, object>(); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.GuestViewColumnsDisplayIndex, value); }
			}
			public Dictionary<string, object> GuestViewColumnsSize {
				get { return SettingsManager.GetUserSettingValueEx<Dictionary<string, object>>(SettingTypes.GuestViewColumnsSize) ?? new Dictionary<string, object>(); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.GuestViewColumnsSize, value); }
			}
			public Dictionary<string, object> GuestViewColumnsVisible {
				get { return SettingsManager.GetUserSettingValueEx<Dictionary<string, object>>(SettingTypes.GuestViewColumnsVisible) ?? new Dictionary<string, object>(); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.GuestViewColumnsVisible, value); }
			}
			public Dictionary<string, object> WorkListViewColumnsDisplayIndex {
				get { return SettingsManager.GetUserSettingValueEx<Dictionary<string, object>>(SettingTypes.WorkListViewColumnsDisplayIndex) ?? new Dictionary<string, object>(); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.WorkListViewColumnsDisplayIndex, value); }
			}
			public Dictionary<string, object> WorkListViewColumnsSize {
				get { return SettingsManager.GetUserSettingValueEx<Dictionary<string, object>>(SettingTypes.WorkListViewColumnsSize) ?? new Dictionary<string, object>(); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.WorkListViewColumnsSize, value); }
			}
			public Dictionary<string, object> WorkListViewColumnsVisible {
				get { return SettingsManager.GetUserSettingValueEx<Dictionary<string, object>>(SettingTypes.WorkListViewColumnsVisible) ?? new Dictionary<string, object>(); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.WorkListViewColumnsVisible, value); }
			}
			public Dictionary<string, object> ResourceViewColumnsDisplayIndex {
				get { return SettingsManager.GetUserSettingValueEx<Dictionary<string, object>>(SettingTypes.ResourceViewColumnsDisplayIndex) ?? new Dictionary<string, object>(); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.ResourceViewColumnsDisplayIndex, value); }
			}
			public Dictionary<string, object> ResourceViewColumnsSize {
				get { return SettingsManager.GetUserSettingValueEx<Dictionary<string, object>>(SettingTypes.ResourceViewColumnsSize) ?? new Dictionary<string, object>(); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.ResourceViewColumnsSize, value); }
			}
			public Dictionary<string, object> ResourceViewColumnsVisible {
				get { return SettingsManager.GetUserSettingValueEx<Dictionary<string, object>>(SettingTypes.ResourceViewColumnsVisible) ?? new Dictionary<string, object>(); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.ResourceViewColumnsVisible, value); }
			}
			#endregion

			#region Main In the Registry

			/// <summary>
			/// The properties in this region read registry-backed items created by
			/// InitRegistrySettings. For these items only the lock flag decides between the user
			/// and organization value.
			/// </summary>
			public string UserName {
				get { return SettingsManager.GetUserSettingValueEx<string>(SettingTypes.UserName); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.UserName, value); }
			}
			/// <summary>
			/// The password is read and written as plain text through this property. The value the
			/// import decrypts ends up here.
			/// </summary>
			public string Password {
				get { return SettingsManager.GetUserSettingValueEx<string>(SettingTypes.Password); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.Password, value); }
			}
			/// <summary>
			/// InitRegistrySettings rewrites this value through ConvertOldWebAddress on every call.
			/// </summary>
			public string WebAddress {
				get { return SettingsManager.GetUserSettingValueEx<string>(SettingTypes.WebAddress); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.WebAddress, value); }
			}
			public string AWebAddress {
				get { return SettingsManager.GetUserSettingValueEx<string>(SettingTypes.AWebAddress); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.AWebAddress, value); }
			}
			public string AUserName {
				get { return SettingsManager.GetUserSettingValueEx<string>(SettingTypes.AUserName); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.AUserName, value); }
			}
			public string APassword {
				get { return SettingsManager.GetUserSettingValueEx<string>(SettingTypes.APassword); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.APassword, value); }
			}
			public bool AutoLogin {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.AutoLogin); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.AutoLogin, value); }
			}
			public bool EnableLog {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.EnableLog); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.EnableLog, value); }
			}
			public bool WindowsAuthentication {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.WindowsAuthentication); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.WindowsAuthentication, value); }
			}
			/// <summary>
			/// This item is the last one InitRegistrySettings creates, so it gets the highest
			/// position number.
			/// </summary>
			public bool AzureADAuthentication {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.AzureADAuthentication); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.AzureADAuthentication, value); }

			}
			public bool EnableCache {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.EnableCache); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.EnableCache, value); }
			}
			public bool SuppressMessages {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.SuppressMessages); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.SuppressMessages, value); }
			}
			public bool SuppressConnectionErrors {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.SuppressConnectionErrors); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.SuppressConnectionErrors, value); }
			}
			public bool HideSplashScreen {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.HideSplashScreen); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.HideSplashScreen, value); }
			}
			public bool EnableFullScreen {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.EnableFullScreen); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.EnableFullScreen, value); }
			}
			/// <summary>
			/// This value lives under the Windows Run keys, with the fixed value name set in
			/// InitRegistrySettings.
			/// </summary>
			public bool AutoStartEBApplication {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.AutoStartEBApplication); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.AutoStartEBApplication, value); }
			}
			/// <summary>
			/// Reads the add-in LoadBehavior value that InitRegistrySettings loads from the
			/// per-user add-ins key.
			/// </summary>
			public int EBAddin_LoadBehavior {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.EBAddin_LoadBehavior); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.EBAddin_LoadBehavior, value); }
			}
			public int EBAddinExt_LoadBehavior {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.EBAddinExt_LoadBehavior); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.EBAddinExt_LoadBehavior, value); }
			}
			public bool ShowWarningSysTrayMessage {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.ShowWarningSysTrayMessage); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.ShowWarningSysTrayMessage, value); }
			}
			/// <summary>
			/// While this is true, the next Init runs the one-time registry import, which then sets
			/// it back to false.
			/// </summary>
			public bool ImportFromVB6 {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.ImportFromVB6); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.ImportFromVB6, value); }
			}
			public bool ImportFromVB6DB {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.ImportFromVB6DB); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.ImportFromVB6DB, value); }
			}

			#endregion

			#region Main in Reg Not Stored

			public string Version {
				// The version comes from the assembly that defines ISettingItem and is cut to
				// three parts, such as 1.2.3. The registry Version item is never consulted.
				get { return typeof(ISettingItem).Assembly.GetName().Version.ToString(3); }
			}
			public bool ShowNotifyIconLocal {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.ShowNotifyIconLocal); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.ShowNotifyIconLocal, value); }
			}
			public bool FirstRun {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.FirstRun); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.FirstRun, value); }
			}
			/// <summary>
			/// When no target directory is stored, this falls back to the folder of the executing
			/// assembly, taken from its CodeBase URI. The property has no setter.
			/// </summary>
			public string EBBoardOutlookAddInTargetDir {
				get {
					string dir = SettingsManager.GetUserSettingValueEx<string>(SettingTypes.EBBoardOutlookAddInTargetDir);
					if(string.IsNullOrEmpty(dir)) {
						System.Reflection.Assembly assemblyInfo = System.Reflection.Assembly.GetExecutingAssembly();
						Uri codeBaseUri = new Uri(assemblyInfo.CodeBase);
						dir = System.IO.Path.GetDirectoryName(codeBaseUri.LocalPath);
					}
					return dir;
				}
			}
			/// <summary>
			/// Unlike the add-in directory above, this property has no fallback. It returns the
			/// stored text, which may be empty.
			/// </summary>
			public string EBBoardAppTargetDir {
				get { return SettingsManager.GetUserSettingValueEx<string>(SettingTypes.EBBoardAppTargetDir); }
			}
			public string EBBoardTargetDir {
				get { return SettingsManager.GetUserSettingValueEx<string>(SettingTypes.EBBoardTargetDir); }
			}
			/// <summary>
			/// The command bar placement values have a built-in default of -1, and
			/// CommandBarVisible defaults to true.
			/// </summary>
			public int CommandBarPosition {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.CommandBarPosition); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.CommandBarPosition, value); }
			}
			public int CommandBarRowIndex {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.CommandBarRowIndex); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.CommandBarRowIndex, value); }
			}
			public int CommandBarTop {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.CommandBarTop); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.CommandBarTop, value); }
			}
			public int CommandBarLeft {
				get { return SettingsManager.GetUserSettingValueEx<int>(SettingTypes.CommandBarLeft); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.CommandBarLeft, value); }
			}
			public bool CommandBarVisible {
				get { return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.CommandBarVisible); }
				set { SettingsManager.SetUserSettingValueEx(SettingTypes.CommandBarVisible, value); }
			}
			#endregion

			#region ReadOnly

			/// <summary>
			/// The getter builds a new Font on every read from the name, size and style settings.
			/// Font is IDisposable, so the caller owns the returned object. The setter truncates
			/// the size, so 9.75 is stored as 9.
			/// </summary>
			public Font ChatFont {
				get {
					return new Font(ChatFontName, ChatFontSize, ChatFontStyle);
				}
				set {
					ChatFontName = value.Name;
					ChatFontSize = (int)value.Size;
					ChatFontStyle = value.Style;
				}
			}
			/// <summary>
			/// The service path is appended directly to WebAddress. ValidateSettingValue strips a
			/// trailing slash from the address so that the join yields exactly one slash.
			/// </summary>
			public string WebServiceReference {
				get { return WebAddress + "/WebService/Service.asmx"; }
			}
			public string AWebServiceReference {
				get { return AWebAddress + "/WebService/Service.asmx"; }
			}
			public string WebLoginReference {
				get { return WebAddress + "/logincheck.asp"; }
			}

			#endregion
			#region Extras

			/// <summary>
			/// Column keys are the custom column id as text. A column without an entry reads as
			/// width 150, the same value the setter removes.
			/// </summary>
			public int GetResourceViewColumnsSize(JalvoBex.BasicData.BDCustomColumns col) {
				if(ResourceViewColumnsSize.ContainsKey(col.CustomColumnSys.ToString())) {
					return Convert.ToInt32(ResourceViewColumnsSize[col.CustomColumnSys.ToString()]);
				} else {
					return 150;
				}
			}
			/// <summary>
			/// A column without an entry reads as display index -1, and the setter removes entries
			/// set to -1.
			/// </summary>
			public int GetResourceViewColumnsDisplayIndex(JalvoBex.BasicData.BDCustomColumns col) {
				if(ResourceViewColumnsDisplayIndex.ContainsKey(col.CustomColumnSys.ToString())) {
					return Convert.ToInt32(ResourceViewColumnsDisplayIndex[col.CustomColumnSys.ToString()]);
				} else {
					return -1;
				}
			}
			/// <summary>
			/// With an empty dictionary every column reads as defaultValue. Once any column has an
			/// entry, columns missing from it read as hidden, because only visible columns are
			/// stored.
			/// </summary>
			public bool GetResourceViewColumnsVisible(JalvoBex.BasicData.BDCustomColumns col, bool defaultValue = true) {
				if(ResourceViewColumnsVisible.Count > 0) {
					if(ResourceViewColumnsVisible.ContainsKey(col.CustomColumnSys.ToString())) {
						return Convert.ToBoolean(ResourceViewColumnsVisible[col.CustomColumnSys.ToString()]);
					} else {
						return false;
					}
				} else {
					return defaultValue;
				}
			}
			/// <summary>
			/// Writes only when the width differs from the current one. A width equal to 150 is
			/// removed, so the dictionary holds only non-default widths. Example: setting 200
			/// stores the id with 200, and setting 150 later removes it. Assigning the dictionary
			/// back persists it.
			/// </summary>
			public void SetResourceViewColumnsSize(JalvoBex.BasicData.BDCustomColumns col, int value) {
				if(GetResourceViewColumnsSize(col) != value) {
					Dictionary<string, object> d = ResourceViewColumnsSize;
					if(d.ContainsKey(col.CustomColumnSys.ToString())) {
						d[col.CustomColumnSys.ToString()] = value;
					} else {
						d.Add(col.CustomColumnSys.ToString(), value);
					}
					if(value == 150) {
						d.Remove(col.CustomColumnSys.ToString());
					}
					ResourceViewColumnsSize = d;
				}
			}
			/// <summary>
			/// Works like SetResourceViewColumnsSize, but -1 is the value that removes the entry.
			/// </summary>
			public void SetResourceViewColumnsDisplayIndex(JalvoBex.BasicData.BDCustomColumns col, int value) {
				if(GetResourceViewColumnsDisplayIndex(col) != value) {
					Dictionary<string, object> d = ResourceViewColumnsDisplayIndex;
					if(d.ContainsKey(col.CustomColumnSys.ToString())) {
						d[col.CustomColumnSys.ToString()] = value;
					} else {
						d.Add(col.CustomColumnSys.ToString(), value);
					}
					if(value == -1) {
						d.Remove(col.CustomColumnSys.ToString());
					}
					ResourceViewColumnsDisplayIndex = d;
				}
			}
			/// <summary>
			/// The current state is read with a default of false. Setting false on an empty
			/// dictionary therefore writes nothing, setting true adds the column, and setting false
			/// removes it again, so only visible columns are stored.
			/// </summary>
			public void SetResourceViewColumnsVisible(JalvoBex.BasicData.BDCustomColumns col, bool value) {
				if(GetResourceViewColumnsVisible(col, false) != value) {
					Dictionary<string, object> d = ResourceViewColumnsVisible;
					if(d.ContainsKey(col.CustomColumnSys.ToString())) {
						d[col.CustomColumnSys.ToString()] = value;
					} else {
						d.Add(col.CustomColumnSys.ToString(), value);
					}
					if(!value) {
						d.Remove(col.CustomColumnSys.ToString());
					}
					ResourceViewColumnsVisible = d;
				}
			}
			/// <summary>
			/// The guest view helpers follow the resource view ones, with a default width of 120
			/// instead of 150.
			/// </summary>
			public int GetGuestViewColumnsSize(JalvoBex.BasicData.BDCustomColumns col) {
				if(GuestViewColumnsSize.ContainsKey(col.CustomColumnSys.ToString())) {
					return Convert.ToInt32(GuestViewColumnsSize[col.CustomColumnSys.ToString()]);
				} else {
					return 120;
				}
			}
			public int GetGuestViewColumnsDisplayIndex(JalvoBex.BasicData.BDCustomColumns col) {
				if(GuestViewColumnsDisplayIndex.ContainsKey(col.CustomColumnSys.ToString())) {
					return Convert.ToInt32(GuestViewColumnsDisplayIndex[col.CustomColumnSys.ToString()]);
				} else {
					return -1;
				}
			}
			public bool GetGuestViewColumnsVisible(JalvoBex.BasicData.BDCustomColumns col, bool defaultValue = true) {
				if(GuestViewColumnsVisible.Count > 0) {
					if(GuestViewColumnsVisible.ContainsKey(col.CustomColumnSys.ToString())) {
						return Convert.ToBoolean(GuestViewColumnsVisible[col.CustomColumnSys.ToString()]);
					} else {
						return false;
					}
				} else {
					return defaultValue;
				}
			}
			public void SetGuestViewColumnsSize(JalvoBex.BasicData.BDCustomColumns col, int value) {
				if(GetGuestViewColumnsSize(col) != value) {
					Dictionary<string, object> d = GuestViewColumnsSize;
					if(d.ContainsKey(col.CustomColumnSys.ToString())) {
						d[col.CustomColumnSys.ToString()] = value;
					} else {
						d.Add(col.CustomColumnSys.ToString(), value);
					}
					if(value == 120) {
						d.Remove(col.CustomColumnSys.ToString());
					}
					GuestViewColumnsSize = d;
				}
			}
			public void SetGuestViewColumnsDisplayIndex(JalvoBex.BasicData.BDCustomColumns col, int value) {
				if(GetGuestViewColumnsDisplayIndex(col) != value) {
					Dictionary<string, object> d = GuestViewColumnsDisplayIndex;
					if(d.ContainsKey(col.CustomColumnSys.ToString())) {
						d[col.CustomColumnSys.ToString()] = value;
					} else {
						d.Add(col.CustomColumnSys.ToString(), value);
					}
					if(value == -1) {
						d.Remove(col.CustomColumnSys.ToString());
					}
					GuestViewColumnsDisplayIndex = d;
				}
			}
			/// <summary>
			/// Like the resource version, only true entries are kept. Once any column is stored,
			/// columns not listed read as hidden.
			/// </summary>
			public void SetGuestViewColumnsVisible(JalvoBex.BasicData.BDCustomColumns col, bool value) {
				if(GetGuestViewColumnsVisible(col, false) != value) {
					Dictionary<string, object> d = GuestViewColumnsVisible;
					if(d.ContainsKey(col.CustomColumnSys.ToString())) {
						d[col.CustomColumnSys.ToString()] = value;
					} else {
						d.Add(col.CustomColumnSys.ToString(), value);
					}
					if(!value) {
						d.Remove(col.CustomColumnSys.ToString());
					}
					GuestViewColumnsVisible = d;
				}
			}

			/// <summary>
			/// A standard column reads from the fixed size array. A custom column is looked up in
			/// the sorted map by id, and a missing id reads as 100.
			/// </summary>
			public int GetStandardColumnsSize(JalvoBex.BasicData.BDCustomColumns col) {
				if(col.StandardColumn.HasValue) {
					return GetStandardColumnsSize(col.StandardColumn.Value);
				} else {
					int cIdx = CustomColumnsSize.BinarySearch(col.CustomColumnSys);
					if(cIdx < 0) return 100;
					return CustomColumnsSize[cIdx].Value;
				}
			}
			/// <summary>
			/// The array is indexed by the enum value. A Priority column still at the generic 100
			/// reads as 30, matching the first entry of the built-in size text.
			/// </summary>
			public int GetStandardColumnsSize(StandardColumns col) {
				int size = StandardColumnsSize[(int)col];
				if(col == StandardColumns.Priority && size == 100) size = 30;
				return size;
			}
			/// <summary>
			/// A standard column is handed to the array overload. For a custom column, BinaryAdd
			/// returns the index of the inserted entry so it can be removed again at once when the
			/// value is 100, which keeps the map sparse.
			/// </summary>
			public void SetStandardColumnsSize(JalvoBex.BasicData.BDCustomColumns col, int value) {
				if(col.StandardColumn.HasValue) {
					SetStandardColumnsSize(col.StandardColumn.Value, value);
					return;
				}
				if(GetStandardColumnsSize(col) != value) {
					MapArrayList<int, int> s = CustomColumnsSize;
					int cIdx = s.BinarySearch(col.CustomColumnSys);
					if(cIdx < 0) {
						cIdx = s.BinaryAdd(col.CustomColumnSys, value);
					} else {
						s[cIdx].Value = value;
					}
					if(value == 100) {
						s.RemoveAt(cIdx);
					}
					CustomColumnsSize = s;
				}
			}
			/// <summary>
			/// The array is changed in place and then assigned back, because only the assignment
			/// passes the value to SetUserSettingValueEx.
			/// </summary>
			public void SetStandardColumnsSize(StandardColumns col, int value) {
				if(GetStandardColumnsSize(col) != value) {
					int[] s = StandardColumnsSize;
					s[(int)col] = value;
					StandardColumnsSize = s;
				}
			}

			/// <summary>
			/// A custom column not in the map reads as display index -1.
			/// </summary>
			public int GetStandardColumnsDisplayIndex(JalvoBex.BasicData.BDCustomColumns col) {
				if(col.StandardColumn.HasValue) {
					return GetStandardColumnsDisplayIndex(col.StandardColumn.Value);
				} else {
					int cIdx = CustomColumnsDisplayIndex.BinarySearch(col.CustomColumnSys);
					if(cIdx < 0) return -1;
					return CustomColumnsDisplayIndex[cIdx].Value;
				}
			}
			public int GetStandardColumnsDisplayIndex(StandardColumns col) {
				return StandardColumnsDisplayIndex[(int)col];
			}
			public void SetStandardColumnsDisplayIndex(JalvoBex.BasicData.BDCustomColumns col, int value) {
				SetStandardColumnsDisplayIndex(new MapItem<JalvoBex.BasicData.BDCustomColumns, int>(col, value));
			}
			/// <summary>
			/// Applies several column positions in one pass. Standard columns go into the array and
			/// custom columns into the map, and -1 removes a custom entry. Both settings are
			/// assigned once at the end, even when nothing differed. A null or empty argument
			/// returns without writing anything.
			/// </summary>
			public void SetStandardColumnsDisplayIndex(params MapItem<JalvoBex.BasicData.BDCustomColumns, int>[] customColumnAndDisplayIndex) {
				if(customColumnAndDisplayIndex == null || customColumnAndDisplayIndex.Length == 0) return;
				MapArrayList<int, int> s = CustomColumnsDisplayIndex;
				int cIdx;
				int[] st = StandardColumnsDisplayIndex;
				JalvoBex.BasicData.BDCustomColumns col;
				int value;
				for(int i = 0; i < customColumnAndDisplayIndex.Length; i++) {
					col = customColumnAndDisplayIndex[i].Key;
					value = customColumnAndDisplayIndex[i].Value;
					if(col.StandardColumn.HasValue) {
						st[(int)col.StandardColumn.Value] = value;
					} else {
						cIdx = s.BinarySearch(col.CustomColumnSys);
						if(cIdx < 0) {
							cIdx = s.BinaryAdd(col.CustomColumnSys, value);
						} else {
							s[cIdx].Value = value;
						}
						if(value == -1) {
							s.RemoveAt(cIdx);
						}
					}
				}
				StandardColumnsDisplayIndex = st;
				CustomColumnsDisplayIndex = s;
			}
			public void SetStandardColumnsDisplayIndex(StandardColumns col, int value) {
				if(GetStandardColumnsDisplayIndex(col) != value) {
					int[] s = StandardColumnsDisplayIndex;
					s[(int)col] = value;
					StandardColumnsDisplayIndex = s;
				}
			}

			/// <summary>
			/// A custom column is visible only when the map holds a true entry for its id. A
			/// missing id reads as hidden.
			/// </summary>
			public bool GetStandardColumnsVisible(JalvoBex.BasicData.BDCustomColumns col) {
				if(col.StandardColumn.HasValue) {
					return GetStandardColumnsVisible(col.StandardColumn.Value);
				} else {
					int cIdx = CustomColumnsVisible.BinarySearch(col.CustomColumnSys);
					if(cIdx < 0) return false;
					return CustomColumnsVisible[cIdx].Value;
				}
			}
			/// <summary>
			/// The stored text is split on commas, semicolons and spaces, and the column counts as
			/// visible when its enum name is one of the parts.
			/// </summary>
			public bool GetStandardColumnsVisible(StandardColumns col) {
				string columnName = col.ToString();
				ArrayList<string> list = new ArrayList<string>();
				list.AddRange(StandardColumnsVisible.Split(new char[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries));

				if(list.Search(columnName) >= 0) return true;
				else return false;
			}
			/// <summary>
			/// A standard column goes to the name-list overload. A custom column is added to the
			/// map when made visible and removed when hidden, so only true entries remain.
			/// </summary>
			public void SetStandardColumnsVisible(JalvoBex.BasicData.BDCustomColumns col, bool value) {
				if(col.StandardColumn.HasValue) {
					SetStandardColumnsVisible(col.StandardColumn.Value, value);
					return;
				}
				if(GetStandardColumnsVisible(col) != value) {
					MapArrayList<int, bool> s = CustomColumnsVisible;
					int cIdx = s.BinarySearch(col.CustomColumnSys);
					if(cIdx < 0) {
						cIdx = s.BinaryAdd(col.CustomColumnSys, value);
					} else {
						s[cIdx].Value = value;
					}
					if(!value) {
						s.RemoveAt(cIdx);
					}
					CustomColumnsVisible = s;
				}
			}
			/// <summary>
			/// Adds or removes the column's enum name and writes the list back joined with a comma
			/// and a space. Nothing changes when the name is already in the requested state, but
			/// the text is still rewritten.
			/// </summary>
			public void SetStandardColumnsVisible(StandardColumns col, bool value) {
				string columnName = col.ToString();
				ArrayList<string> list = new ArrayList<string>();
				list.AddRange(StandardColumnsVisible.Split(new char[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries));
				int itmIdx = list.Search(columnName);
				if(itmIdx >= 0) {
					if(!value) list.RemoveAt(itmIdx);
				} else {
					if(value) list.Add(columnName);
				}
				StandardColumnsVisible = JalvoBex.DABoard.List2String(list, ", ");
			}

			/// <summary>
			/// This is tri-state: presence in the show list gives true and is tested first,
			/// presence in the hide list gives false, and a name in neither gives null so the
			/// caller can apply its own default.
			/// </summary>
			public bool? GetToolStripItemVisible(ToolStripItemType itemType) {
				string itemName = itemType.ToString();
				ArrayList<string> list = new ArrayList<string>();
				list.AddRange(ToolStripShowItems.Split(new char[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries));
				if(list.Search(itemName) >= 0) return true;
				list.Clear();
				list.AddRange(ToolStripHideItems.Split(new char[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries));
				if(list.Search(itemName) >= 0) return false;
				return null;
			}
			/// <summary>
			/// Works like GetToolStripItemVisible but reads the completely-show and completely-hide
			/// lists. The Clear on a new list has no effect.
			/// </summary>
			public bool? GetToolStripItemCompletelyVisible(ToolStripItemType itemType) {
				string itemName = itemType.ToString();
				ArrayList<string> list = new ArrayList<string>();
				list.Clear();
				list.AddRange(ToolStripShowItemsCompletely.Split(new char[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries));
				if(list.Search(itemName) >= 0) return true;
				list.Clear();
				list.AddRange(ToolStripHideItemsCompletely.Split(new char[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries));
				if(list.Search(itemName) >= 0) return false;
				return null;
			}
			/// <summary>
			/// Keeps the two lists exclusive. true puts the name in the show list only, false puts
			/// it in the hide list only, and null removes it from both. A list is written back only
			/// when its count changed. Example: setting false for a name in the show list removes
			/// it there and adds it to the hide list.
			/// </summary>
			public void SetToolStripItemVisible(ToolStripItemType itemType, bool? visible) {
				string itemName = itemType.ToString();
				ArrayList<string> list = new ArrayList<string>();
				list.AddRange(ToolStripShowItems.Split(new char[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries));
				int cnt = list.Count;
				int itmIdx = list.Search(itemName);
				if(itmIdx >= 0) {
					if(!visible.HasValue || !visible.Value) list.RemoveAt(itmIdx);
				} else {
					if(visible.HasValue && visible.Value) list.Add(itemName);
				}
				if(list.Count != cnt) ToolStripShowItems = JalvoBex.DABoard.List2String(list, ", ");
				list.Clear();
				list.AddRange(ToolStripHideItems.Split(new char[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries));
				cnt = list.Count;
				itmIdx = list.Search(itemName);
				if(itmIdx >= 0) {
					if(!visible.HasValue || visible.Value) list.RemoveAt(itmIdx);
				} else {
					if(visible.HasValue && !visible.Value) list.Add(itemName);
				}
				if(list.Count != cnt) ToolStripHideItems = JalvoBex.DABoard.List2String(list, ", ");
			}
			/// <summary>
			/// Applies the same exclusive-list rules as SetToolStripItemVisible to the
			/// completely-show and completely-hide lists.
			/// </summary>
			public void SetToolStripItemCompletelyVisible(ToolStripItemType itemType, bool? visible) {
				string itemName = itemType.ToString();
				ArrayList<string> list = new ArrayList<string>();
				list.AddRange(ToolStripShowItemsCompletely.Split(new char[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries));
				int cnt = list.Count;
				int itmIdx = list.Search(itemName);
				if(itmIdx >= 0) {
					if(!visible.HasValue || !visible.Value) list.RemoveAt(itmIdx);
				} else {
					if(visible.HasValue && visible.Value) list.Add(itemName);
				}
				if(list.Count != cnt) ToolStripShowItemsCompletely = JalvoBex.DABoard.List2String(list, ", ");
				list.Clear();
				list.AddRange(ToolStripHideItemsCompletely.Split(new char[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries));
				cnt = list.Count;
				itmIdx = list.Search(itemName);
				if(itmIdx >= 0) {
					if(!visible.HasValue || visible.Value) list.RemoveAt(itmIdx);
				} else {
					if(visible.HasValue && !visible.Value) list.Add(itemName);
				}
				if(list.Count != cnt) ToolStripHideItemsCompletely = JalvoBex.DABoard.List2String(list, ", ");
			}
			/// <summary>
			/// Returns the count from the helper's GetGuiResources wrapper in GDI mode. Nothing is
			/// stored; each read queries the helper again.
			/// </summary>
			public uint CountGDIObjects {
				get { return HelperLibrary.User32.GetGuiResources(HelperLibrary.User32.GUIResourcesMode.GDI); }
			}
			/// <summary>
			/// Returns the same helper's count in User mode.
			/// </summary>
			public uint CountUSERObjects {
				get { return HelperLibrary.User32.GetGuiResources(HelperLibrary.User32.GUIResourcesMode.User); }
			}

			/// <summary>
			/// Neither this property nor EnableSkypeRuntime has a built-in default, so both read
			/// false when their items are missing.
			/// </summary>
			public bool EnableSkypeContextMenu {
				get {
					return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.EnableSkypeContextMenu);
				}
				set {
					SettingsManager.SetUserSettingValueEx(SettingTypes.EnableSkypeContextMenu, value);
				}
			}
			public bool EnableSkypeRuntime {
				get {
					return SettingsManager.GetUserSettingValueEx<bool>(SettingTypes.EnableSkypeRuntime);
				}
				set {
					SettingsManager.SetUserSettingValueEx(SettingTypes.EnableSkypeRuntime, value);
				}
			}

			/// <summary>
			/// The work list helpers follow the guest view ones: display index -1 and width 120 are
			/// the defaults, and setting either removes the entry.
			/// </summary>
			public int GetWorkListViewColumnsDisplayIndex(JalvoBex.BasicData.BDCustomColumns col) {
				if(WorkListViewColumnsDisplayIndex.ContainsKey(col.CustomColumnSys.ToString())) {
					return Convert.ToInt32(WorkListViewColumnsDisplayIndex[col.CustomColumnSys.ToString()]);
				} else {
					return -1;
				}
			}
			public int GetWorkListViewColumnsSize(JalvoBex.BasicData.BDCustomColumns col) {
				if(WorkListViewColumnsSize.ContainsKey(col.CustomColumnSys.ToString())) {
					return Convert.ToInt32(WorkListViewColumnsSize[col.CustomColumnSys.ToString()]);
				} else {
					return 120;
				}
			}
			/// <summary>
			/// With an empty dictionary every column reads as defaultValue. Once any entry exists,
			/// columns not listed read as hidden.
			/// </summary>
			public bool GetWorkListViewColumnsVisible(JalvoBex.BasicData.BDCustomColumns col, bool defaultValue = true) {
				if(WorkListViewColumnsVisible.Count > 0) {
					if(WorkListViewColumnsVisible.ContainsKey(col.CustomColumnSys.ToString())) {
						return Convert.ToBoolean(WorkListViewColumnsVisible[col.CustomColumnSys.ToString()]);
					} else {
						return false;
					}
				} else {
					return defaultValue;
				}
			}
			public void SetWorkListViewColumnsDisplayIndex(JalvoBex.BasicData.BDCustomColumns col, int value) {
				if(GetWorkListViewColumnsDisplayIndex(col) != value) {
					Dictionary<string, object> d = WorkListViewColumnsDisplayIndex;
					if(d.ContainsKey(col.CustomColumnSys.ToString())) {
						d[col.CustomColumnSys.ToString()] = value;
					} else {
						d.Add(col.CustomColumnSys.ToString(), value);
					}
					if(value == -1) {
						d.Remove(col.CustomColumnSys.ToString());
					}
					WorkListViewColumnsDisplayIndex = d;
				}
			}
			public void SetWorkListViewColumnsSize(JalvoBex.BasicData.BDCustomColumns col, int value) {
				if(GetWorkListViewColumnsSize(col) != value) {
					Dictionary<string, object> d = WorkListViewColumnsSize;
					if(d.ContainsKey(col.CustomColumnSys.ToString())) {
						d[col.CustomColumnSys.ToString()] = value;
					} else {
						d.Add(col.CustomColumnSys.ToString(), value);
					}
					if(value == 120) {
						d.Remove(col.CustomColumnSys.ToString());
					}
					WorkListViewColumnsSize = d;
				}
			}
			/// <summary>
			/// The current state is read with a default of false, so only true entries are stored
			/// and setting false removes the column's entry.
			/// </summary>
			public void SetWorkListViewColumnsVisible(JalvoBex.BasicData.BDCustomColumns col, bool value) {
				if(GetWorkListViewColumnsVisible(col, false) != value) {
					Dictionary<string, object> d = WorkListViewColumnsVisible;
					if(d.ContainsKey(col.CustomColumnSys.ToString())) {
						d[col.CustomColumnSys.ToString()] = value;
					} else {
						d.Add(col.CustomColumnSys.ToString(), value);
					}
					if(!value) {
						d.Remove(col.CustomColumnSys.ToString());
					}
					WorkListViewColumnsVisible = d;
				}
			}

			#endregion
		}
	}
}
