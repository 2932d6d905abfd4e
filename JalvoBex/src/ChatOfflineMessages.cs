/*
 * Builds ChatOfflineMessages objects from the first table of a DataSet. Create reads each row and
 * copies four columns, matched by column name, into the settable properties. Those properties only
 * hold the values. A column that is absent or NULL leaves its property at the default.
 */
using System;
using System.Data;
using HelperLibrary;

namespace JalvoBex {
    public class ChatOfflineMessages {
        private int chatOfflineMessageSys;
        private int recipientContactSys;
        private string rawMessage;
        private DateTime insertedDate;

        #region 方法Method

        public int ChatOfflineMessageSys {
            get {
                return chatOfflineMessageSys;
            }
            set {
                chatOfflineMessageSys = value;
            }
        }
        public int RecipientContactSys {
            get {
                return recipientContactSys;
            }
            set {
                recipientContactSys = value;
            }
        }
        public string RawMessage {
            get {
                return rawMessage;
            }
            set {
                rawMessage = value;
            }
        }
        public DateTime InsertedDate {
            get {
                return insertedDate;
            }
            set {
                insertedDate = value;
            }
        }

        /// <summary>
        /// Returns an empty list, not null, when the DataSet is null or has no tables. Only
        /// Tables[0] is read, so any further tables are ignored, and rows keep their table order.
        /// </summary>
        public static ArrayList<ChatOfflineMessages> Create(DataSet ds) {
            if (ds == null || ds.Tables.Count == 0) {
                return new ArrayList<ChatOfflineMessages>();
            }
            DataTable dt = ds.Tables[0];
            ArrayList<ChatOfflineMessages> messages = new ArrayList<ChatOfflineMessages>(dt.Rows.Count);
            ChatOfflineMessages message;
            // Column positions are looked up once before the loop. IndexOf gives -1 for a missing
            // column, and the index >= 0 tests below then skip that property for every row.
            int i_chatOfflineMessageSys = dt.Columns.IndexOf("ChatOfflineMessageSys");
            int i_recipientContactSys = dt.Columns.IndexOf("RecipientContactSys");
            int i_rawMessage = dt.Columns.IndexOf("RawMessage");
            int i_insertedDate = dt.Columns.IndexOf("InsertedDate");
            foreach (DataRow dr in dt.Rows) {
                message = new ChatOfflineMessages();
                // DBNull is tested first because Convert.ToInt32 throws on it. A NULL cell leaves
                // the default: 0 here, null for RawMessage and DateTime.MinValue for InsertedDate.
                if (i_chatOfflineMessageSys >= 0 && dr[i_chatOfflineMessageSys] != null && !(dr[i_chatOfflineMessageSys] is System.DBNull)) {
                    message.ChatOfflineMessageSys = Convert.ToInt32(dr[i_chatOfflineMessageSys]);
                }
                if (i_recipientContactSys >= 0 && dr[i_recipientContactSys] != null && !(dr[i_recipientContactSys] is System.DBNull)) {
                    message.RecipientContactSys = Convert.ToInt32(dr[i_recipientContactSys]);
                }
                if (i_rawMessage >= 0 && dr[i_rawMessage] != null && !(dr[i_rawMessage] is System.DBNull)) {
                    message.RawMessage = Convert.ToString(dr[i_rawMessage]);
                }
                if (i_insertedDate >= 0 && dr[i_insertedDate] != null && !(dr[i_insertedDate] is System.DBNull)) {
                    message.InsertedDate = Convert.ToDateTime(dr[i_insertedDate]);
                }
                // Each row adds one object, even one whose four columns were all missing.
                messages.Add(message);
            }
            return messages;
        }
        #endregion 方法Method
    }//CN: END OF CLASS
}//CN: END OF NAMESPACE
