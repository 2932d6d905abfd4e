/*
 * Binds a setting to two Windows registry locations, a per-user root and an organization root, and
 * reads and writes its values there. Create builds an item from its arguments and loads it once.
 * Load fills the values and sets IsInit, which lets Save run and decides whether the getters read
 * the registry again. Before the first load, or with UseCache off, each read of the user value,
 * the organization value or Locked reloads from the registry. An organization value found in the
 * registry locks the setting. Changes are written at once through the change hooks, or on Dispose,
 * when the matching AutoSave flag is set.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace JalvoBex
{
    public class SettingItemRegistry : SettingItem, ISettingItemRegistry, IDisposable
    {
        #region Member Variables

        private string userSettingRegistryRoot;
        private string organizationUserSettingRegistryRoot;
        private string keyValueName;
        private bool autoSaveUserValue;
        private bool autoSaveOrganizationValue;
        private bool useCache;
        /// <summary>
        /// Set by the first Load. Until then Save does nothing and Load reads both locations
        /// whatever its argument.
        /// </summary>
        private bool isInit;
        #endregion "Member Variables"

        #region "ISettingItemRegistry Implementation"

        #region Boolean Properties

        protected bool IsInit
        {
            get { return isInit; }
            set { isInit = value; }
        }

        public bool UseCache
        {
            get { return useCache; }
            set { useCache = value; }
        }

        public bool AutoSaveUserValue
        {
            get { return autoSaveUserValue; }
            set { autoSaveUserValue = value; }
        }

        public bool AutoSaveOrganizationValue
        {
            get { return autoSaveOrganizationValue; }
            set { autoSaveOrganizationValue = value; }
        }
        #endregion Boolean Properties

        #region String Properties

        public string OrganizationUserSettingRegistryRoot
        {
            get { return organizationUserSettingRegistryRoot; }
            set { organizationUserSettingRegistryRoot = value; }
        }

        public string UserSettingRegistryRoot
        {
            get { return userSettingRegistryRoot; }
            set { userSettingRegistryRoot = value; }
        }

        /// <summary>
        /// Falls back to the SettingType member name when unset or empty, so the registry value
        /// name follows the enum. Setting the same name does nothing. On a loaded item, a new name
        /// reloads the organization value and then the user value, each read alone because IsInit
        /// is already true.
        /// </summary>
        public virtual string KeyValueName
        {
            get
            {
                if (string.IsNullOrEmpty(keyValueName))
                    return SettingType.ToString();
                return keyValueName;
            }
            set
            {
                if (keyValueName != value)
                {
                    keyValueName = value;
                    if (IsInit)
                    {
                        Load(false);
                        Load(true);
                    }
                }
            }
        }

        #endregion String Properties

        #endregion "ISettingItemRegistry Implementation"

        #region "Constructors"

        public static SettingItemRegistry Create(SettingTypes type,
                                                 SettingValueTypes valueType,
                                                 object defaultValue,
                                                 string userSettingRegistryRoot,
                                                 string organizationUserSettingRegistryRoot,
                                                 bool encrypted,
                                                 bool useCache,
                                                 bool visible)
        {
            return Create(type, valueType, defaultValue, userSettingRegistryRoot, organizationUserSettingRegistryRoot, encrypted, useCache, visible, null);
        }

        /// <summary>
        /// Properties are set before the first Load because Load uses the roots, Encrypted and the
        /// default value. The new item is not yet initialized, so Load(false) reads both values. A
        /// FormatException is thrown again with the setting type and both roots added to its
        /// message; other exceptions pass unchanged.
        /// </summary>
        public static SettingItemRegistry Create(SettingTypes type,
                                                 SettingValueTypes valueType,
                                                 object defaultValue,
                                                 string userSettingRegistryRoot,
                                                 string organizationUserSettingRegistryRoot,
                                                 bool encrypted,
                                                 bool useCache,
                                                 bool visible,
                                                 string description)
        {
            SettingItemRegistry itm = new SettingItemRegistry();
            itm.SettingType = type;
            itm.SettingValueType = valueType;
            itm.DefaultValueEx = defaultValue;
            itm.UserSettingRegistryRoot = userSettingRegistryRoot;
            itm.OrganizationUserSettingRegistryRoot = organizationUserSettingRegistryRoot;
            itm.Encrypted = encrypted;
            itm.UseCache = useCache;
            itm.Visible = visible;
            itm.Description = description;
            try
            {
                if (!itm.IsInit)
                    itm.Load(false);
            }
            catch (FormatException ex)
            {
                throw new FormatException(string.Format("{0}{1}Setting:{2}, UserRegistry: {3}, OrgRegistry: {4}", ex.Message,
                                                        Environment.NewLine, type, userSettingRegistryRoot, organizationUserSettingRegistryRoot));
            }
            return itm;
        }

        #endregion "Constructors"

        #region "Public & Protected Methods"

        /// <summary>
        /// The registry write comes before the base handler runs.
        /// </summary>
        protected override void OnUserSettingValueChanged()
        {
            if (AutoSaveUserValue)
                Save(true);
            base.OnUserSettingValueChanged();
        }

        protected override void OnOrganizationUserSettingValueChanged()
        {
            if (AutoSaveOrganizationValue)
                Save(false);
            base.OnOrganizationUserSettingValueChanged();
        }

        #region Registry Methods

        /// <summary>
        /// With UseCache off, every read reloads the user value from the registry, which throws
        /// away an unsaved change. With it on, only the first read before initialization loads.
        /// </summary>
        public override object UserSettingValueEx
        {
            get
            {
                if (!UseCache || !IsInit)
                    Load(true);

                return base.UserSettingValueEx;
            }
            set
            {
                base.UserSettingValueEx = value;
            }
        }

        public override object OrganizationUserSettingValueEx
        {
            get
            {
                if (!UseCache || !IsInit)
                    Load(false);
                return base.OrganizationUserSettingValueEx;
            }
            set
            {
                base.OrganizationUserSettingValueEx = value;
            }
        }

        /// <summary>
        /// Reading Locked loads the organization side because Load sets Locked to true when the
        /// organization key holds a value.
        /// </summary>
        public override bool Locked
        {
            get
            {
                if (!UseCache || !IsInit)
                    Load(false);

                return base.Locked;

            }
            set
            {
                base.Locked = value;
            }
        }

        /// <summary>
        /// Reads the user value when isUserSetting is true and the organization value when it is
        /// false; before initialization it reads both. An encrypted value is decrypted only when
        /// the registry returns a byte array; any other type passes through as stored.
        /// </summary>
        public virtual void Load(bool isUserSetting)
        {
            if (isUserSetting || !IsInit)
            {
                // DefaultValueEx is returned when the value name is absent. If the key itself is
                // absent, Registry.GetValue returns null.
                object o = Registry.GetValue(UserSettingRegistryRoot, KeyValueName, DefaultValueEx);
                if (Encrypted)
                {
                    byte[] oa = o as byte[];
                    if (oa != null)
                        o = daEnc.Decrypt(oa);
                }
                base.UserSettingValueEx = o;
                // A value just read is not a pending edit, so Dispose will not write it back.
                UserValueChanged = false;
            }

            if (!isUserSetting || !IsInit)
            {
                // Null is passed as the default so that an absent organization value can be told
                // apart from a present one. Only a present value locks the setting; an absent one
                // falls back to DefaultValueEx.
                object o = Registry.GetValue(OrganizationUserSettingRegistryRoot, KeyValueName, null);
                if (o == null)
                    o = DefaultValueEx;
                else
                    //if org-value was found, lock the setting against user input
                    Locked = true;

                if (Encrypted)
                {
                    byte[] oa = o as byte[];
                    if (oa != null)
                        o = daEnc.Decrypt(oa);
                }
                base.OrganizationUserSettingValueEx = o;
                OrganizationValueChanged = false;
            }
            // IsInit is set only after both branches, so the first call always fills both values.
            if (!IsInit)
                IsInit = true;
        }

        /// <summary>
        /// Does nothing before the first Load. Encrypted items store daEnc.Encrypt of the value
        /// property, and the auto-start type stores the value property itself. For other types a
        /// Bool is written as 1 or 0, which Registry.SetValue stores as a DWORD; anything else is
        /// written as the raw object.
        /// </summary>
        public virtual void Save(bool isUserSetting)
        {
            if (!IsInit)
                return;

            object o;
            if (isUserSetting)
            {
                if (Encrypted)
                    o = daEnc.Encrypt(UserSettingValue);
                else switch(SettingType)
                {
                    case SettingTypes.AutoStartEBApplication: o = UserSettingValue; break;
                    default:
                        o = (SettingValueType == SettingValueTypes.Bool) ? ((bool)base.UserSettingValueEx ? 1 : 0) : base.UserSettingValueEx; break;
                }
                Registry.SetValue(UserSettingRegistryRoot, KeyValueName, o);
                // The flag is cleared so that Dispose does not write the same value again.
                UserValueChanged = false;
            }
            else
            {
                if (Encrypted)
                    o = daEnc.Encrypt(OrganizationUserSettingValue);
                else switch(SettingType)
                {
                    case SettingTypes.AutoStartEBApplication: o = OrganizationUserSettingValue; break;
                    default:
                        o = (SettingValueType == SettingValueTypes.Bool) ? ((bool)base.OrganizationUserSettingValueEx ? 1 : 0) : base.OrganizationUserSettingValueEx; break;
                }
                Registry.SetValue(OrganizationUserSettingRegistryRoot, KeyValueName, o);
                OrganizationValueChanged = false;
            }
        }
        #endregion Registry Methods

        #region Clone method

        /// <summary>
        /// The roots, cache flag and effective key name are copied before base.Clone so the copy
        /// points at the same registry location. A new copy's IsInit is false, so Load(false) reads
        /// both values. The AutoSave flags and Locked are copied last: on a new copy the flags are
        /// still false while base.Clone and Load run, and Locked overrides whatever Load set.
        /// </summary>
        protected override ISettingItem Clone(ISettingItem itm)
        {
            if (itm == null)
                itm = new SettingItemRegistry();

            ISettingItemRegistry itmReg = itm as ISettingItemRegistry;
            if (itmReg != null)
            {
                itmReg.UserSettingRegistryRoot = UserSettingRegistryRoot;
                itmReg.OrganizationUserSettingRegistryRoot = OrganizationUserSettingRegistryRoot;
                itmReg.UseCache = UseCache;
                itmReg.KeyValueName = KeyValueName;
                base.Clone(itm);
                if (IsInit)
                    itmReg.Load(false);
                itmReg.AutoSaveUserValue = AutoSaveUserValue;
                itmReg.AutoSaveOrganizationValue = AutoSaveOrganizationValue;
                itmReg.Locked = Locked;
            }
            else
                base.Clone(itm);

            return itm;
        }
        #endregion Clone Method

        #region Convert functions

        /// <summary>
        /// The auto-start setting is stored as a string but read as a bool. "True" and "False"
        /// parse normally, any other non-empty text such as a quoted path counts as true, and null
        /// or empty is false.
        /// </summary>
        public override object ConvertToValueType(string value)
        {
            if (SettingType == SettingTypes.AutoStartEBApplication)
            {
                bool b;
                if (bool.TryParse(value, out b))
                    return b;
                return !string.IsNullOrEmpty(value);
            }
            return base.ConvertToValueType(value);
        }

        /// <summary>
        /// Reverse of the mapping above: false becomes an empty string and true becomes
        /// Application.ExecutablePath in double quotes. A non-bool value is parsed as bool text, or
        /// else counts as true when non-empty; null converts to an empty string and so to false.
        /// </summary>
        public override string ConvertValueToString(object value)
        {
            if (SettingType == SettingTypes.AutoStartEBApplication)
            {
                bool b;
                if (value is bool)
                    b = (bool)value;
                else
                {
                    string s = Convert.ToString(value);
                    if (!bool.TryParse(s, out b))
                        b = s.Length > 0;
                }
                if (!b) return string.Empty;
                return string.Format("\"{0}\"", Application.ExecutablePath);
            }
            return base.ConvertValueToString(value);
        }
        #endregion Convert functions

        #region Dispose code

        /// <summary>
        /// Writes only the values changed since the last Load or Save, and only on a side whose
        /// AutoSave flag is set. Other pending changes are not written.
        /// </summary>
        public void Dispose()
        {
            if (UserValueChanged && AutoSaveUserValue)
                Save(true);
            if (OrganizationValueChanged && AutoSaveOrganizationValue)
                Save(false);
        }
        #endregion Dispose code

        #endregion "Public & Protected Methods"
    }
}
