/*
 * Turns the rows of a database result into setting items and keeps the database keys that identify
 * them. Create reads the first table of a DataSet and copies each column that is present and not
 * null onto a new SettingItemDB. It decrypts stored values when the row is marked encrypted, and
 * returns the items sorted. The SettingValueTypeSys and SettingName setters keep the raw database
 * values and also set the inherited SettingValueType and SettingType enums from them, so each pair
 * stays in step.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Data;
using HelperLibrary;

namespace JalvoBex
{
    public class SettingItemDB : SettingItem, ISettingItemDB, JalvoBex.BasicData.IBasicData
    {
        #region Member Variables

        /// <summary>
        /// Raw database values; the enums derived from them are inherited members set by the
        /// property setters below.
        /// </summary>
        private int settingValueTypeSys;
        private int settingSys;
        private string settingName;
        #endregion "Member Variables"

        #region Constructors

        public SettingItemDB() : base()
        {
        }
        #endregion Constructors

        #region "ISettingItemDB Implementation"

        public int SettingValueTypeSys
        {
            get { return settingValueTypeSys; }
            set
            {
                // The integer is cast with no range check, so a number that names no member is
                // kept in the enum as that number.
                SettingValueType = (SettingValueTypes)value;
                settingValueTypeSys = value;
            }
        }

        public int SettingSys
        {
            get { return settingSys; }
            set
            {
                settingSys = value;
            }
        }

        public string SettingName
        {
            get { return settingName; }
            set
            {
                object o;
                try
                {
                    // Enum.IsDefined needs the exact member name, case included, so any other text
                    // becomes UNKNOWN. A null value makes IsDefined throw, and the catch turns
                    // that into UNKNOWN with a trace warning.
                    if (Enum.IsDefined(typeof(SettingTypes), value))
                        o = Enum.Parse(typeof(SettingTypes), value, true);
                    else
                        o = SettingTypes.UNKNOWN;
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(AdvMessageBox.PrintExceptionRec(
                                                       new SettingException(string.Format("Warning: Unknown Setting Type '{0}'", value), ex)));
                    o = SettingTypes.UNKNOWN;
                }
                if (o is SettingTypes)
                    SettingType = (SettingTypes)o;
                else
                    SettingType = SettingTypes.UNKNOWN;

                // The raw text is kept even when it mapped to UNKNOWN, so SettingName and Name
                // still report what the row held.
                settingName = value;
            }
        }

        #endregion "ISettingItemDB Implementation"

        #region "Protected & Public Methods"

        #region Clone Method
		
        /// <summary>
        /// Fills the given item, or a new SettingItemDB when itm is null, and returns it. The base
        /// fields are copied first and the three raw values after them; on a SettingItemDB target
        /// their setters set SettingValueType and SettingType again from those values. A target
        /// that is not an ISettingItemDB gets only the base copy.
        /// </summary>
        protected override ISettingItem Clone(ISettingItem itm)
        {
            if (itm == null)
                itm = new SettingItemDB();

            ISettingItemDB itmDB = itm as ISettingItemDB;
            base.Clone(itm);
            if (itmDB != null)
            {
                itmDB.SettingValueTypeSys = this.SettingValueTypeSys;
                itmDB.SettingSys = this.SettingSys;
                itmDB.SettingName = this.SettingName;
            }
            return itm;
        }
		
        #endregion Clone Method

        #region Create DB Setting Hash Method

        /// <summary>
        /// Returns null rather than an empty list when the DataSet is null or has no tables. An
        /// empty first table gives an empty list, and only Tables[0] is read.
        /// </summary>
        public static ArrayList<ISettingItemDB> Create(DataSet ds)
        {
            if (ds == null || ds.Tables.Count == 0)
                return null;

            DataTable dt = ds.Tables[0];
            ArrayList<ISettingItemDB> al = new ArrayList<ISettingItemDB>(dt.Rows.Count);
            SettingItemDB itm;

            //iterate over each result
            int SettingSysOrd = dt.Columns.IndexOf("SettingSys");
            // Ordinals are looked up once per call. IndexOf returns -1 for an absent column, and
            // the >= 0 checks below then skip that field, so the item keeps its default.
            int SettingValueTypeSysOrd = dt.Columns.IndexOf("SettingValueTypeSys");
            int SettingGroupSysOrd = dt.Columns.IndexOf("SettingGroupSys");
            int PositionOrd = dt.Columns.IndexOf("Position");
            int SettingNameOrd = dt.Columns.IndexOf("SettingName");
            int DefaultValueOrd = dt.Columns.IndexOf("DefaultValue");
            int DescriptionOrd = dt.Columns.IndexOf("Description");
            int OrganizationUserSettingValueOrd = dt.Columns.IndexOf("OrganizationUserSettingValue");
            int UserSettingValueOrd = dt.Columns.IndexOf("UserSettingValue");
            int LockedOrd = dt.Columns.IndexOf("Locked");
            int VisibleOrd = dt.Columns.IndexOf("Visible");
            int EncryptedOrd = dt.Columns.IndexOf("Encrypted");

            foreach (DataRow dr in dt.Rows)
            {
                itm = new SettingItemDB();

                // A field is set only when its column exists and the cell is not DBNull. A cell
                // that Convert cannot turn into the target type throws and ends the whole call.
                if (SettingSysOrd >= 0 && dr[SettingSysOrd] != null && !(dr[SettingSysOrd] is DBNull))
                    itm.SettingSys = Convert.ToInt32(dr[SettingSysOrd]);
                if (SettingValueTypeSysOrd >= 0 && dr[SettingValueTypeSysOrd] != null && !(dr[SettingValueTypeSysOrd] is DBNull))
                    itm.SettingValueTypeSys = Convert.ToInt32(dr[SettingValueTypeSysOrd]);
                if (SettingGroupSysOrd >= 0 && dr[SettingGroupSysOrd] != null && !(dr[SettingGroupSysOrd] is DBNull))
                    itm.SettingGroupSys = Convert.ToInt32(dr[SettingGroupSysOrd]);
                if (PositionOrd >= 0 && dr[PositionOrd] != null && !(dr[PositionOrd] is DBNull))
                    itm.Position = Convert.ToInt32(dr[PositionOrd]);
                // SettingName is set before the values so that a failing Decrypt can name the
                // setting in its trace message.
                if (SettingNameOrd >= 0 && dr[SettingNameOrd] != null && !(dr[SettingNameOrd] is DBNull))
                    itm.SettingName = Convert.ToString(dr[SettingNameOrd]);
                if (DescriptionOrd >= 0 && dr[DescriptionOrd] != null && !(dr[DescriptionOrd] is DBNull))
                    itm.Description = Convert.ToString(dr[DescriptionOrd]);
                if (LockedOrd >= 0 && dr[LockedOrd] != null && !(dr[LockedOrd] is DBNull))
                    itm.Locked = Convert.ToBoolean(dr[LockedOrd]);
                if (VisibleOrd >= 0 && dr[VisibleOrd] != null && !(dr[VisibleOrd] is DBNull))
                    itm.Visible = Convert.ToBoolean(dr[VisibleOrd]);
                // Encrypted must be read before the three value columns below, because Decrypt
                // hands back its input unchanged while Encrypted is false.
                if (EncryptedOrd >= 0 && dr[EncryptedOrd] != null && !(dr[EncryptedOrd] is DBNull))
                    itm.Encrypted = Convert.ToBoolean(dr[EncryptedOrd]);
                if (DefaultValueOrd >= 0 && dr[DefaultValueOrd] != null && !(dr[DefaultValueOrd] is DBNull))
                    itm.DefaultValue = itm.Encrypted ? itm.Decrypt(Convert.ToString(dr[DefaultValueOrd])) : Convert.ToString(dr[DefaultValueOrd]);
                if (OrganizationUserSettingValueOrd >= 0 && dr[OrganizationUserSettingValueOrd] != null && !(dr[OrganizationUserSettingValueOrd] is DBNull))
                    itm.OrganizationUserSettingValue = itm.Encrypted ? itm.Decrypt(Convert.ToString(dr[OrganizationUserSettingValueOrd])) : Convert.ToString(dr[OrganizationUserSettingValueOrd]);
                if (UserSettingValueOrd >= 0 && dr[UserSettingValueOrd] != null && !(dr[UserSettingValueOrd] is DBNull))
                    itm.UserSettingValue = itm.Encrypted ? itm.Decrypt(Convert.ToString(dr[UserSettingValueOrd])) : Convert.ToString(dr[UserSettingValueOrd]);

                // Both change flags are cleared after all assignments, so a freshly loaded item
                // shows no pending user or organization change.
                itm.UserValueChanged = itm.OrganizationValueChanged = false;

                al.Add(itm);
            }

            // Sorts with the items' own comparison, and that comparison sets the order of the
            // returned list.
            al.Sort();

            return al;
        }

        #endregion Create DB Setting Hash Method

        #region Encryption

        /// <summary>
        /// Returns the input unchanged when it is null or empty or when the item is not Encrypted.
        /// If decryption fails, the error goes to Trace and the still-encrypted text is returned,
        /// so loading goes on instead of throwing.
        /// </summary>
        protected string Decrypt(string encryptedValue)
        {
            if (string.IsNullOrEmpty(encryptedValue) || !Encrypted)
                return encryptedValue;
            try
            {
                return daEnc.DecryptStr(encryptedValue);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(
                    string.Format("Could not decrypt DB Setting '{0}'{1}{2}", SettingName,
                                  Environment.NewLine, AdvMessageBox.PrintExceptionRec(ex)));
                return encryptedValue;
            }
        }

        /// <summary>
        /// Passes values through in the same cases as Decrypt, but any exception from EncryptStr
        /// reaches the caller.
        /// </summary>
        public string Encrypt(string decryptedValue)
        {
            if (string.IsNullOrEmpty(decryptedValue) || !Encrypted)
                return decryptedValue;
            return daEnc.EncryptStr(decryptedValue);
        }
        #endregion "Encryption"

        public void Initialize(DataRow row)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion "Public & Protected Methods"

        #region "IBasicData Implementation"

        /// <summary>
        /// Sys and Name expose the database key and the raw setting name through IBasicData.
        /// </summary>
        public int Sys
        {
            get { return SettingSys; }
        }

        public string Name
        {
            get { return SettingName; }
        }

        public bool CurrentValue
        {
            get { return true; }
        }

        #endregion "IBasicData Implementation"
    }
}
