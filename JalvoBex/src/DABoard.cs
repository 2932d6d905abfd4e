using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Text;
using GlobalLibrary;
using HelperLibrary;
using JalvoBex.BasicData;
using JalvoBex.DataAccess;
using JalvoBex.Items;

namespace JalvoBex
{
    /// <summary>
    /// The board's link to its server: the signed-in user, the settings, and LoadSQL, which hands
    /// the SQL to the web service that the program sets as LoadSQLFromWeb. The board created last
    /// is CurrentObject.
    /// </summary>
    public class DABoard
    {
        private LoginCheckItem currentUser;
        private DataSet userSecurity;

        public static DABoard CurrentObject { get; private set; }

        public DABoard()
        {
            CurrentObject = this;
        }

        /// <summary>
        /// The program's web-service call that runs SQL on the server.
        /// </summary>
        public event LoadSQLFromWebEventHandler LoadSQLFromWeb;

        /// <summary>
        /// The logged-in user. Setting it also sets BDBoard.ServerMinusClient from the login row's
        /// ServerTimeZoneOffset (minutes from UTC) and the client's own offset.
        /// </summary>
        public LoginCheckItem CurrentUser
        {
            get { return currentUser; }
            set
            {
                currentUser = value;
                userSecurity = null;
                BDBoard.ServerMinusClient = value == null ? TimeSpan.Zero : TimeSpan.FromMinutes(value.ServerTimeZoneOffset) - ClientTimeZoneOffset;
            }
        }

        public IDASettings DASettings { get { return SettingsManager.Settings; } }

        /// <summary>
        /// Web address of the board's server.
        /// </summary>
        public string URL { get; set; }

        public EIOBoardApplicationType ApplicationType { get; set; } = EIOBoardApplicationType.Application;

        /// <summary>
        /// The server's number for this kind of application.
        /// </summary>
        public int InterfaceSys { get { return (int)ApplicationType; } }

        /// <summary>
        /// The organization's "in" status, from the login row; -1 with nobody logged in.
        /// </summary>
        public int InStatusSys { get { return currentUser == null ? -1 : currentUser.InStatusSys; } }

        public TimeSpan ClientTimeZoneOffset { get { return TimeZoneInfo.Local.GetUtcOffset(DateTime.Now); } }

        /// <summary>
        /// Runs the SQL on the server. The web-service call decides the transfer form itself, so
        /// supportCompressionAndXML is not passed on.
        /// </summary>
        public DataSet LoadSQL(string sql, bool supportCompressionAndXML)
        {
            LoadSQLFromWebEventHandler handler = LoadSQLFromWeb;
            if (handler == null)
            {
                throw new InvalidOperationException("No web service is set to run SQL on the board's server.");
            }
            return handler(sql);
        }

