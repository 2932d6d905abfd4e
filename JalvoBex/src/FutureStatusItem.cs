/*
 * Holds one scheduled status change read from a database query, along with optional event details
 * and recurrence settings, and turns it into appointment text. Create reads the first table of a
 * DataSet and finds each column by name once. For every row it copies each non-null cell through
 * the property setters and fills in missing keys and names from related columns and lookups. It
 * then runs CheckLocationAndAccount on the item and sorts the list by FutureStatusSys. Most
 * setters raise IsPropertyValueChanged when the value actually changes; the recurrence properties
 * required by IRecurringItem are plain auto-properties and do not. The description methods read
 * these properties and fetch location, account and status records through the CurrentObject
 * accessors of the data-access classes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using HelperLibrary;
using JalvoBex.BasicData;
using JalvoBex.DataAccess;
using HelperLibrary.ScheduleEngine;
using System.Text;

namespace JalvoBex
{
    /// <summary>
    /// Contains methods to create a FutureStatusItem, which represents a Status change at a specified time
    /// in the future.
    /// </summary>
    public class FutureStatusItem : System.IComparable, System.Collections.IComparer, System.Collections.Generic.IComparer<FutureStatusItem>, IDisposable, BasicData.IRecurringItem
    {
        #region Fields
        #region FutureStatus
        /// <summary>
        /// Integer keys into related records. The code treats a value of zero or less as unset:
        /// CheckLocationAndAccount fills LocationSys and AccountSys only when they are &lt;= 0, and
        /// ReturnStatus treats ReturnStatusSys == 0 as no explicit return status.
        /// </summary>
        private int futureStatusSys;
        private int statusSys;
        private int returnStatusSys;
        private int locationSys;
        private int accountSys;
        private int eventSys;

        /// <summary>
        /// Dates are left at DateTime.MinValue when Create finds no column or a DBNull cell,
        /// because Create assigns only present, non-null values.
        /// </summary>
        private DateTime startDate;
        private DateTime dateReturning;
        private DateTime dateUpdated;
        private DateTime dateAdded;

        /// <summary>
        /// Formatted text that BDStatus.ParseFormatedComment splits into location, account and
        /// receptionist comment; CheckLocationAndAccount and GenerateFormatedStatusComment both
        /// depend on that layout.
        /// </summary>
        private string comment;
        private string outlookEntryID;
        private string status;
        private string returnStatus;

        /// <summary>
        /// Create fills these flags from integer columns, where any nonzero value means true;
        /// HasHigherPrecedence is the exception and goes through AdvConvert.ToBoolean.
        /// </summary>
        private bool processed;
        private bool autoReturnProcessed;
        private bool sync;
        private bool autoReturnStatus;
        private bool modified;
        /// <summary>
        /// Starts as true, so an item built from a table without a CompanyCalendar column, or with
        /// a DBNull cell there, stays on the company calendar.
        /// </summary>
        private bool companyCalendar = true;
        private bool hasHigherPrecedence;
        
        /// <summary>
        /// Change flag. Every tracked setter sets it to true when it stores a different value. No
        /// code in this class sets it back to false; only an outside write to
        /// IsPropertyValueChanged does.
        /// </summary>
        private bool isPropertyValueChanged;

        /// <summary>
        /// Caller-owned payload. It is not tracked by the change flag and is not cleared by
        /// Dispose.
        /// </summary>
        private object tag;

        #endregion

        #region From Event

        /// <summary>
        /// Event-related values. They are filled only when the query that produced the DataSet
        /// includes the matching columns; otherwise they keep their defaults.
        /// </summary>
        private int userSys;
        private int contactSys;

        private string firstName;
        private string lastName;

        private int organizationSys;
        private int createdByUserSys;
        private int modifiedByUserSys;
        /// <summary>
        /// Integer columns stored as they are read. Apart from futureStatus, no code in this class
        /// interprets them.
        /// </summary>
        private int allDay;
        private int excludeMe;
        private int addFutureStatus;
        private int meOnly;
        /// <summary>
        /// Used as a status key. ReturnStatus tests it for &gt; 0, and Create copies it into
        /// FutureStatusSys and looks up a status name with it when the table has no FutureStatusSys
        /// column.
        /// </summary>
        private int futureStatus;
        private int privateNote;
        private int emailNote;
        private int currentValue;
        private int autoAccept;
        private string eventName;
        private string eventDescription;
        private string futureStatusMessage;
        private DateTime startDateTime;
        private DateTime endDateTime;
        /// <summary>
        /// Name lists that Create builds by splitting a ';'-separated cell and trimming each entry;
        /// they remain null when the column is missing or null.
        /// </summary>
        private string[] resourceNameString;
        private string[] contactNameString;

        #endregion


        #endregion

        #region Properties

        /// <summary>
        /// The setter compares array references, so assigning a different array that holds the same
        /// names still counts as a change.
        /// </summary>
        public string[] ContactNameString
        {
            get { return contactNameString; }
            set { if (contactNameString != value) { contactNameString = value; IsPropertyValueChanged = true; } }
        }

        /// <summary>
        /// Rebuilds one display string by passing the array and a "; " separator to
        /// DABoard.List2String; GetEventAppointmentDescription uses it for the "Contacts:" line.
        /// </summary>
        public string ContactNameStringEx
        {
            get { return DABoard.List2String(ContactNameString, "; "); }
        }

        /// <summary>
        /// Same reference-comparison rule as ContactNameString: a new array with equal contents
        /// still raises IsPropertyValueChanged.
        /// </summary>
        public string[] ResourceNameString
        {
            get { return resourceNameString; }
            set { if (resourceNameString != value) { resourceNameString = value; IsPropertyValueChanged = true; } }
        }

        /// <summary>
        /// Display form of the resource names, made the same way as ContactNameStringEx; it feeds
        /// the "Resources:" line of the event description.
        /// </summary>
        public string ResourceNameStringEx
        {
            get { return DABoard.List2String(ResourceNameString, "; "); }
        }

        public int OrganizationSys
        {
            get { return organizationSys; }
            set { if (organizationSys != value) { organizationSys = value; IsPropertyValueChanged = true; } }
        }

        public int CreatedByUserSys
        {
            get { return createdByUserSys; }
            set { if (createdByUserSys != value) { createdByUserSys = value; IsPropertyValueChanged = true; } }
        }

        public int ModifiedByUserSys
        {
            get { return modifiedByUserSys; }
            set { if (modifiedByUserSys != value) { modifiedByUserSys = value; IsPropertyValueChanged = true; } }
        }

        public int AllDay
        {
            get { return allDay; }
            set { if (allDay != value) { allDay = value; IsPropertyValueChanged = true; } }
        }

        public int ExcludeMe
        {
            get
            {
                return excludeMe;
            }
            set { if (excludeMe != value) { excludeMe = value; IsPropertyValueChanged = true; } }
        }

        public int AddFutureStatus
        {
            get
            {
                return addFutureStatus;
            }
            set { if (addFutureStatus != value) { addFutureStatus = value; IsPropertyValueChanged = true; } }
        }

        public int MeOnly
        {
            get { return meOnly; }
            set { if (meOnly != value) { meOnly = value; IsPropertyValueChanged = true; } }
        }

        /// <summary>
        /// Holds the status key for event rows. Create falls back to it for FutureStatusSys and
        /// Status when the table lacks a FutureStatusSys column.
        /// </summary>
        public int FutureStatus
        {
            get { return futureStatus; }
            set { if (futureStatus != value) { futureStatus = value; IsPropertyValueChanged = true; } }
        }

        public int PrivateNote
        {
            get { return privateNote; }
            set { if (privateNote != value) { privateNote = value; IsPropertyValueChanged = true; } }
        }

        public int EmailNote
        {
            get { return emailNote; }
            set { if (emailNote != value) { emailNote = value; IsPropertyValueChanged = true; } }
        }

        public int CurrentValue
        {
            get { return currentValue; }
            set { if (currentValue != value) { currentValue = value; IsPropertyValueChanged = true; } }
        }

        public int AutoAccept
        {
            get { return autoAccept; }
            set { if (autoAccept != value) { autoAccept = value; IsPropertyValueChanged = true; } }
        }

        public string EventName
        {
            get { return eventName; }
            set { if (eventName != value) { eventName = value; IsPropertyValueChanged = true; } }
        }

        public string EventDescription
        {
            get { return eventDescription; }
            set { if (eventDescription != value) { eventDescription = value; IsPropertyValueChanged = true; } }
        }

        public string FutureStatusMessage
        {
            get { return futureStatusMessage; }
            set { if (futureStatusMessage != value) { futureStatusMessage = value; IsPropertyValueChanged = true; } }
        }

        public DateTime StartDateTime
        {
            get { return startDateTime; }
            set { if (startDateTime != value) { startDateTime = value; IsPropertyValueChanged = true; } }
        }

        public DateTime EndDateTime
        {
            get { return endDateTime; }
            set { if (endDateTime != value) { endDateTime = value; IsPropertyValueChanged = true; } }
        }

        /// <summary>
        /// Creator
        /// </summary>
        public int UserSys
        {
            get { return userSys; }
            set { if (userSys != value) { userSys = value; IsPropertyValueChanged = true; } }
        }

        /// <summary>
        /// Contact
        /// </summary>
        public int ContactSys
        {
            get { return contactSys; }
            set { if (contactSys != value) { contactSys = value; IsPropertyValueChanged = true; } }
        }

        /// <summary>
        /// Gets or sets the first name.
        /// </summary>
        /// <value>The first name.</value>
        public string FirstName
        {
            get { return firstName; }
            set { if (firstName != value) { firstName = value; IsPropertyValueChanged = true; } }
        }

        /// <summary>
        /// Gets or sets the last name.
        /// </summary>
        /// <value>The last name.</value>
        public string LastName
        {
            get { return lastName; }
            set { if (lastName != value) { lastName = value; IsPropertyValueChanged = true; } }
        }

        /// <summary>
        /// Gets the name of the date item creator
        /// </summary>
        /// <value>The name of the creator.</value>
        public string CreatorName
        {
            get
            {
                // Computed on every read from FirstName and LastName, so it changes whenever
                // either name changes; GetFutureStatusAppointmentDescription puts it in front of
                // the status for global descriptions.
                return new UserInfo(FirstName, LastName).GetLastNameFirstName();
            }
        }

        /// <summary>
        /// Gets or sets the tag. Store any user info
        /// </summary>
        /// <value>The tag.</value>
        public object Tag
        {
            get { return tag; }
            // Assigning Tag leaves IsPropertyValueChanged untouched, unlike the other setters.
            set { tag = value; }
        }

        /// <summary>
        /// Gets or sets the sys.
        /// </summary>
        /// <value>The sys.</value>
        public int FutureStatusSys
        {
            // Sort key. Compare orders items by this value alone, so two items with equal
            // FutureStatusSys compare as equal.
            get { return futureStatusSys; }
            set { if (futureStatusSys != value) { futureStatusSys = value; IsPropertyValueChanged = true; } }
        }

        /// <summary>
        /// Gets or sets the sys.
        /// </summary>
        /// <value>The sys.</value>
        public int StatusSys
        {
            get { return statusSys; }
            set { if (statusSys != value) { statusSys = value; IsPropertyValueChanged = true; } }
        }

        public int ReturnStatusSys
        {
            get { return returnStatusSys; }
            set { if (returnStatusSys != value) { returnStatusSys = value; IsPropertyValueChanged = true; } }
        }

        /// <summary>
        /// A value of zero or less lets CheckLocationAndAccount replace it with the key of a
        /// location whose name appears in Comment.
        /// </summary>
        public int LocationSys
        {
            get { return locationSys; }
            set { if (locationSys != value) { locationSys = value; IsPropertyValueChanged = true; } }
        }

        public int AccountSys
        {
            get { return accountSys; }
            set { if (accountSys != value) { accountSys = value; IsPropertyValueChanged = true; } }
        }

        public int EventSys
        {
            get { return eventSys; }
            set { if (eventSys != value) { eventSys = value; IsPropertyValueChanged = true; } }
        }

        /// <summary>
        /// Starting Date of #
        /// </summary>
        public DateTime StartDate
        {
            get { return startDate; }
            set { if (startDate != value) { startDate = value; IsPropertyValueChanged = true; } }
        }

        public DateTime DateUpdated
        {
            get { return dateUpdated; }
            set { if (dateUpdated != value) { dateUpdated = value; IsPropertyValueChanged = true; } }
        }

        public DateTime DateAdded
        {
            get { return dateAdded; }
            set { if (dateAdded != value) { dateAdded = value; IsPropertyValueChanged = true; } }
        }

        public DateTime DateReturning
        {
            get { return dateReturning; }
            set { if (dateReturning != value) { dateReturning = value; IsPropertyValueChanged = true; } }
        }

        /// <summary>
        /// Changing Comment after Create does not refresh LocationSys or AccountSys; only
        /// CheckLocationAndAccount derives those from the comment text.
        /// </summary>
        public string Comment
        {
            get { return comment; }
            set { if (comment != value) { comment = value; IsPropertyValueChanged = true; } }
        }

        public string OutlookEntryID
        {
            get { return outlookEntryID; }
            set { if (outlookEntryID != value) { outlookEntryID = value; IsPropertyValueChanged = true; } }
        }

        public string Status
        {
            get { return status; }
            set { if (status != value) { status = value; IsPropertyValueChanged = true; } }
        }

        public string ReturnStatus
        {
            get
            {
                // Returns a placeholder only when the item returns to a status automatically, or
                // when it is an event-driven status (EventSys > 0 and FutureStatus > 0), and no
                // return status key is set.
                if (AutoReturnStatus || (EventSys > 0 && FutureStatus > 0))
                {
                    if (ReturnStatusSys == 0)
                    {
                        // Example: AutoReturnStatus false, EventSys 12, FutureStatus 4,
                        // ReturnStatusSys 0 gives this placeholder even if a text value was
                        // loaded; with ReturnStatusSys 9 the stored text is returned instead.
                        return "[Previous Status]";
                    }
                }
                // May be null when neither the ReturnStatus column nor the AutoReturnStatus1
                // column supplied a value.
                return returnStatus;
            }
            // The setter compares against the stored field, not the getter result, so writing the
            // placeholder text stores it as real data.
            set { if (returnStatus != value) { returnStatus = value; IsPropertyValueChanged = true; } }
        }

        public bool Processed
        {
            get { return processed; }
            set { if (processed != value) { processed = value; IsPropertyValueChanged = true; } }
        }

        public bool AutoReturnProcessed
        {
            get { return autoReturnProcessed; }
            set { if (autoReturnProcessed != value) { autoReturnProcessed = value; IsPropertyValueChanged = true; } }
        }

        public bool Sync
        {
            get { return sync; }
            set { if (sync != value) { sync = value; IsPropertyValueChanged = true; } }
        }

        public bool AutoReturnStatus
        {
            get { return autoReturnStatus; }
            set { if (autoReturnStatus != value) { autoReturnStatus = value;IsPropertyValueChanged = true; } }
        }

        public bool Modified
        {
            get { return modified; }
            set { if (modified != value) { modified = value; IsPropertyValueChanged = true; } }
        }

        /// <summary>
        /// Create can overwrite the default true with false only when the row contains a non-null
        /// zero value.
        /// </summary>
        public bool CompanyCalendar
        {
            get { return companyCalendar; }
            set { if (companyCalendar != value) { companyCalendar = value; IsPropertyValueChanged = true; } }
        }

        public bool HasHigherPrecedence
        {
            get { return hasHigherPrecedence; }
            set { if (hasHigherPrecedence != value) { hasHigherPrecedence = value; IsPropertyValueChanged = true; } }
        }

        /// <summary>
        /// Public setter so callers can clear the flag; this class only ever sets it to true.
        /// </summary>
        public bool IsPropertyValueChanged
        {
            get { return isPropertyValueChanged; }
            set { isPropertyValueChanged = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Leaves every field at its default, with CompanyCalendar true and IsPropertyValueChanged
        /// false.
        /// </summary>
        public FutureStatusItem()
        {
        }

        public FutureStatusItem(int futureStatusSys)
        {
            // Goes through the setter, so a nonzero key also sets IsPropertyValueChanged to true.
            this.FutureStatusSys = futureStatusSys;
        }

        #endregion

        #region Functions

        #region Create

        /// <summary>
        /// Creates a list of FutureStatusItem from the first DataTable in the specified DataSet.
        /// </summary>
        /// <param name="ds">The DataSet.</param>
        /// <returns>A list of FutureStatusItem objects.</returns>
        public static HelperLibrary.ArrayList<FutureStatusItem> Create(DataSet ds)
        {
            // A null result, not an empty list, tells the caller there was no DataSet or table; a
            // table with no rows instead yields an empty list.
            if (ds == null || ds.Tables.Count == 0) return null;

            // Only the first table is read; any further tables in the DataSet are ignored.
            DataTable dt = ds.Tables[0];
            // The row count is used as the initial capacity because exactly one item is added per
            // row.
            HelperLibrary.ArrayList<FutureStatusItem> list =
                new HelperLibrary.ArrayList<FutureStatusItem>(dt.Rows.Count);

            FutureStatusItem item;

            // IndexOf returns -1 for a missing column, so each later read is guarded by >= 0. One
            // query can therefore serve status rows, event rows and recurrence rows with different
            // column sets.
            int columnRecurringTypeSys = dt.Columns.IndexOf("RecurringTypeSys");

            int columnDailyFrequencyTypeSys = dt.Columns.IndexOf("DailyFrequencyTypeSys");
            int columnDailyOccursEvery = dt.Columns.IndexOf("DailyOccursEvery");
            int columnRecursEveryPeriod = dt.Columns.IndexOf("RecursEveryPeriod");
            int columnSelectedDayCode = dt.Columns.IndexOf("SelectedDayCode");
            int columnMonthlyDay = dt.Columns.IndexOf("MonthlyDay");
            int columnMonthlyFrequencyTypeSys = dt.Columns.IndexOf("MonthlyFrequencyTypeSys");
            int columnMonthlyWeekOrderSys = dt.Columns.IndexOf("MonthlyWeekOrderSys");
            int columnOccurrenceDurationInSeconds = dt.Columns.IndexOf("OccurrenceDurationInSeconds");
            int columnScheduleDescription = dt.Columns.IndexOf("ScheduleDescription");
            int columnRunOnceLaunchDateTime = dt.Columns.IndexOf("RunOnceLaunchDateTime");
            int columnDurationStartDate = dt.Columns.IndexOf("DurationStartDate");
            int columnDurationEndDate = dt.Columns.IndexOf("DurationEndDate");
            int columnDailyStartTime = dt.Columns.IndexOf("DailyStartTime");
            int columnDailyEndTime = dt.Columns.IndexOf("DailyEndTime");
            int columnDailyOccursOnceTime = dt.Columns.IndexOf("DailyOccursOnceTime");
            // Recurrence settings share the column names used for recurring items, so event rows
            // need no separate schema.
            int columnRecurrence = dt.Columns.IndexOf("Recurrence");

            int columnResourceNameString = dt.Columns.IndexOf("ResourceNameString");
            int columnContactNameString = dt.Columns.IndexOf("ContactNameString");
            int columnOrganizationSys = dt.Columns.IndexOf("OrganizationSys");
            int columnCreatedByUserSys = dt.Columns.IndexOf("CreatedByUserSys");
            int columnModifiedByUserSys = dt.Columns.IndexOf("ModifiedByUserSys");
            int columnAllDay = dt.Columns.IndexOf("AllDay");
            int columnExcludeMe = dt.Columns.IndexOf("ExcludeMe");
            int columnAddFutureStatus = dt.Columns.IndexOf("AddFutureStatus");
            int columnMeOnly = dt.Columns.IndexOf("MeOnly");
            int columnFutureStatus = dt.Columns.IndexOf("FutureStatus");
            int columnPrivateNote = dt.Columns.IndexOf("PrivateNote");
            int columnEmailNote = dt.Columns.IndexOf("EmailNote");
            int columnCurrentValue = dt.Columns.IndexOf("CurrentValue");
            int columnAutoAccept = dt.Columns.IndexOf("AutoAccept");
            int columnEventName = dt.Columns.IndexOf("EventName");
            int columnEventDescription = dt.Columns.IndexOf("EventDescription");
            int columnFutureStatusMessage = dt.Columns.IndexOf("FutureStatusMessage");
            int columnStartDateTime = dt.Columns.IndexOf("StartDateTime");
            int columnEndDateTime = dt.Columns.IndexOf("EndDateTime");
            int columnUserSys = dt.Columns.IndexOf("UserSys");
            int columnContactSys = dt.Columns.IndexOf("ContactSys");
            int columnFirstName = dt.Columns.IndexOf("FirstName");
            int columnLastName = dt.Columns.IndexOf("LastName");

            int columnFutureStatusSys = dt.Columns.IndexOf("FutureStatusSys");
            int columnStatusSys = dt.Columns.IndexOf("StatusSys");
            int columnReturnStatusSys = dt.Columns.IndexOf("ReturnStatusSys");
            int columnLocationSys = dt.Columns.IndexOf("LocationSys");
            int columnAccountSys = dt.Columns.IndexOf("AccountSys");
            int columnEventSys = dt.Columns.IndexOf("EventSys");
            int columnStartDate = dt.Columns.IndexOf("StartDate");
            int columnDateUpdated = dt.Columns.IndexOf("DateUpdated");
            int columnDateAdded = dt.Columns.IndexOf("DateAdded");
            int columnDateReturning = dt.Columns.IndexOf("DateReturning");
            int columnComment = dt.Columns.IndexOf("Comment");
            int columnOutlookEntryID = dt.Columns.IndexOf("OutlookEntryID");
            int columnStatus = dt.Columns.IndexOf("Status");

            // SQL 2000 doesn't allow column name AutoReturnStatus
            int columnReturnStatus = dt.Columns.IndexOf("ReturnStatus");
            // When ReturnStatus is absent, the text is read from AutoReturnStatus1 instead; every
            // later read goes through columnReturnStatus, so either column fills the same
            // property.
            if (columnReturnStatus < 0)
            {
                columnReturnStatus = dt.Columns.IndexOf("AutoReturnStatus1");
            }

            int columnProcessed = dt.Columns.IndexOf("Processed");
            int columnAutoReturnProcessed = dt.Columns.IndexOf("AutoReturnProcessed");
            int columnSync = dt.Columns.IndexOf("Sync");
            int columnAutoReturnStatus = dt.Columns.IndexOf("AutoReturnStatus");
            int columnModified = dt.Columns.IndexOf("Modified");
            int columnCompanyCalendar = dt.Columns.IndexOf("CompanyCalendar");
            int columnHasHigherPrecedence = dt.Columns.IndexOf("HasHigherPrecedence");

            // add new items to the collection
            foreach (DataRow dr in dt.Rows)
            {
                // A new item per row; because values are set through the setters, each returned
                // item has IsPropertyValueChanged true whenever any loaded value differs from its
                // default.
                item = new FutureStatusItem();

                #region From Event specific

                // Every cell below is read only if its column exists and holds a value, so missing
                // or DBNull cells leave the defaults untouched.
                if (columnResourceNameString >= 0 && dr[columnResourceNameString] != null && !(dr[columnResourceNameString] is DBNull))
                {
                    // Split keeps empty entries, so a cell such as "A;;B" yields three names, the
                    // middle one empty after trimming.
                    item.ResourceNameString = Convert.ToString(dr[columnResourceNameString]).Split(';');
                    for (int i = 0; i < item.ResourceNameString.Length; i++)
                    {
                        // Trims in place inside the array that was just assigned; the setter has
                        // already raised the change flag, and no further setter call is needed.
                        item.ResourceNameString[i] = item.ResourceNameString[i].Trim();
                    }
                }

                if (columnContactNameString >= 0 && dr[columnContactNameString] != null && !(dr[columnContactNameString] is DBNull))
                {
                    item.ContactNameString = Convert.ToString(dr[columnContactNameString]).Split(';');
                    for (int i = 0; i < item.ContactNameString.Length; i++)
                    {
                        item.ContactNameString[i] = item.ContactNameString[i].Trim();
                    }
                }

                // Convert.ToInt32 throws if the cell holds text that is not a number, and that
                // aborts the whole Create call.
                if (columnOrganizationSys >= 0 && dr[columnOrganizationSys] != null && !(dr[columnOrganizationSys] is DBNull))
                {
                    item.OrganizationSys = Convert.ToInt32(dr[columnOrganizationSys]);
                }

                if (columnCreatedByUserSys >= 0 && dr[columnCreatedByUserSys] != null && !(dr[columnCreatedByUserSys] is DBNull))
                {
                    item.CreatedByUserSys = Convert.ToInt32(dr[columnCreatedByUserSys]);
                }

                if (columnModifiedByUserSys >= 0 && dr[columnModifiedByUserSys] != null && !(dr[columnModifiedByUserSys] is DBNull))
                {
                    item.ModifiedByUserSys = Convert.ToInt32(dr[columnModifiedByUserSys]);
                }

                if (columnAllDay >= 0 && dr[columnAllDay] != null && !(dr[columnAllDay] is DBNull))
                {
                    item.AllDay = Convert.ToInt32(dr[columnAllDay]);
                }

                if (columnExcludeMe >= 0 && dr[columnExcludeMe] != null && !(dr[columnExcludeMe] is DBNull))
                {
                    item.ExcludeMe = Convert.ToInt32(dr[columnExcludeMe]);
                }

                if (columnAddFutureStatus >= 0 && dr[columnAddFutureStatus] != null && !(dr[columnAddFutureStatus] is DBNull))
                {
                    item.AddFutureStatus = Convert.ToInt32(dr[columnAddFutureStatus]);
                }

                if (columnMeOnly >= 0 && dr[columnMeOnly] != null && !(dr[columnMeOnly] is DBNull))
                {
                    item.MeOnly = Convert.ToInt32(dr[columnMeOnly]);
                }

                // Read before the FutureStatus-specific block below, which relies on
                // item.FutureStatus already being set.
                if (columnFutureStatus >= 0 && dr[columnFutureStatus] != null && !(dr[columnFutureStatus] is DBNull))
                {
                    item.FutureStatus = Convert.ToInt32(dr[columnFutureStatus]);
                }

                if (columnPrivateNote >= 0 && dr[columnPrivateNote] != null && !(dr[columnPrivateNote] is DBNull))
                {
                    item.PrivateNote = Convert.ToInt32(dr[columnPrivateNote]);
                }

                if (columnEmailNote >= 0 && dr[columnEmailNote] != null && !(dr[columnEmailNote] is DBNull))
                {
                    item.EmailNote = Convert.ToInt32(dr[columnEmailNote]);
                }

                if (columnCurrentValue >= 0 && dr[columnCurrentValue] != null && !(dr[columnCurrentValue] is DBNull))
                {
                    item.CurrentValue = Convert.ToInt32(dr[columnCurrentValue]);
                }

                if (columnAutoAccept >= 0 && dr[columnAutoAccept] != null && !(dr[columnAutoAccept] is DBNull))
                {
                    item.AutoAccept = Convert.ToInt32(dr[columnAutoAccept]);
                }

                if (columnEventName >= 0 && dr[columnEventName] != null && !(dr[columnEventName] is DBNull))
                {
                    item.EventName = Convert.ToString(dr[columnEventName]);
                }

                if (columnEventDescription >= 0 && dr[columnEventDescription] != null && !(dr[columnEventDescription] is DBNull))
                {
                    item.EventDescription = Convert.ToString(dr[columnEventDescription]);
                }

                if (columnFutureStatusMessage >= 0 && dr[columnFutureStatusMessage] != null && !(dr[columnFutureStatusMessage] is DBNull))
                {
                    item.FutureStatusMessage = Convert.ToString(dr[columnFutureStatusMessage]);
                }

                if (columnStartDateTime >= 0 && dr[columnStartDateTime] != null && !(dr[columnStartDateTime] is DBNull))
                {
                    item.StartDateTime = Convert.ToDateTime(dr[columnStartDateTime]);
                }

                if (columnEndDateTime >= 0 && dr[columnEndDateTime] != null && !(dr[columnEndDateTime] is DBNull))
                {
                    item.EndDateTime = Convert.ToDateTime(dr[columnEndDateTime]);
                }

                if (columnUserSys >= 0 && dr[columnUserSys] != null && !(dr[columnUserSys] is DBNull))
                {
                    item.UserSys = Convert.ToInt32(dr[columnUserSys]);
                }

                if (columnContactSys >= 0 && dr[columnContactSys] != null && !(dr[columnContactSys] is DBNull))
                {
                    item.ContactSys = Convert.ToInt32(dr[columnContactSys]);
                }

                if (columnFirstName >= 0 && dr[columnFirstName] != null && !(dr[columnFirstName] is DBNull))
                {
                    item.FirstName = Convert.ToString(dr[columnFirstName]);
                }

                if (columnLastName >= 0 && dr[columnLastName] != null && !(dr[columnLastName] is DBNull))
                {
                    item.LastName = Convert.ToString(dr[columnLastName]);
                }

                #endregion

                // Loaded before the derivation block, which only replaces FutureStatusSys when
                // this column is absent altogether.
                if (columnFutureStatusSys >= 0 && dr[columnFutureStatusSys] != null && !(dr[columnFutureStatusSys] is DBNull))
                {
                    item.FutureStatusSys = Convert.ToInt32(dr[columnFutureStatusSys]);
                }

                if (columnStatusSys >= 0 && dr[columnStatusSys] != null && !(dr[columnStatusSys] is DBNull))
                {
                    item.StatusSys = Convert.ToInt32(dr[columnStatusSys]);
                }

                if (columnReturnStatusSys >= 0 && dr[columnReturnStatusSys] != null && !(dr[columnReturnStatusSys] is DBNull))
                {
                    item.ReturnStatusSys = Convert.ToInt32(dr[columnReturnStatusSys]);
                }

                if (columnLocationSys >= 0 && dr[columnLocationSys] != null && !(dr[columnLocationSys] is DBNull))
                {
                    item.LocationSys = Convert.ToInt32(dr[columnLocationSys]);
                }

                if (columnAccountSys >= 0 && dr[columnAccountSys] != null && !(dr[columnAccountSys] is DBNull))
                {
                    item.AccountSys = Convert.ToInt32(dr[columnAccountSys]);
                }

                if (columnEventSys >= 0 && dr[columnEventSys] != null && !(dr[columnEventSys] is DBNull))
                {
                    item.EventSys = Convert.ToInt32(dr[columnEventSys]);
                }

                if (columnStartDate >= 0 && dr[columnStartDate] != null && !(dr[columnStartDate] is DBNull))
                {
                    item.StartDate = Convert.ToDateTime(dr[columnStartDate]);
                }

                if (columnDateUpdated >= 0 && dr[columnDateUpdated] != null && !(dr[columnDateUpdated] is DBNull))
                {
                    item.DateUpdated = Convert.ToDateTime(dr[columnDateUpdated]);
                }

                if (columnDateAdded >= 0 && dr[columnDateAdded] != null && !(dr[columnDateAdded] is DBNull))
                {
                    item.DateAdded = Convert.ToDateTime(dr[columnDateAdded]);
                }

                if (columnDateReturning >= 0 && dr[columnDateReturning] != null && !(dr[columnDateReturning] is DBNull))
                {
                    item.DateReturning = Convert.ToDateTime(dr[columnDateReturning]);
                }

                if (columnComment >= 0 && dr[columnComment] != null && !(dr[columnComment] is DBNull))
                {
                    item.Comment = Convert.ToString(dr[columnComment]);
                }

                if (columnOutlookEntryID >= 0 && dr[columnOutlookEntryID] != null && !(dr[columnOutlookEntryID] is DBNull))
                {
                    item.OutlookEntryID = Convert.ToString(dr[columnOutlookEntryID]);
                }

                if (columnStatus >= 0 && dr[columnStatus] != null && !(dr[columnStatus] is DBNull))
                {
                    // Status must be loaded before the block below, which looks a name up only
                    // when Status is still empty.
                    item.Status = Convert.ToString(dr[columnStatus]);
                }

                if (columnReturnStatus >= 0 && dr[columnReturnStatus] != null && !(dr[columnReturnStatus] is DBNull))
                {
                    item.ReturnStatus = Convert.ToString(dr[columnReturnStatus]);
                }

                if (columnProcessed >= 0 && dr[columnProcessed] != null && !(dr[columnProcessed] is DBNull))
                {
                    // Numeric flags: any nonzero value gives true, for example 2 gives true and 0
                    // gives false.
                    item.Processed = Convert.ToInt32(dr[columnProcessed]) != 0;
                }

                if (columnAutoReturnProcessed >= 0 && dr[columnAutoReturnProcessed] != null && !(dr[columnAutoReturnProcessed] is DBNull))
                {
                    item.AutoReturnProcessed = Convert.ToInt32(dr[columnAutoReturnProcessed]) != 0;
                }

                if (columnSync >= 0 && dr[columnSync] != null && !(dr[columnSync] is DBNull))
                {
                    item.Sync = Convert.ToInt32(dr[columnSync]) != 0;
                }

                // The same AutoReturnStatus cell may also supply ReturnStatusSys further down when
                // the table has no ReturnStatusSys column.
                if (columnAutoReturnStatus >= 0 && dr[columnAutoReturnStatus] != null && !(dr[columnAutoReturnStatus] is DBNull))
                {
                    item.AutoReturnStatus = Convert.ToInt32(dr[columnAutoReturnStatus]) != 0;
                }

                if (columnModified >= 0 && dr[columnModified] != null && !(dr[columnModified] is DBNull))
                {
                    item.Modified = Convert.ToInt32(dr[columnModified]) != 0;
                }

                if (columnCompanyCalendar >= 0 && dr[columnCompanyCalendar] != null && !(dr[columnCompanyCalendar] is DBNull))
                {
                    // An explicit zero is the only way to turn off the default true.
                    item.CompanyCalendar = Convert.ToInt32(dr[columnCompanyCalendar]) != 0;
                }

                if (columnHasHigherPrecedence >= 0 && dr[columnHasHigherPrecedence] != null && !(dr[columnHasHigherPrecedence] is DBNull))
                {
                    // Unlike the other flags, this one and Recurrence go through
                    // AdvConvert.ToBoolean rather than a nonzero test.
                    item.HasHigherPrecedence = AdvConvert.ToBoolean(dr[columnHasHigherPrecedence]);
                }

                // To lower column count, not generate new record schema for Event Future Status,
                // use the ones from Recurrences.
                //
                if (columnRecurrence >= 0 && dr[columnRecurrence] != null && !(dr[columnRecurrence] is DBNull))
                {
                    // GetEventAppointmentDescription adds a schedule line only when this flag is
                    // true.
                    item.Recurrence = AdvConvert.ToBoolean(dr[columnRecurrence]);
                }
                if (columnRecurringTypeSys >= 0 && dr[columnRecurringTypeSys] != null && !(dr[columnRecurringTypeSys] is DBNull))
                {
                    item.RecurringTypeSys = Convert.ToInt32(dr[columnRecurringTypeSys]);
                }
                if (columnDailyFrequencyTypeSys >= 0 && dr[columnDailyFrequencyTypeSys] != null && !(dr[columnDailyFrequencyTypeSys] is DBNull))
                {
                    item.DailyFrequencyTypeSys = Convert.ToInt32(dr[columnDailyFrequencyTypeSys]);
                }
                if (columnDailyOccursEvery >= 0 && dr[columnDailyOccursEvery] != null && !(dr[columnDailyOccursEvery] is DBNull))
                {
                    // DailyOccursEvery is nullable and stays null when the column is missing or
                    // DBNull, which lets GenerateScheduleSummary tell "not given" apart from zero.
                    item.DailyOccursEvery = Convert.ToInt32(dr[columnDailyOccursEvery]);
                }
                if (columnRecursEveryPeriod >= 0 && dr[columnRecursEveryPeriod] != null && !(dr[columnRecursEveryPeriod] is DBNull))
                {
                    item.RecursEveryPeriod = Convert.ToInt32(dr[columnRecursEveryPeriod]);
                }
                if (columnSelectedDayCode >= 0 && dr[columnSelectedDayCode] != null && !(dr[columnSelectedDayCode] is DBNull))
                {
                    item.SelectedDayCode = Convert.ToInt32(dr[columnSelectedDayCode]);
                }
                if (columnMonthlyDay >= 0 && dr[columnMonthlyDay] != null && !(dr[columnMonthlyDay] is DBNull))
                {
                    item.MonthlyDay = Convert.ToInt32(dr[columnMonthlyDay]);
                }
                if (columnMonthlyFrequencyTypeSys >= 0 && dr[columnMonthlyFrequencyTypeSys] != null && !(dr[columnMonthlyFrequencyTypeSys] is DBNull))
                {
                    item.MonthlyFrequencyTypeSys = Convert.ToInt32(dr[columnMonthlyFrequencyTypeSys]);
                }
                if (columnMonthlyWeekOrderSys >= 0 && dr[columnMonthlyWeekOrderSys] != null && !(dr[columnMonthlyWeekOrderSys] is DBNull))
                {
                    item.MonthlyWeekOrderSys = Convert.ToInt32(dr[columnMonthlyWeekOrderSys]);
                }
                if (columnOccurrenceDurationInSeconds >= 0 && dr[columnOccurrenceDurationInSeconds] != null && !(dr[columnOccurrenceDurationInSeconds] is DBNull))
                {
                    item.OccurrenceDurationInSeconds = Convert.ToInt32(dr[columnOccurrenceDurationInSeconds]);
                }
                if (columnScheduleDescription >= 0 && dr[columnScheduleDescription] != null && !(dr[columnScheduleDescription] is DBNull))
                {
                    item.ScheduleDescription = Convert.ToString(dr[columnScheduleDescription]);
                }
                if (columnRunOnceLaunchDateTime >= 0 && dr[columnRunOnceLaunchDateTime] != null && !(dr[columnRunOnceLaunchDateTime] is DBNull))
                {
                    // Nullable as well; it stays null unless the row supplies a value.
                    item.RunOnceLaunchDateTime = Convert.ToDateTime(dr[columnRunOnceLaunchDateTime]);
                }

                if (columnDurationStartDate >= 0 && dr[columnDurationStartDate] != null && !(dr[columnDurationStartDate] is DBNull))
                {
                    item.DurationStartDate = Convert.ToDateTime(dr[columnDurationStartDate]);
                }
                if (columnDurationEndDate >= 0 && dr[columnDurationEndDate] != null && !(dr[columnDurationEndDate] is DBNull))
                {
                    item.DurationEndDate = Convert.ToDateTime(dr[columnDurationEndDate]);
                }
                if (columnDailyStartTime >= 0 && dr[columnDailyStartTime] != null && !(dr[columnDailyStartTime] is DBNull))
                {
                    item.DailyStartTime = Convert.ToDateTime(dr[columnDailyStartTime]);
                }
                if (columnDailyEndTime >= 0 && dr[columnDailyEndTime] != null && !(dr[columnDailyEndTime] is DBNull))
                {
                    item.DailyEndTime = Convert.ToDateTime(dr[columnDailyEndTime]);
                }
                if (columnDailyOccursOnceTime >= 0 && dr[columnDailyOccursOnceTime] != null && !(dr[columnDailyOccursOnceTime] is DBNull))
                {
                    item.DailyOccursOnceTime = Convert.ToDateTime(dr[columnDailyOccursOnceTime]);
                }

                #region FutureStatus specific

                // Event rows carry a FutureStatus key but no FutureStatusSys column. Copying the
                // key gives these items a sort key, and the status name is looked up only when the
                // row gave none.
                if (columnFutureStatus >= 0 && columnFutureStatusSys < 0)
                {
                    item.FutureStatusSys = item.FutureStatus;
                    if (String.IsNullOrEmpty(item.Status))
                    {
                        // A lookup that finds nothing leaves Status empty instead of failing.
                        BDStatus status = DAStatus.CurrentObject.ItemBySys(item.FutureStatus);
                        if (status != null) item.Status = status.Name;
                    }
                }

                // When the table has no ReturnStatusSys column, the integer in AutoReturnStatus is
                // used as the return key. Example: a cell value of 7 makes AutoReturnStatus true
                // above and ReturnStatusSys 7 here.
                if (columnReturnStatusSys < 0 && columnAutoReturnStatus >= 0 && dr[columnAutoReturnStatus] != null && !(dr[columnAutoReturnStatus] is DBNull))
                {
                    item.ReturnStatusSys = Convert.ToInt32(dr[columnAutoReturnStatus]);
                }

                #endregion

                // Runs last, so Comment, LocationSys and AccountSys from the row are already in
                // place when it decides whether to fill the keys.
                item.CheckLocationAndAccount();

                list.Add(item);
            }

            // Items compare through CompareTo by FutureStatusSys, so a sort based on that
            // comparison puts them in ascending key order.
            list.Sort();
            return list;
        }

        #endregion


        /// <summary>
        /// Fills LocationSys and AccountSys from names embedded in Comment, and only when the key
        /// is still unset (&lt;= 0) and the parsed name is non-empty. A name with no matching
        /// record leaves the key unchanged. The setters mean a match also raises
        /// IsPropertyValueChanged.
        /// </summary>
        protected void CheckLocationAndAccount()
        {
            string location;
            string account;
            string receptionistComment;

            // get location
            BDStatus.ParseFormatedComment(Comment, out location, out account, out receptionistComment);

            // get correct location record
            if (LocationSys <= 0 && !string.IsNullOrEmpty(location))
            {
                // Looked up by name, so the result depends on how DALocation matches the parsed
                // text.
                BDLocation newLocation = DALocation.CurrentObject.ItemByName(location);
                if (newLocation != null)
                {
                    LocationSys = newLocation.Sys;
                }
            }

            // get correct customer record
            if (AccountSys <= 0 && !string.IsNullOrEmpty(account))
            {
                // Same name-to-key lookup for the account, also applied only when no account key
                // came from the row.
                BDAccount newAccount = DAAccount.CurrentObject.ItemByName(account);
                if (newAccount != null)
                {
                    AccountSys = newAccount.Sys;
                }
            }
        }

        /// <summary>
        /// Keeps the location, account and receptionist comment already written in Comment, and
        /// replaces only the free text with newComment.
        /// </summary>
        public string GenerateFormatedStatusComment(string newComment)
        {
            string location;
            string account;
            string receptionistComment;

            // get location
            BDStatus.ParseFormatedComment(this.Comment, out location, out account, out receptionistComment);

            // Argument order here is location, free text, account, receptionist comment, which
            // differs from the out-parameter order of ParseFormatedComment; keep the two in step
            // when changing the format.
            return BDStatus.GetFormatedComment(location, newComment, account, receptionistComment);
        }


        /// <summary>
        /// Builds a multi-line description: the status, optionally prefixed with the creator name,
        /// then a "Location:" line and a "Customer:" line when those records resolve to non-empty
        /// names. Example: status "Out" with location "Office" and no account gives "Out", a
        /// newline, and "Location: Office".
        /// </summary>
        public string GetFutureStatusAppointmentDescription(bool isGlobal)
        {
            string locationName = string.Empty;
            string customerName = string.Empty;

            StringBuilder sb = new StringBuilder();

            // A global description adds the creator so that shared calendars show whose status it
            // is, formatted as "CreatorName - Status".
            if (isGlobal)
            {
                sb.Append(string.Format("{0} - {1}", CreatorName, Status));
            }
            else
            {
                sb.Append(Status);
            }

            // Reads the private fields, which hold the same values as LocationSys and AccountSys;
            // a key that matches no record adds no line.
            BDLocation location = DALocation.CurrentObject.ItemBySys(this.locationSys);
            if (location != null) { locationName = location.LocationName; }

            if (!String.IsNullOrEmpty(locationName))
            {
                // Environment.NewLine comes before each extra line, so the result has no trailing
                // line break.
                sb.Append(string.Format("{0}Location: {1}", Environment.NewLine, locationName));
            }

            BDAccount account = DAAccount.CurrentObject.ItemBySys(this.accountSys);
            if (account != null) { customerName = account.AccountName; }

            if (!String.IsNullOrEmpty(customerName))
            {
                sb.Append(string.Format("{0}Customer: {1}", Environment.NewLine, customerName));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Builds the event body as one line each for description, resources, contacts and
        /// schedule, skipping any that are empty, and returns the result without surrounding
        /// whitespace.
        /// </summary>
        public string GetEventAppointmentDescription()
        {
            StringBuilder description = new StringBuilder();

            if (!string.IsNullOrEmpty (this.EventDescription))
                description.AppendLine(this.EventDescription);

            // The length check avoids calling List2String on a null or empty array, and the result
            // is still tested because it may come back empty.
            if (this.ResourceNameString != null && this.ResourceNameString.Length > 0)
            {
                String names = this.ResourceNameStringEx;
                if (!string.IsNullOrEmpty(names))
                    description.AppendLine("Resources: " + names);
            }

            if (this.ContactNameString != null && this.ContactNameString.Length > 0)
            {
                String names = this.ContactNameStringEx;
                if (!string.IsNullOrEmpty(names))
                    description.AppendLine("Contacts: " + names);
            }

            // A stored ScheduleDescription takes priority; the summary is generated from the
            // recurrence fields only when no description was loaded.
            if (this.Recurrence)
            {
                description.AppendLine(string.IsNullOrEmpty(this.ScheduleDescription) ? this.GenerateScheduleSummary() : this.ScheduleDescription);
            }

            // AppendLine leaves a trailing newline after the last line, and Trim removes it
            // together with any leading or trailing spaces in the text.
            return description.ToString().Trim();
        }

        #region IRecurringItem Members

        /// <summary>
        /// IRecurringItem members are auto-properties or wrap one; changing them does not raise
        /// IsPropertyValueChanged.
        /// </summary>
        public bool Recurrence { get; set; }

        public string ScheduleDescription { get; set; }

        public int RecurringTypeSys { get; set; }

        public ScheduleRecurrentType RecurringType
        {
            get
            {
                // Each typed property maps its stored integer onto an enum and substitutes a fixed
                // default when the integer is not a defined member. Here an unknown code becomes
                // Unknown.
                if (Enum.IsDefined(typeof(ScheduleRecurrentType), RecurringTypeSys))
                {
                    return (ScheduleRecurrentType)this.RecurringTypeSys;
                }
                else
                {
                    return ScheduleRecurrentType.Unknown;
                }
            }
            set
            {
                // The setter stores the raw integer, so reading back gives the same member for any
                // defined value.
                this.RecurringTypeSys = (int)value;
            }
        }

        public int DailyFrequencyTypeSys { get; set; }

        public ScheduleDailyFrequencyType DailyFrequencyType
        {
            get
            {
                if (Enum.IsDefined(typeof(ScheduleDailyFrequencyType), DailyFrequencyTypeSys))
                {
                    return (ScheduleDailyFrequencyType)this.DailyFrequencyTypeSys;
                }
                else
                {
                    // An undefined daily frequency code is read as EveryDay.
                    return ScheduleDailyFrequencyType.EveryDay;
                }
            }
            set
            {
                this.DailyFrequencyTypeSys = (int)value;
            }
        }

        /// <summary>
        /// Null means no interval was given; Create sets it only from a non-null cell.
        /// </summary>
        public int? DailyOccursEvery { get; set; }

        public int RecursEveryPeriod { get; set; }

        public int SelectedDayCode { get; set; }

        public ScheduleDayOfWeekEx SelectedDay
        {
            get
            {
                if (Enum.IsDefined(typeof(ScheduleDayOfWeekEx), this.SelectedDayCode))
                {
                    return (ScheduleDayOfWeekEx)this.SelectedDayCode;
                }
                else
                {
                    // An undefined day code is read as Sunday. GenerateScheduleSummary, however,
                    // passes the raw SelectedDayCode, not this mapped value.
                    return ScheduleDayOfWeekEx.Sunday;
                }
            }
            set
            {
                this.SelectedDayCode = (int)value;
            }
        }

        /// <summary>
        /// Nullable, like DailyOccursEvery; null passes through to the summary as "not given".
        /// </summary>
        public int? MonthlyDay { get; set; }

        public int MonthlyFrequencyTypeSys { get; set; }

        public ScheduleMonthlyFrequencyType MonthlyFrequencyType
        {
            get
            {
                if (Enum.IsDefined(typeof(ScheduleMonthlyFrequencyType), this.MonthlyFrequencyTypeSys))
                {
                    return (ScheduleMonthlyFrequencyType)this.MonthlyFrequencyTypeSys;
                }
                else
                {
                    // An undefined monthly frequency code is read as OnMonthDayNumber.
                    return ScheduleMonthlyFrequencyType.OnMonthDayNumber;
                }
            }
            set
            {
                this.MonthlyFrequencyTypeSys = (int)value;
            }
        }

        public int MonthlyWeekOrderSys { get; set; }

        public ScheduleWeekOrder MonthlyWeekOrder
        {
            get
            {
                if (Enum.IsDefined(typeof(ScheduleWeekOrder), this.MonthlyWeekOrderSys))
                {
                    return (ScheduleWeekOrder)this.MonthlyWeekOrderSys;
                }
                else
                {
                    // An undefined week-order code is read as First.
                    return ScheduleWeekOrder.First;
                }
            }
            set
            {
                this.MonthlyWeekOrderSys = (int)value;
            }
        }

        public int OccurrenceDurationInSeconds { get; set; }

        public DateTime? RunOnceLaunchDateTime { get; set; }

        /// <summary>
        /// Not nullable, so it is DateTime.MinValue when Create found no value.
        /// </summary>
        public DateTime DurationStartDate { get; set; }

        public DateTime? DurationEndDate { get; set; }

        /// <summary>
        /// Only the time of day is used from these values; GenerateScheduleSummary drops their date
        /// part.
        /// </summary>
        public DateTime? DailyStartTime { get; set; }

        public DateTime? DailyEndTime { get; set; }

        public DateTime? DailyOccursOnceTime { get; set; }

        /// <summary>
        /// Produces the schedule text for the event description by passing the recurrence fields,
        /// their enum-mapped forms and the word "event" to ScheduleBase.GenerateSummary.
        /// </summary>
        public string GenerateScheduleSummary()
        {
            // Each nullable time is reduced to a TimeSpan of hours, minutes and seconds, or null.
            // Example: 1900-01-01 08:30:15.500 becomes 08:30:15, dropping the date and the
            // milliseconds.
            return
              ScheduleBase.GenerateSummary(
                  ScheduleType.Appointment,
                  DateTime.MinValue,
                  this.RecurringType,
                  this.DurationStartDate,
                  this.DurationEndDate,
                  this.DailyOccursEvery,
                  this.DailyFrequencyType,
                  this.DailyOccursOnceTime.HasValue ? new TimeSpan(this.DailyOccursOnceTime.Value.Hour, this.DailyOccursOnceTime.Value.Minute, this.DailyOccursOnceTime.Value.Second) : (TimeSpan?)null,
                  this.DailyStartTime.HasValue ? new TimeSpan(this.DailyStartTime.Value.Hour, this.DailyStartTime.Value.Minute, this.DailyStartTime.Value.Second) : (TimeSpan?)null,
                  this.DailyEndTime.HasValue ? new TimeSpan(this.DailyEndTime.Value.Hour, this.DailyEndTime.Value.Minute, this.DailyEndTime.Value.Second) : (TimeSpan?)null,
                  this.RecursEveryPeriod,
                  this.SelectedDayCode,
                  this.MonthlyFrequencyType,
                  this.MonthlyWeekOrder,
                  this.MonthlyDay,
                  "event",
                  this.OccurrenceDurationInSeconds);
        }

        #endregion

        #endregion
        #region IComparer Members

        /// <summary>
        /// Compares this item against obj through the same rule as Compare, so a null or DBNull
        /// argument makes this item sort after it (returns 1).
        /// </summary>
        public int CompareTo(object obj)
        {
            return Compare(this, obj);
        }

        /// <summary>
        /// Typed overload; it defers to the object version so that both follow one ordering rule.
        /// </summary>
        public int Compare(FutureStatusItem x, FutureStatusItem y)
        {
            return Compare((object)x, (object)y);
        }

        public int Compare(object x, object y)
        {
            // Null and DBNull come before any item, and two such values compare as equal.
            if (x == null || x is DBNull)
            {
                if (y == null || y is DBNull) return 0;
                return -1;
            }
            if (y == null || y is DBNull) return 1;
            // Orders by FutureStatusSys alone. Example: keys 3 and 5 give a negative result, so
            // key 3 comes first. Both arguments must be FutureStatusItem instances for the cast to
            // succeed.
            return ((FutureStatusItem)x).FutureStatusSys.CompareTo(((FutureStatusItem)y).FutureStatusSys);
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases only string and array references by writing the fields directly, so
        /// IsPropertyValueChanged is left as it was. Keys, dates, flags, recurrence settings and
        /// Tag keep their values, and the object stays usable, with cleared text reading as null.
        /// </summary>
        public void Dispose()
        {
            this.comment = null;
            this.outlookEntryID = null;
            this.status = null;
            this.returnStatus = null;

            this.firstName = null;
            this.lastName = null;
            this.eventName = null;
            this.eventDescription = null;
            this.futureStatusMessage = null;
            this.resourceNameString = null;
            this.contactNameString = null;
        }

        #endregion
    }
}