        /// <summary>
        /// Renders the items as a procedure's named arguments, "@Name=literal" joined by ", ". Each
        /// item's Value is the name and its Tag the value.
        /// </summary>
        public string PrepareParameters(ArrayList<Item> parameters)
        {
            StringBuilder sb = new StringBuilder();
            if (parameters != null)
            {
                foreach (Item item in parameters)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(", ");
                    }
                    sb.Append('@').Append(Convert.ToString(item.Value)).Append('=').Append(ToSqlLiteral(item.Tag));
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// NULL; numbers in invariant form; bool as 1/0; enums as their number; dates as
        /// 'yyyy-MM-dd HH:mm:ss'; anything else as a quoted string with its quotes doubled.
        /// </summary>
        private static string ToSqlLiteral(object value)
        {
            switch (Convert.GetTypeCode(value))
            {
                case TypeCode.Empty:
                case TypeCode.DBNull:
                    return "NULL";
                case TypeCode.Boolean:
                    return (bool)value ? "1" : "0";
                case TypeCode.DateTime:
                    return Quote(((DateTime)value).ToString(Globals.DateTimeDBFormat, CultureInfo.InvariantCulture));
                case TypeCode.Char:
                case TypeCode.String:
                case TypeCode.Object:
                    return Quote(Convert.ToString(value, CultureInfo.InvariantCulture));
                default:
                    return value is Enum ? Convert.ToInt64(value).ToString(CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        private static string Quote(string text)
        {
            return "'" + text.Replace("'", "''") + "'";
        }

        /// <summary>
        /// Turns name, value, name, value... into parameter items.
        /// </summary>
        public static ArrayList<Item> GetParameters(params object[] namesAndValues)
        {
            if (namesAndValues.Length % 2 != 0)
            {
                throw new ArgumentException("Parameters come as name and value pairs.", "namesAndValues");
            }
            ArrayList<Item> parameters = new ArrayList<Item>(namesAndValues.Length / 2);
            for (int i = 0; i < namesAndValues.Length; i += 2)
            {
                parameters.Add(new Item(namesAndValues[i], namesAndValues[i + 1]));
            }
            return parameters;
        }

        /// <summary>
        /// The items' text joined by the separator; empty for no list.
        /// </summary>
        public static string List2String(IEnumerable list, string separator)
        {
            StringBuilder sb = new StringBuilder();
            if (list != null)
            {
                foreach (object item in list)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(separator);
                    }
                    sb.Append(Convert.ToString(item));
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Moves every date-time value of the set between server time and client time by
        /// BDBoard.ServerMinusClient: to client time, or to server time when toServer is set.
        /// </summary>
        public void ApplyDateOffsetCalculations(bool toServer, ref DataSet ds)
        {
            TimeSpan shift = toServer ? BDBoard.ServerMinusClient : -BDBoard.ServerMinusClient;
            if (ds == null || shift == TimeSpan.Zero)
            {
                return;
            }
            foreach (DataTable table in ds.Tables)
            {
                foreach (DataColumn column in table.Columns)
                {
                    if (column.DataType != typeof(DateTime))
                    {
                        continue;
                    }
                    foreach (DataRow row in table.Rows)
                    {
                        if (!(row[column] is DBNull))
                        {
                            row[column] = (DateTime)row[column] + shift;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Custom column values are text: those of DateTime and Time columns marked
        /// AutoAccountForTimezone are moved from server time to client time.
        /// </summary>
        public void ApplyDateOffsetCalculations_CustomColumnValues(ref DataSet ds)
        {
            if (ds == null || BDBoard.ServerMinusClient == TimeSpan.Zero)
            {
                return;
            }
            foreach (DataTable table in ds.Tables)
            {
                int sysIndex = table.Columns.IndexOf("CustomColumnSys");
                int valueIndex = table.Columns.IndexOf("ColumnValue");
                if (sysIndex < 0 || valueIndex < 0)
                {
                    continue;
                }
                foreach (DataRow row in table.Rows)
                {
                    string text = row[valueIndex] as string;
                    BDCustomColumns column = row[sysIndex] is DBNull ? null : DACustomColumns.CurrentObject.ItemBySys(Convert.ToInt32(row[sysIndex]));
                    DateTime value;
                    if (column != null && column.AutoAccountForTimezone && (column.SettingValueType == SettingValueTypes.DateTime || column.SettingValueType == SettingValueTypes.Time)
                        && DateTime.TryParse(text, out value))
                    {
                        row[valueIndex] = (value - BDBoard.ServerMinusClient).ToString(Globals.DateTimeDBFormat, CultureInfo.InvariantCulture);
                    }
                }
            }
        }

        /// <summary>
        /// Whether the logged-in user holds the security object; the user's objects are asked for
        /// once per login.
        /// </summary>
        public bool CheckSecurityObject(SecurityObject securityObject)
        {
            if (currentUser == null)
            {
                return false;
            }
            if (userSecurity == null)
            {
                userSecurity = LoadSQL(Globals.DBGetUserSecurity + PrepareParameters(GetParameters("UserSys", currentUser.UserSys, "OrganizationSys", currentUser.OrganizationSys)), false);
            }
            foreach (DataTable table in userSecurity.Tables)
            {
                int index = table.Columns.IndexOf("SecurityObjectSys");
                foreach (DataRow row in table.Rows)
                {
                    if (index >= 0 && !(row[index] is DBNull) && Convert.ToInt32(row[index]) == (int)securityObject)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Saves the user's changed settings on the server, one call each, the value encrypted where
        /// the setting is; each saved item is marked unchanged.
        /// </summary>
        public void UpdateUserSettings(int userSys, ISettingItemDB[] items)
        {
            foreach (ISettingItemDB item in items)
            {
                LoadSQL(Globals.DBUpdateUserSettings + PrepareParameters(GetParameters("UserSys", userSys, "SettingSys", item.SettingSys, "UserSettingValue", item.Encrypt(item.UserSettingValue))), false);
                item.UserValueChanged = false;
            }
        }
    }
}
