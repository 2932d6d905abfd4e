/*
 * Holds one person's contact, presence and status-board data as a UserInfo object and turns it
 * into display text. The DataTable factory maps columns by name onto new instances, skipping any
 * absent or null column. Several setters record the previous value when the value changes, and the
 * date and time getters render these values through shared format rules and the current board and
 * company settings. Image is a cached, disposable resource tied to ContactPictureLocation.
 * Ordering uses the display string through IComparer and IComparable.
 */
namespace JalvoBex {
  using System;
  using System.Collections;
  using System.Data;
  using System.Text;
  using System.Web.Services;
  using System.Xml.Serialization;
  using System.Drawing;
  using JalvoBex.BasicData;
  using JalvoBex.DataAccess;
  using JalvoBex.Items;

  using HelperLibrary;
  using GlobalLibrary;

  /// <summary>
  /// Implements IComparer and IComparable by comparing display strings, IBasicData through Sys,
  /// Name and CurrentValue, and IDisposable to release the cached image.
  /// </summary>
  public class UserInfo : IComparer, IComparable, IBasicData, IDisposable {
    #region Class Members
    /// <summary>
    /// Appended by GetDisplayName to the name of a user whose ChatOnline flag is set.
    /// </summary>
    protected static string ChatOnlineFlag = "*";
    protected static string Today = "Today";
    protected static string Tomorrow = "Tomorrow";
    protected static string Yesterday = "Yesterday";
    /// <summary>
    /// Returned by GetDate when a date is null or DateTime.MinValue; the three fields above are
    /// returned for the adjacent and current days.
    /// </summary>
    public static string Unspecified = "Unspecified";

    /// <summary>
    /// Backing field for UserNameSys; while it is null the getter builds a value from UserName and
    /// UserSys.
    /// </summary>
    protected string userNameSys = null;
    protected string status = null;
    private string medicalRecordNumber = null;
    /// <summary>
    /// Lock object for the Image setter, so that disposing the old bitmap and storing the new one
    /// happen as one step.
    /// </summary>
    private object imageLck = new object();
    private string contactPictureLocation = null;
    private bool isBestMatch = false;
    private DateTime? dateReturning = null;
    private bool counter = false;
    private Image image = null;

    /// <summary>
    /// Optional per-user formats for the returning and last-updated texts; when null, or when their
    /// split into parts fails, the shared default formats apply.
    /// </summary>
    public BDDataTypeFormats dtfReturningDateTime = null;
    public BDDataTypeFormats dtfLastUpdated = null;

    /// <summary>
    /// Set only by the StatusSys setter, and only when the value being replaced was above zero, so
    /// a first assignment leaves it null.
    /// </summary>
    [XmlIgnore]
    public int? PrevStatusSys = null;

    /// <summary>
    /// Raw roll-call value read from the row; PresentStatusType maps it onto the
    /// RollCallStatusTypes enum.
    /// </summary>
    [XmlIgnore]
    public int? PresentStatus = null;

    [XmlIgnore]
    public int MobileCarrierSys = 0;

    [XmlIgnore]
    public int TagSys = 0;

    [XmlIgnore]
    public int ContactTagHistorySys = 0;

    [XmlIgnore]
    public int PreviousContactTagHistorySys = 0;

    [XmlIgnore]
    public int StatusTypeSys = 0;

    [XmlIgnore]
    public int LocationSys = 0;

    [XmlIgnore]
    public int OrganizationLocationSys = 0;

    [XmlIgnore]
    public int CustomerSys = 0;

    [XmlIgnore]
    public int AccountRepresentativeTypeSys = 0;

    [XmlIgnore]
    public int OrganizationSys = 0;

    [XmlIgnore]
    public int SignatureSys = 0;

    [XmlIgnore]
    public DateTime? SignInTime = null;

    private int statusSys = 0;
    public int UserSys = 0;
    public int ContactSys = 0;
    public string UserName = null;
    private string ext = string.Empty;
    private string firstName = null;
    private string lastName = null;
    private HelperLibrary.ArrayList<int> groupSysList = new HelperLibrary.ArrayList<int>();
    #endregion

    #region Public Members
    [XmlIgnore]
    public string MedicalRecordNumber {
      get {
        return medicalRecordNumber;
      }
      set {
        medicalRecordNumber = value;
      }
    }

    [XmlIgnore]
    public bool IsBestMatch {
      get {
        return isBestMatch;
      }
      set {
        isBestMatch = value;
      }
    }

    /// <summary>
    /// Group caption text that depends only on IsBestMatch.
    /// </summary>
    [XmlIgnore]
    public string BestMatchStr {
      get {
        if (!IsBestMatch) {
          return "Other Possible Matches";
        }
        return "Best Match";
      }
    }

    /// <summary>
    /// A stored value counts only when it is above zero; the field starts at -1, so until one is
    /// set the type is derived from Guest, giving Employee when Guest is false.
    /// </summary>
    [XmlIgnore]
    public int UserTypeSys {
      get {
        if (userTypeSys > 0) {
          return userTypeSys;
        }
        if (!Guest) {
          return (int)UserTypes.Employee;
        }
        return (int)UserTypes.Guest;
      }
      set {
        userTypeSys = value;
      }
    }

    [XmlIgnore]
    public UserTypes UserType {
      get {
        return (UserTypes)UserTypeSys;
      }
      set {
        UserTypeSys = (int)value;
      }
    }
    
    /// <summary>
    /// Changing the location clears the cached Image through its setter, which disposes the old
    /// bitmap, so a picture from the old location is not kept; assigning the same location keeps
    /// the cache.
    /// </summary>
    [XmlIgnore]
    public string ContactPictureLocation {
      get {
        return contactPictureLocation;
      }
      set {
        if (contactPictureLocation != value) {
          Image = null;
        }
        contactPictureLocation = value;
      }
    }

    [XmlIgnore]
    public Image Image {
      get {
        return image;
      }
      // Disposes any current image before storing the new one, so this object owns whatever is
      // assigned here.
      set {
        lock (imageLck) {
          if (image != null) {
            image.Dispose();
            image = null;
          }
          image = value;
        }
      }
    }

    /// <summary>
    /// One 16x16 bitmap shared by every instance, returned by ImageSafe when no image is cached so
    /// callers always receive a non-null Image.
    /// </summary>
    public static Bitmap EmptyImage16 = new Bitmap(16, 16);

    [XmlIgnore]
    public Image ImageSafe {
      get {
        return Image ?? EmptyImage16;
      }
    }

    /// <summary>
    /// Like DateReturning and Status below, the setter copies the old value into its Prev field
    /// only when the value actually changes; assigning an equal value leaves the Prev field
    /// untouched.
    /// </summary>
    [XmlIgnore]
    public bool Counter {
      get {
        return counter;
      }
      set {
        if (Counter != value) {
          PrevCounter = Counter;
          counter = value;
        }
      }
    }

    [XmlIgnore]
    public DateTime? DateReturning {
      get {
        return dateReturning;
      }
      set {
        if (DateReturning != value) {
          PrevDateReturning = DateReturning;
          dateReturning = value;
        }
      }
    }

    [XmlIgnore]
    public string Status {
      get {
        return status;
      }
      set {
        if (Status != value) {
          PrevStatus = Status;
          status = value;
        }
      }
    }
    
    /// <summary>
    /// A change away from zero is not recorded, because statusSys starts at 0 and only positive
    /// previous values are copied into PrevStatusSys.
    /// </summary>
    [XmlIgnore]
    public int StatusSys {
      get {
        return statusSys;
      }
      set {
        if (StatusSys != value) {
          if (statusSys > 0) {
            PrevStatusSys = StatusSys;            
          }
          statusSys = value;
        }
      }
    }

    [XmlIgnore]
    public string Ext {
      get {
        return ext;
      }
      set {
        ext = value;
      }
    }

    public string FirstName {
      get {
        return firstName;
      }
      set {
        firstName = value;
      }
    }

    public string LastName {
      get {
        return lastName;
      }
      set {
        lastName = value;
      }
    }

    /// <summary>
    /// Null when PresentStatus is null. A value the enum defines is cast directly; an undefined
    /// value maps to Present when it is 0 and to Absent otherwise, so for example 99 reads as
    /// Absent if the enum has no 99.
    /// </summary>
    [XmlIgnore]
    public RollCallStatusTypes? PresentStatusType {
      get {
        if (!PresentStatus.HasValue) {
          return null;
        }
        if (Enum.IsDefined(typeof(RollCallStatusTypes), PresentStatus.Value)) {
          return (RollCallStatusTypes)PresentStatus.Value;
        }
        // Reached only for values the enum does not define.
        return PresentStatus == 0 ? RollCallStatusTypes.Present : RollCallStatusTypes.Absent;
      }
      set {
        if (!value.HasValue) {
          PresentStatus = null;   
        } else {
          PresentStatus = (int)value.Value;
        }
      }
    }

    /// <summary>
    /// Colour and name both come from Global for the same PresentStatusType, so both follow the
    /// mapping above.
    /// </summary>
    [XmlIgnore]
    public Color RollCallStatusColor {
      get {
        return Global.GetRollCallStatusColor(PresentStatusType);
      }
    }

    private DateTime? dob = null;
    [XmlIgnore]
    public DateTime? DOB {
      get {
        return dob;
      }
      set {
        dob = value;
      }
    }

    /// <summary>
    /// Filled from the WorkingTimeStart and WorkingTimeEnd columns without the year-1901 check used
    /// for other dates.
    /// </summary>
    [XmlIgnore]
    public DateTime? WorkingTimeStart { get; set; } = null;

    [XmlIgnore]
    public DateTime? WorkingTimeEnd { get; set; } = null;

    private DateTime? waitTimeStartDate = null;
    [XmlIgnore]
    public DateTime? WaitTimeStartDate {
      get {
        return waitTimeStartDate;
      }
      set {
        waitTimeStartDate = value;
      }
    }

    private DateTime? waitTimeEndDate = null;
    [XmlIgnore]
    public DateTime? WaitTimeEndDate {
      get {
        return waitTimeEndDate;
      }
      set {
        waitTimeEndDate = value;
      }
    }

    private string age = null;
    [XmlIgnore]
    public string Age {
      get {
        return age;
      }
      set {
        age = value;
      }
    }

    [XmlIgnore]
    public string HomeAddress = null;
    
    [XmlIgnore]
    public string Password = null;

    [XmlIgnore]
    public string AIMAccountName = null;

    [XmlIgnore]
    public string MSNAccountName = null;

    [XmlIgnore]
    public string UserID = null;

    [XmlIgnore]
    public string UserPIN = null;

    [XmlIgnore]
    public string Cell = null;

    /// <summary>
    /// Written by the Status setter with the value it replaces.
    /// </summary>
    [XmlIgnore]
    public string PrevStatus = null;

    [XmlIgnore]
    public string UpdatedByName = null;

    [XmlIgnore]
    public string OriginalComment = null;

    [XmlIgnore]
    public string StaticComment = null;

    [XmlIgnore]
    public string EmailAddress = null;

    [XmlIgnore]
    public string Fax = null;

    [XmlIgnore]
    public string Pager = null;

    [XmlIgnore]
    public string Phone = null;

    [XmlIgnore]
    public string Position = null;

    [XmlIgnore]
    public string HomeCity = null;

    [XmlIgnore]
    public string HomeState = null;

    [XmlIgnore]
    public string HomeZip = null;

    [XmlIgnore]
    public string HomePhone = null;

    [XmlIgnore]
    public string HomeFax = null;

    [XmlIgnore]
    public string HomeEMail = null;

    [XmlIgnore]
    public string CustomerAccountName = null;

    [XmlIgnore]
    public string AccountRepresentativeDescription = null;

    [XmlIgnore]
    public string OrganizationName = null;

    [XmlIgnore]
    public string LocationName = null;

    [XmlIgnore]
    public string OrganizationLocationName = null;

    [XmlIgnore]
    public string TagName = null;
    
    [XmlIgnore]
    public string TagID = null;

    [XmlIgnore]
    public string AutoLocationName = null;

    [XmlIgnore]
    public string PreviousAutoLocationName = null;

    [XmlIgnore]
    public string RollCallDetailSys = null;

    [XmlIgnore]
    public string GroupList = null;

    [XmlIgnore]
    public string IMEI = null;

    [XmlIgnore]
    public string GovernmentID = null;

    [XmlIgnore]
    public string WatchlistComment = null;

    string _SkypeUserName = null;
    
    public string SkypeUserName {
      get {
        return _SkypeUserName;
      }
      set {
        _SkypeUserName = value;
      }
    }

    [XmlIgnore]
    public bool MyFriend = false;

    [XmlIgnore]
    public bool ChatOnline = false;

    [XmlIgnore]
    public bool MotionDetected = false;

    [XmlIgnore]
    public bool PanicDetected = false;

    [XmlIgnore]
    public bool Invisible = false;

    [XmlIgnore]
    public bool ShowHomeInfo = false;

    /// <summary>
    /// Written by the Counter setter with the value it replaces.
    /// </summary>
    [XmlIgnore]
    public bool PrevCounter = false;

    [XmlIgnore]
    public bool CurrentValue = true;

    [XmlIgnore]
    public bool ActiveVisit = true;

    [XmlIgnore]
    public bool Guest = false;

    [XmlIgnore]
    public bool IsPreRegistration = false;

    public bool? PhoneStatus = null;

    /// <summary>
    /// Backing fields for IsWriting and ChatWritingStamp; the stamp is set only when writing turns
    /// on.
    /// </summary>
    bool isWriting = false;

    DateTime chatWritingStamp;

    [XmlIgnore]
    public DateTime? PrevDateReturning = null;

    [XmlIgnore]
    public DateTime? DateUpdated = null;

    [XmlIgnore]
    public DateTime? AutoLocationUpdated = null;

    [XmlIgnore]
    public DateTime? LastMotionDetected = null;

    [XmlIgnore]
    public DateTime? LastPanicDetected = null;

    [XmlIgnore]
    public DateTime? RollCallTimestamp = null;

    /// <summary>
    /// Stored colour returned by ColorCode whenever the counter override there does not apply.
    /// </summary>
    private Color? colorCode = null;
    [XmlIgnore]
    public object Tag;

    [XmlIgnore]
    public Guid WindowIDTag;
    #endregion
        
    #region Constructors
    public UserInfo() {
    }

    public UserInfo(string firstName, string lastName) {
      FirstName = firstName;
      LastName = lastName;
    }
    #endregion

    #region Public methods and properties

    #region Factory
    /// <summary>
    /// Puts the whole chat name into FirstName and leaves LastName null, so GetChatName and
    /// GetDisplayName return that name alone.
    /// </summary>
    public static UserInfo Create(string userNameSys, string chatName, int contactSys) {
      return new UserInfo() { ContactSys = contactSys, FirstName = chatName, UserNameSys = userNameSys };
    }

    /// <summary>
    /// Copies the identity, name, extension and organization fields from a login check result; all
    /// other fields keep their defaults.
    /// </summary>
    public static UserInfo Create(LoginCheckItem itm) {
      return new UserInfo() { UserSys = itm.UserSys, ContactSys = itm.ContactSys, FirstName = itm.FirstName, LastName = itm.LastName, Ext = itm.Ext, OrganizationSys = itm.OrganizationSys };
    }
    #endregion

    #region Group Handling    
    [XmlIgnore]
    public HelperLibrary.ArrayList<int> GroupSysList {
      get {
        return groupSysList;
      }
      set {
        groupSysList = value;
      }
    }

    /// <summary>
    /// Treats the first list entry as the single group; a null or empty list gives 0.
    /// </summary>
    [XmlIgnore]
    public int GroupSys {
      get {
        if (GroupSysList == null || GroupSysList.Count == 0) {
          return 0;
        }
        return GroupSysList[0];
      }
      // Replaces the whole list: a positive value leaves exactly that one entry, and zero or a
      // negative value leaves the list empty. A null list is created first.
      set {
        if (groupSysList == null) {
          groupSysList = new ArrayList<int>();
        }
        groupSysList.Clear();
        if (value > 0) {
          groupSysList.Add(value);          
        }        
      }
    }
    #endregion

    #region chatStatusHandling
    [XmlIgnore]
    public DateTime ChatWritingStamp {
      get {
        return chatWritingStamp;
      }
      protected set {
        chatWritingStamp = value;
      }
    }

    /// <summary>
    /// Each change from false to true restamps ChatWritingStamp with the local time; turning
    /// writing off keeps the last stamp.
    /// </summary>
    [XmlIgnore]
    public bool IsWriting {
      get {
        return isWriting;
      }
      set {
        if (isWriting != value) {
          isWriting = value;
          if (isWriting) {
            ChatWritingStamp = DateTime.Now;
          }
        }
      }
    }

    #endregion
    
    #region Data Handling


    /// <summary>
    /// Reads only the first table. Returns null, not an empty array, when the DataSet is null or
    /// has no tables.
    /// </summary>
    public static UserInfo[] UserInfoFactory(DataSet ds) {
      if (ds == null) {
        return null;
      }
      if (ds.Tables.Count == 0) {
        return null;
      }
      return UserInfoFactory(ds.Tables[0]);
    }

    /// <summary>
    /// Returns null for a null table or a table with no rows, so callers must check for null rather
    /// than for an empty array.
    /// </summary>
    public static UserInfo[] UserInfoFactory(DataTable dt) {
      if (dt == null) {
        return null;
      }
      if (dt.Rows.Count == 0) {
        return null;
      }
      // One fresh instance per row, created before filling, so the protected overload can index ui
      // by row position.
      UserInfo[] ui = new UserInfo[dt.Rows.Count];
      for (int i = 0; i < dt.Rows.Count; i++) {
        ui[i] = new UserInfo();
      }
      UserInfoFactory(ref ui, dt);
      return ui;
    }
    
    #region UserInfoFactory

    /// <summary>
    /// Finds each column index once by name before the row loop. A column that is missing gets
    /// index -1, and a DBNull cell is skipped the same way, so the matching field keeps the default
    /// value it already had.
    /// </summary>
    protected static void UserInfoFactory(ref UserInfo[] ui, DataTable dt) {
      int nGuest = dt.Columns.IndexOf("Guest");
      int nSignatureSys = dt.Columns.IndexOf("SignatureSys");

      int nUserTypeSys = dt.Columns.IndexOf("UserTypeSys");

      int ixStatusSys = dt.Columns.IndexOf("StatusSys");
      int ixUserSys = dt.Columns.IndexOf("UserSys");
      int ixContactSys = dt.Columns.IndexOf("ContactSys");
      int ixMobileCarrierSys = dt.Columns.IndexOf("MobileCarrierSys");
      int ixTagSys = dt.Columns.IndexOf("TagSys");
      int ixTagName = dt.Columns.IndexOf("TagName");
      int ixContactTagHistorySys = dt.Columns.IndexOf("ContactTagHistorySys");
      int ixAutoLocationName = dt.Columns.IndexOf("AutoLocationName");
      int ixMotionDetected = dt.Columns.IndexOf("MotionDetected");
      int ixPanicDetected = dt.Columns.IndexOf("PanicDetected");
      int ixAutoLocationUpdated = dt.Columns.IndexOf("AutoLocationUpdated");
      int ixLastMotionDetected = dt.Columns.IndexOf("LastMotionDetectedDateTime");
      int ixLastPanicDetected = dt.Columns.IndexOf("LastPanicDetectedDateTime");
      int nPreviousContactTagHistorySys = dt.Columns.IndexOf("PreviousContactTagHistorySys");
      int nPreviousAutoLocationName = dt.Columns.IndexOf("PreviousAutoLocationName");
      int ixStatusTypeSys = dt.Columns.IndexOf("StatusTypeSys");
      int ixUserName = dt.Columns.IndexOf("UserName");
      int ixFirstName = dt.Columns.IndexOf("FirstName");
      int ixLastName = dt.Columns.IndexOf("LastName");
      int ixCell = dt.Columns.IndexOf("Cell");
      int ixExt = dt.Columns.IndexOf("Ext");
      int ixStatus = dt.Columns.IndexOf("Status");
      int ixMyFriend = dt.Columns.IndexOf("MyFriend");
      int ixChatStatus = dt.Columns.IndexOf("ChatStatus");
      int ixDateReturning = dt.Columns.IndexOf("DateReturning");
      int ixDateUpdated = dt.Columns.IndexOf("DateUpdated");
      int ixOriginalComment = dt.Columns.IndexOf("OriginalComment");
      int ixStaticComment = dt.Columns.IndexOf("StaticComment");
      int ixUpdatedByName = dt.Columns.IndexOf("UpdatedByName");
      int ixColorCode = dt.Columns.IndexOf("ColorCode");
      int ixGroupSysList = dt.Columns.IndexOf("GroupSysList");
      int ixGroupSys = dt.Columns.IndexOf("GroupSys");
      int ixEmailAddress = dt.Columns.IndexOf("EmailAddress");
      int ixPhone = dt.Columns.IndexOf("Phone");
      int ixFax = dt.Columns.IndexOf("Fax");
      int ixPager = dt.Columns.IndexOf("Pager");
      int ixPosition = dt.Columns.IndexOf("Position");
      int ixLocationSys = dt.Columns.IndexOf("LocationSys");
      int ixOrganizationLocationSys = dt.Columns.IndexOf("OrganizationLocationSys");
      int ixOrganizationSys = dt.Columns.IndexOf("OrganizationSys");
      int ixCustomerSys = dt.Columns.IndexOf("AccountSys");
      int ixAccountRepresentativeTypeSys = dt.Columns.IndexOf("AccountRepresentativeTypeSys");
      int ixUserID = dt.Columns.IndexOf("UserID");
      int ixUserPIN = dt.Columns.IndexOf("UserPIN");
      int ixMSNAccountName = dt.Columns.IndexOf("MSNAccountName");
      int ixAIMAccountName = dt.Columns.IndexOf("AIMAccountName");
      int ixDOB = dt.Columns.IndexOf("DOB");
      int ixWorkingTimeStart = dt.Columns.IndexOf("WorkingTimeStart");
      int ixWorkingTimeEnd = dt.Columns.IndexOf("WorkingTimeEnd");
      int ixAge = dt.Columns.IndexOf("Age");
      int ixHomeCity = dt.Columns.IndexOf("HomeCity");
      int ixHomeState = dt.Columns.IndexOf("HomeState");
      int ixHomeZip = dt.Columns.IndexOf("HomeZip");
      int ixHomePhone = dt.Columns.IndexOf("HomePhone");
      int ixHomeFax = dt.Columns.IndexOf("HomeFax");
      int ixHomeEMail = dt.Columns.IndexOf("HomeEMail");
      int ixCurrentValue = dt.Columns.IndexOf("CurrentValue");
      int ixPassword = dt.Columns.IndexOf("Password");
      int ixShowHomeInfo = dt.Columns.IndexOf("ShowHomeInfo");
      int ixHomeAddress = dt.Columns.IndexOf("HomeAddress");
      int ixContactPictureLocation = dt.Columns.IndexOf("ContactPictureLocation");
      int ixCounter = dt.Columns.IndexOf("Counter");
      int ixCustomerAccountName = dt.Columns.IndexOf("CustomerAccountName");
      int ixAccountRepresentativeDescription = dt.Columns.IndexOf("AccountRepresentativeDescription");
      int ixOrganizationName = dt.Columns.IndexOf("OrganizationName");
      // Prefers StatusLocationName and uses LocationName only when the table has no
      // StatusLocationName column.
      int nLocationName = dt.Columns.IndexOf("StatusLocationName");
      if (nLocationName < 0) {
        nLocationName = dt.Columns.IndexOf("LocationName");
      }
      int ixSignInTime = dt.Columns.IndexOf("SignInTime");
      int ixSkypeUserName = dt.Columns.IndexOf("SkypeUserName");
      int ixSkypeStatus = dt.Columns.IndexOf("SkypeStatus");
      int ixPhoneStatus = dt.Columns.IndexOf("PhoneStatus");
      int ixMedicalRecordNumber = dt.Columns.IndexOf("MedicalRecordNumber");
      int nActiveVisit = dt.Columns.IndexOf("ActiveVisit");
      int ixInvisible = dt.Columns.IndexOf("Invisible");
      int ixWaitTimeStartDate = dt.Columns.IndexOf("WaitTimeStartDate");
      int ixWaitTimeEndDate = dt.Columns.IndexOf("WaitTimeEndDate");
      int ixPresentStatus = dt.Columns.IndexOf("PresentStatus");
      int ixRollCallDetailSys = dt.Columns.IndexOf("RollCallDetailSys");
      int ixRollCallTimestamp = dt.Columns.IndexOf("RollCallTimestamp");
      int ixGroupList = dt.Columns.IndexOf("GroupList");
      int ixIMEI = dt.Columns.IndexOf("IMEI");
      int ixTagID = dt.Columns.IndexOf("TagID");
      int nPreRegistration = dt.Columns.IndexOf("IsPreRegistration");
      int ixGovernmentID = dt.Columns.IndexOf("GovernmentID");
      int ixWatchlistComment = dt.Columns.IndexOf("WatchlistComment");
      // Row counter that pairs each DataRow with ui[i]; it advances only after a row fills without
      // an exception.
      int i = 0;
      foreach (DataRow row in dt.Rows) {
        try {
          if (ixTagID >= 0 && row[ixTagID] != null && row[ixTagID] != DBNull.Value) {
            ui[i].TagID = Convert.ToString(row[ixTagID]);
          }

          if (ixContactPictureLocation >= 0 && row[ixContactPictureLocation] != null && row[ixContactPictureLocation] != DBNull.Value) {
            ui[i].ContactPictureLocation = Convert.ToString(row[ixContactPictureLocation]);
          }

          if (ixPresentStatus >= 0 && row[ixPresentStatus] != null && row[ixPresentStatus] != DBNull.Value) {
            ui[i].PresentStatus = Convert.ToInt32(row[ixPresentStatus]);
          }

          if (ixRollCallDetailSys >= 0 && row[ixRollCallDetailSys] != null && row[ixRollCallDetailSys] != DBNull.Value) {
            ui[i].RollCallDetailSys = Convert.ToString(row[ixRollCallDetailSys]);            
          }

          // A timestamp whose year is 1901 or earlier is treated as no value and stored as null;
          // DOB, the detection times and the wait times below follow the same rule.
          if (ixRollCallTimestamp >= 0 && row[ixRollCallTimestamp] != null && row[ixRollCallTimestamp] != DBNull.Value) {
            ui[i].RollCallTimestamp = Convert.ToDateTime(row[ixRollCallTimestamp]);
            if (ui[i].RollCallTimestamp.HasValue) {
              if (ui[i].RollCallTimestamp.Value.Year <= 1901) {
                ui[i].RollCallTimestamp = null;
              }
            }
          }

          if (nSignatureSys >= 0 && row[nSignatureSys] != null && row[nSignatureSys] != DBNull.Value) {
            ui[i].SignatureSys = Convert.ToInt32(row[nSignatureSys]);
          }

          if (ixHomeAddress >= 0 && row[ixHomeAddress] != null && row[ixHomeAddress] != DBNull.Value) {
            ui[i].HomeAddress = Convert.ToString(row[ixHomeAddress]);
          }

          if (nGuest >= 0 && row[nGuest] != null && row[nGuest] != DBNull.Value) {
            ui[i].Guest = Convert.ToBoolean(row[nGuest]);
          }

          // Converts through an integer first, so any nonzero number becomes true; the same holds
          // for CurrentValue, ActiveVisit and Invisible.
          if (ixShowHomeInfo >= 0 && row[ixShowHomeInfo] != null && row[ixShowHomeInfo] != DBNull.Value) {
            ui[i].ShowHomeInfo = Convert.ToBoolean(Convert.ToInt32(row[ixShowHomeInfo]));
          }

          if (ixPassword >= 0 && row[ixPassword] != null && row[ixPassword] != DBNull.Value) {
            ui[i].Password = Convert.ToString(row[ixPassword]);
          }

          if (ixCurrentValue >= 0 && row[ixCurrentValue] != null && row[ixCurrentValue] != DBNull.Value) {
            ui[i].CurrentValue = Convert.ToBoolean(Convert.ToInt32(row[ixCurrentValue]));
          }

          if (nActiveVisit >= 0 && row[nActiveVisit] != null && row[nActiveVisit] != DBNull.Value) {
            ui[i].ActiveVisit = Convert.ToBoolean(Convert.ToInt32(row[nActiveVisit]));
          }

          if (ixInvisible >= 0 && row[ixInvisible] != null && row[ixInvisible] != DBNull.Value) {
            ui[i].Invisible = Convert.ToBoolean(Convert.ToInt32(row[ixInvisible]));
          }

          if (ixHomeCity >= 0 && row[ixHomeCity] != null && row[ixHomeCity] != DBNull.Value) {
            ui[i].HomeCity = Convert.ToString(row[ixHomeCity]);
          }

          if (ixHomeState >= 0 && row[ixHomeState] != null && row[ixHomeState] != DBNull.Value) {
            ui[i].HomeState = Convert.ToString(row[ixHomeState]);
          }

          if (ixHomeZip >= 0 && row[ixHomeZip] != null && row[ixHomeZip] != DBNull.Value) {
            ui[i].HomeZip = Convert.ToString(row[ixHomeZip]);
          }

          if (ixHomePhone >= 0 && row[ixHomePhone] != null && row[ixHomePhone] != DBNull.Value) {
            ui[i].HomePhone = Convert.ToString(row[ixHomePhone]);
          }

          if (ixHomeFax >= 0 && row[ixHomeFax] != null && row[ixHomeFax] != DBNull.Value) {
            ui[i].HomeFax = Convert.ToString(row[ixHomeFax]);
          }

          if (ixHomeEMail >= 0 && row[ixHomeEMail] != null && row[ixHomeEMail] != DBNull.Value) {
            ui[i].HomeEMail = Convert.ToString(row[ixHomeEMail]);
          }

          if (ixAIMAccountName >= 0 && row[ixAIMAccountName] != null && row[ixAIMAccountName] != DBNull.Value) {
            ui[i].AIMAccountName = Convert.ToString(row[ixAIMAccountName]);
          }

          if (ixDOB >= 0 && row[ixDOB] != null && row[ixDOB] != DBNull.Value) {
            ui[i].DOB = Convert.ToDateTime(row[ixDOB]);
            if (ui[i].DOB.HasValue) {
              if (ui[i].DOB.Value.Year <= 1901) {
                ui[i].DOB = null;
              }
            }
          }

          if (ixWorkingTimeStart >= 0 && row[ixWorkingTimeStart] != null && row[ixWorkingTimeStart] != DBNull.Value) {
            ui[i].WorkingTimeStart = Convert.ToDateTime(row[ixWorkingTimeStart]);
          }

          if (ixWorkingTimeEnd >= 0 && row[ixWorkingTimeEnd] != null && row[ixWorkingTimeEnd] != DBNull.Value) {
            ui[i].WorkingTimeEnd = Convert.ToDateTime(row[ixWorkingTimeEnd]);
          }

          if (ixMSNAccountName >= 0 && row[ixMSNAccountName] != null && row[ixMSNAccountName] != DBNull.Value) {
            ui[i].MSNAccountName = Convert.ToString(row[ixMSNAccountName]);
          }

          if (ixUserPIN >= 0 && row[ixUserPIN] != null && row[ixUserPIN] != DBNull.Value) {
            ui[i].UserPIN = Convert.ToString(row[ixUserPIN]);
          }

          if (ixUserID >= 0 && row[ixUserID] != null && row[ixUserID] != DBNull.Value) {
            ui[i].UserID = Convert.ToString(row[ixUserID]);
          }

          // Assigned through the properties, so the change-tracking setters run. On a fresh object
          // statusSys is 0, so PrevStatusSys stays null, and PrevStatus and PrevDateReturning get
          // the null they replace.
          if (ixStatusSys >= 0 && row[ixStatusSys] != null && row[ixStatusSys] != DBNull.Value) {
            ui[i].StatusSys = Convert.ToInt32(row[ixStatusSys]);
          }

          if (ixUserSys >= 0 && row[ixUserSys] != null && row[ixUserSys] != DBNull.Value) {
            ui[i].UserSys = Convert.ToInt32(row[ixUserSys]);
          }

          if (ixContactSys >= 0 && row[ixContactSys] != null && row[ixContactSys] != DBNull.Value) {
            ui[i].ContactSys = Convert.ToInt32(row[ixContactSys]);
          }

          if (ixMobileCarrierSys >= 0 && row[ixMobileCarrierSys] != null && row[ixMobileCarrierSys] != DBNull.Value) {
            ui[i].MobileCarrierSys = Convert.ToInt32(row[ixMobileCarrierSys]);
          }

          if (ixTagSys >= 0 && row[ixTagSys] != null && row[ixTagSys] != DBNull.Value) {
            ui[i].TagSys = Convert.ToInt32(row[ixTagSys]);
          }

          if (ixTagName >= 0 && row[ixTagName] != null && row[ixTagName] != DBNull.Value) {
            ui[i].TagName = Convert.ToString(row[ixTagName]);
          }

          if (ixContactTagHistorySys >= 0 && row[ixContactTagHistorySys] != null && row[ixContactTagHistorySys] != DBNull.Value) {
            ui[i].ContactTagHistorySys = Convert.ToInt32(row[ixContactTagHistorySys]);
          }

          if (ixAutoLocationName >= 0 && row[ixAutoLocationName] != null && row[ixAutoLocationName] != DBNull.Value) {
            ui[i].AutoLocationName = Convert.ToString(row[ixAutoLocationName]);
          }

          if (ixMotionDetected >= 0 && row[ixMotionDetected] != null && row[ixMotionDetected] != DBNull.Value) {
            // Only values above zero count as detected, so a negative number reads as false,
            // unlike the nonzero rule used for ShowHomeInfo.
            ui[i].MotionDetected = Convert.ToInt32(row[ixMotionDetected]) > 0;
          }

          if (ixPanicDetected >= 0 && row[ixPanicDetected] != null && row[ixPanicDetected] != DBNull.Value) {
            ui[i].PanicDetected = Convert.ToInt32(row[ixPanicDetected]) > 0;
          }

          if (ixAutoLocationUpdated >= 0 && row[ixAutoLocationUpdated] != null && row[ixAutoLocationUpdated] != DBNull.Value) {
            ui[i].AutoLocationUpdated = ConvertDT(row[ixAutoLocationUpdated]);
            if (ui[i].AutoLocationUpdated.HasValue) {
              if (ui[i].AutoLocationUpdated.Value.Year <= 1901) {
                ui[i].AutoLocationUpdated = null;
              }
            }
          }

          if (ixLastMotionDetected >= 0 && row[ixLastMotionDetected] != null && row[ixLastMotionDetected] != DBNull.Value) {
            ui[i].LastMotionDetected = ConvertDT(row[ixLastMotionDetected]);
            if (ui[i].LastMotionDetected.HasValue) {
              if (ui[i].LastMotionDetected.Value.Year <= 1901) {
                ui[i].LastMotionDetected = null;
              }
            }
          }

          if (ixLastPanicDetected >= 0 && row[ixLastPanicDetected] != null && row[ixLastPanicDetected] != DBNull.Value) {
            ui[i].LastPanicDetected = ConvertDT(row[ixLastPanicDetected]);
            if (ui[i].LastPanicDetected.HasValue) {
              if (ui[i].LastPanicDetected.Value.Year <= 1901) {
                ui[i].LastPanicDetected = null;
              }
            }
          }

          if (nPreviousContactTagHistorySys >= 0 && row[nPreviousContactTagHistorySys] != null && row[nPreviousContactTagHistorySys] != DBNull.Value) {
            ui[i].PreviousContactTagHistorySys = Convert.ToInt32(row[nPreviousContactTagHistorySys]);
          }

          if (nPreviousAutoLocationName >= 0 && row[nPreviousAutoLocationName] != null && row[nPreviousAutoLocationName] != DBNull.Value) {
            ui[i].PreviousAutoLocationName = Convert.ToString(row[nPreviousAutoLocationName]);
          }

          if (ixStatusTypeSys >= 0 && row[ixStatusTypeSys] != null && row[ixStatusTypeSys] != DBNull.Value) {
            ui[i].StatusTypeSys = Convert.ToInt32(row[ixStatusTypeSys]);
          }

          if (ixUserName >= 0 && row[ixUserName] != null && row[ixUserName] != DBNull.Value) {
            ui[i].UserName = Convert.ToString(row[ixUserName]);
          }

          if (ixFirstName >= 0 && row[ixFirstName] != null && row[ixFirstName] != DBNull.Value) {
            ui[i].FirstName = Convert.ToString(row[ixFirstName]);
          }

          if (ixLastName >= 0 && row[ixLastName] != null && row[ixLastName] != DBNull.Value) {
            ui[i].LastName = Convert.ToString(row[ixLastName]);
          }

          if (ixCell >= 0 && row[ixCell] != null && row[ixCell] != DBNull.Value) {
            ui[i].Cell = Convert.ToString(row[ixCell]);
          }

          if (ixExt >= 0 && row[ixExt] != null && row[ixExt] != DBNull.Value) {
            ui[i].Ext = Convert.ToString(row[ixExt]);
          }

          if (ixStatus >= 0 && row[ixStatus] != null && row[ixStatus] != DBNull.Value) {
            ui[i].Status = Convert.ToString(row[ixStatus]);
          }

          if (ixMyFriend >= 0 && row[ixMyFriend] != null && row[ixMyFriend] != DBNull.Value) {
            ui[i].MyFriend = Convert.ToInt32(row[ixMyFriend]) > 0;
          }

          if (ixChatStatus >= 0 && row[ixChatStatus] != null && row[ixChatStatus] != DBNull.Value) {
            ui[i].ChatOnline = Convert.ToInt32(row[ixChatStatus]) > 0;
          }

          if (ixDateReturning >= 0 && row[ixDateReturning] != null && row[ixDateReturning] != DBNull.Value) {
            // DateReturning, DateUpdated and SignInTime are kept as read, with no year-1901
            // filtering.
            ui[i].DateReturning = ConvertDT(row[ixDateReturning]);
          }

          if (ixDateUpdated >= 0 && row[ixDateUpdated] != null && row[ixDateUpdated] != DBNull.Value) {
            ui[i].DateUpdated = ConvertDT(row[ixDateUpdated]);
          }

          if (ixSignInTime >= 0 && row[ixSignInTime] != null && row[ixSignInTime] != DBNull.Value) {
            ui[i].SignInTime = ConvertDT(row[ixSignInTime]);
          }

          if (ixOriginalComment >= 0 && row[ixOriginalComment] != null && row[ixOriginalComment] != DBNull.Value) {
            ui[i].OriginalComment = Convert.ToString(row[ixOriginalComment]);
          }

          if (ixStaticComment >= 0 && row[ixStaticComment] != null && row[ixStaticComment] != DBNull.Value) {
            ui[i].StaticComment = Convert.ToString(row[ixStaticComment]);
          }

          if (ixUpdatedByName >= 0 && row[ixUpdatedByName] != null && row[ixUpdatedByName] != DBNull.Value) {
            ui[i].UpdatedByName = Convert.ToString(row[ixUpdatedByName]);
          }

          if (ixIMEI >= 0 && row[ixIMEI] != null && row[ixIMEI] != DBNull.Value) {
            ui[i].IMEI = Convert.ToString(row[ixIMEI]);
          }

          // An empty string becomes white; any other text is parsed as a hex colour, and a parse
          // failure surfaces through the exception handling below.
          if (ixColorCode >= 0 && row[ixColorCode] != null && row[ixColorCode] != DBNull.Value) {
            if (row[ixColorCode].ToString().Length > 0) {
              ui[i].ColorCode = ExtendedGraphics.GetColorFromHex(Convert.ToString(row[ixColorCode]));
            } else {
              ui[i].ColorCode = Color.White;
            }
          }

          // Splits on '|', drops empty entries and trims each item, so "3| 7||12" yields 3, 7 and
          // 12; a non-numeric item raises FormatException.
          if (ixGroupSysList >= 0 && row[ixGroupSysList] != null && row[ixGroupSysList] != DBNull.Value) {
            string[] items = Convert.ToString(row[ixGroupSysList]).Split(new char[] {'|'}, StringSplitOptions.RemoveEmptyEntries);
            foreach (string str in items) {
              ui[i].GroupSysList.BinaryAdd(Convert.ToInt32(str.Trim()));
            }
          }

          // The single GroupSys column is merged into the list only when BinarySearch reports it
          // absent, so a group named in both columns appears once.
          if (ixGroupSys >= 0 && row[ixGroupSys] != null && row[ixGroupSys] != DBNull.Value) {
            int groupSys = Convert.ToInt32(row[ixGroupSys]);
            if (ui[i].GroupSysList.BinarySearch(groupSys) < 0) {
              ui[i].GroupSysList.BinaryAdd(groupSys);
            }            
          }

          if (ixEmailAddress >= 0 && row[ixEmailAddress] != null && row[ixEmailAddress] != DBNull.Value) {
            ui[i].EmailAddress = Convert.ToString(row[ixEmailAddress]);
          }

          if (ixPhone >= 0 && row[ixPhone] != null && row[ixPhone] != DBNull.Value) {
            ui[i].Phone = Convert.ToString(row[ixPhone]);
          }

          if (ixFax >= 0 && row[ixFax] != null && row[ixFax] != DBNull.Value) {
            ui[i].Fax = Convert.ToString(row[ixFax]);
          }

          if (ixPager >= 0 && row[ixPager] != null && row[ixPager] != DBNull.Value) {
            ui[i].Pager = Convert.ToString(row[ixPager]);
          }

          if (ixPosition >= 0 && row[ixPosition] != null && row[ixPosition] != DBNull.Value) {
            ui[i].Position = Convert.ToString(row[ixPosition]);
          }

          if (ixLocationSys >= 0 && row[ixLocationSys] != null && row[ixLocationSys] != DBNull.Value) {
            ui[i].LocationSys = Convert.ToInt32(row[ixLocationSys]);
          }

          if (ixOrganizationLocationSys >= 0 && row[ixOrganizationLocationSys] != null && row[ixOrganizationLocationSys] != DBNull.Value) {
            ui[i].OrganizationLocationSys = Convert.ToInt32(row[ixOrganizationLocationSys]);
            // Name comes from the shared location data by sys.
            ui[i].OrganizationLocationName = DALocation.CurrentObject.NameBySys(ui[i].OrganizationLocationSys);
          }

          if (ixOrganizationSys >= 0 && row[ixOrganizationSys] != null && row[ixOrganizationSys] != DBNull.Value) {
            ui[i].OrganizationSys = Convert.ToInt32(row[ixOrganizationSys]);
          }

          // The AccountSys column fills CustomerSys, and the name is first looked up by sys; a
          // CustomerAccountName column read further down overwrites that name, so the order of
          // these two steps decides which wins.
          if (ixCustomerSys >= 0 && row[ixCustomerSys] != null && row[ixCustomerSys] != DBNull.Value) {
            ui[i].CustomerSys = Convert.ToInt32(row[ixCustomerSys]);
            ui[i].CustomerAccountName = DAAccount.CurrentObject.NameBySys(ui[i].CustomerSys);
          }

          if (ixAccountRepresentativeTypeSys >= 0 && row[ixAccountRepresentativeTypeSys] != null && row[ixAccountRepresentativeTypeSys] != DBNull.Value) {
            ui[i].AccountRepresentativeTypeSys = Convert.ToInt32(row[ixAccountRepresentativeTypeSys]);
          }

          if (ixCounter >= 0 && row[ixCounter] != null && row[ixCounter] != DBNull.Value) {
            ui[i].Counter = Convert.ToBoolean(row[ixCounter]);
          }

          if (ixCustomerAccountName >= 0 && row[ixCustomerAccountName] != null && row[ixCustomerAccountName] != DBNull.Value) {
            ui[i].CustomerAccountName = Convert.ToString(row[ixCustomerAccountName]);
          }

          if (ixAccountRepresentativeDescription >= 0 && row[ixAccountRepresentativeDescription] != null && row[ixAccountRepresentativeDescription] != DBNull.Value) {
            ui[i].AccountRepresentativeDescription = Convert.ToString(row[ixAccountRepresentativeDescription]);
          }

          if (ixOrganizationName >= 0 && row[ixOrganizationName] != null && row[ixOrganizationName] != DBNull.Value) {
            ui[i].OrganizationName = Convert.ToString(row[ixOrganizationName]);
          }

          if (nLocationName >= 0 && row[nLocationName] != null && row[nLocationName] != DBNull.Value) {
            ui[i].LocationName = Convert.ToString(row[nLocationName]);
          }

          // Read before the Guest derivation below, which depends on UserType being set from this
          // row.
          if (nUserTypeSys >= 0 && row[nUserTypeSys] != null && row[nUserTypeSys] != DBNull.Value) {
            ui[i].UserTypeSys = Convert.ToInt32(row[nUserTypeSys]);
          }

          if (ixSkypeUserName >= 0 && row[ixSkypeUserName] != null && row[ixSkypeUserName] != DBNull.Value) {
            ui[i].SkypeUserName = Convert.ToString(row[ixSkypeUserName]);
          }

          // With a UserTypeSys column but no Guest column, Guest follows the user type. If the
          // type cell was null, userTypeSys stays -1, the type falls back to Employee and Guest
          // becomes false.
          if (nUserTypeSys >= 0 && nGuest < 0) {
            ui[i].Guest = ui[i].UserType == UserTypes.Guest;
          }

          if (ixPhoneStatus >= 0 && row[ixPhoneStatus] != null && row[ixPhoneStatus] != DBNull.Value) {
            ui[i].PhoneStatus = AdvConvert.ToBoolean(row[ixPhoneStatus]);
          }

          if (ixMedicalRecordNumber >= 0 && row[ixMedicalRecordNumber] != null && row[ixMedicalRecordNumber] != DBNull.Value) {
            ui[i].MedicalRecordNumber = Convert.ToString(row[ixMedicalRecordNumber]);
          }

          if (ixWaitTimeStartDate >= 0 && row[ixWaitTimeStartDate] != null && row[ixWaitTimeStartDate] != DBNull.Value) {
            ui[i].WaitTimeStartDate = ConvertDT(row[ixWaitTimeStartDate]);
            if (ui[i].WaitTimeStartDate.HasValue) {
              if (ui[i].WaitTimeStartDate.Value.Year <= 1901) {
                ui[i].WaitTimeStartDate = null;
              }
            }
          }

          if (ixWaitTimeEndDate >= 0 && row[ixWaitTimeEndDate] != null && row[ixWaitTimeEndDate] != DBNull.Value) {
            ui[i].WaitTimeEndDate = ConvertDT(row[ixWaitTimeEndDate]);
            if (ui[i].WaitTimeEndDate.HasValue) {
              if (ui[i].WaitTimeEndDate.Value.Year <= 1901) {
                ui[i].WaitTimeEndDate = null;
              }
            }
          }

          if (ixGroupList >= 0 && row[ixGroupList] != null && row[ixGroupList] != DBNull.Value) {
            ui[i].GroupList = Convert.ToString(row[ixGroupList]);
          }

          if (nPreRegistration >= 0 && row[nPreRegistration] != null && row[nPreRegistration] != DBNull.Value) {
            ui[i].IsPreRegistration = AdvConvert.ToBoolean(row[nPreRegistration]);
          }

          if (ixGovernmentID >= 0 && row[ixGovernmentID] != null && row[ixGovernmentID] != DBNull.Value) {
            ui[i].GovernmentID = Convert.ToString(row[ixGovernmentID]);
          }

          if (ixWatchlistComment >= 0 && row[ixWatchlistComment] != null && row[ixWatchlistComment] != DBNull.Value) {
            ui[i].WatchlistComment = Convert.ToString(row[ixWatchlistComment]);
          }
          i++;
        } catch (FormatException ex) {
          // Rebuilds the row as "Column= value" pairs, writing NULL for empty cells and leaving
          // out any column whose lower-cased name contains "password" or "userpin".
          StringBuilder buf = new StringBuilder();
          try {
            foreach (DataColumn dc in dt.Columns) {
              if (!dc.ColumnName.ToLower().Contains("password") && !dc.ColumnName.ToLower().Contains("userpin")) {
                buf.AppendFormat("{0}{1}= {2}", buf.Length == 0 ? string.Empty : ", ", dc.ColumnName, row[dc] == null || row[dc] == DBNull.Value ? "NULL" : row[dc]);
              }
            }
            // The new exception keeps the original message; its inner exception carries the row
            // dump and itself wraps the original. Throwing here ends the whole fill, and
            // exceptions other than FormatException pass through without the dump.
            throw new FormatException(ex.Message, new FormatException(string.Format("Invalid User Data: {0}", buf.ToString()), ex));
          } finally {
            buf = null;
          }
        }
      }
    }

    /// <summary>
    /// Null and DBNull give null; anything else goes through Convert.ToDateTime, which throws for
    /// text it cannot parse.
    /// </summary>
    public static DateTime? ConvertDT(object dt) {
      if (dt == null || dt is DBNull) {
        return null;
      }
      return Convert.ToDateTime(dt);
    }
    #endregion

    #endregion

    #region DateFormatHandling
    /// <summary>
    /// Uses this object's last-updated format when it is set and splits into date, time and
    /// separator parts; otherwise it passes nulls, so the Global defaults apply.
    /// </summary>
    public string GetLastUpdateDateTime() {
      string dateFormat;
      string timeFormat;
      string separator;
      if (dtfLastUpdated != null && dtfLastUpdated.TrySplitDateTimeFormat(out dateFormat, out timeFormat, out separator)) {
        return GetLastUpdateDateTime(dateFormat, timeFormat, separator);
      }
      return GetLastUpdateDateTime(null, null, null);
    }

    /// <summary>
    /// A null format still counts as present, because it differs from string.Empty, and GetDate and
    /// GetTime then use the Global default; only an empty string suppresses a part. The separator
    /// goes in only when both parts are requested, and Trim removes it when a part renders as
    /// empty.
    /// </summary>
    protected string GetLastUpdateDateTime(string dateFormat, string timeFormat, string separator) {
      if (separator == null) {
        separator = " ";
      }
      StringBuilder buf = new StringBuilder();
      try {
        if (dateFormat != string.Empty) {
          buf.Append(GetDate(DateUpdated, dateFormat));
        }
        if (dateFormat != string.Empty && timeFormat != string.Empty) {
          buf.Append(separator);
        }
        if (timeFormat != string.Empty) {
          buf.Append(GetTime(DateUpdated, timeFormat));
        }
        return buf.ToString().Trim();
      } finally {
        buf = null;
      }
    }

    public static string GetDate(DateTime? d) {
      return GetDate(d, null);
    }

    /// <summary>
    /// Checks run in order: a missing or MinValue date gives Unspecified, then yesterday, today and
    /// tomorrow give their words, then the next six days give a weekday name, then a year of 1901
    /// or earlier gives an empty string, and only then is the format applied.
    /// </summary>
    public static string GetDate(DateTime? d, string dateEBFormat) {
      if (dateEBFormat == null) {
        dateEBFormat = Global.DateEBFormat;
      }
      if (!d.HasValue || d.Value == DateTime.MinValue) {
        return Unspecified;
      }
      if (d.Value.Date.CompareTo(DateTime.Now.Date.AddDays(-1)) == 0) {
        return Yesterday;
      }
      if (d.Value.Date.CompareTo(DateTime.Now.Date) == 0) {
        return Today;
      }
      if (d.Value.Date.CompareTo(DateTime.Now.Date.AddDays(1)) == 0) {
        return Tomorrow;
      }
      // Covers dates after today and before today plus 7; tomorrow was already caught above. On a
      // Monday, Thursday gives "Thursday", while next Monday falls through to the formatted date.
      if (d.Value.Date > DateTime.Today && d.Value.Date.CompareTo(DateTime.Now.Date.AddDays(7)) < 0) {
        return d.Value.Date.DayOfWeek.ToString();
      }
      if (d.Value.Year <= 1901) {
        return string.Empty;
      }
      return d.Value.ToString(dateEBFormat);
    }

    public static string GetTime(DateTime? t) {
      return GetTime(t, null);
    }

    /// <summary>
    /// A missing or MinValue time gives an empty string rather than Unspecified, so combined texts
    /// end up showing only the date word.
    /// </summary>
    public static string GetTime(DateTime? t, string timeEBFormat) {
      if (timeEBFormat == null) {
        timeEBFormat = Global.TimeEBFormat;
      }
      if (!t.HasValue || t.Value == DateTime.MinValue) {
        return string.Empty;
      }
      return t.Value.ToString(timeEBFormat);
    }

    /// <summary>
    /// Text only while the counter is on and a return time exists; the span passed is return time
    /// minus now, which turns negative once the time has passed.
    /// </summary>
    public string GetCounterString(BDCustomColumns customCol) {
      if (Counter) {
        if (DateReturning.HasValue) {
          return DACustomColumns.GetColumnValueFormatted(customCol, DateReturning.Value - DateTime.Now);
        }
      }
      return string.Empty;
    }

    /// <summary>
    /// Returns false once the return time has passed. Before that it returns true in the last 30
    /// seconds, or when less than 5% of the span from DateUpdated to DateReturning remains.
    /// </summary>
    public bool IsCounterFlashing() {
      if (Counter) {
        if (DateReturning.HasValue) {
          if (DateTime.Now > DateReturning.Value) {
            return false;
          }
          TimeSpan ts = DateReturning.Value - DateTime.Now;
          if (ts.TotalSeconds < 30) {
            return true;
          }
          // The flashing window grows with the length of the absence. For example, updated at 9:00
          // and returning at 10:00 gives a total of 3600 s, so the counter flashes once fewer than
          // 180 s remain. The 30 s rule above covers short absences, and is the only rule when no
          // update time is known.
          if (!DateUpdated.HasValue) {
            return false;
          }
          TimeSpan tsTotal = DateReturning.Value - DateUpdated.Value;
          if (ts.TotalSeconds < tsTotal.TotalSeconds * .05) {
            return true;
          }
        }
      }
      return false;
    }
    #endregion

    /// <summary>
    /// Joins the two comments, putting the static one in parentheses: "Off site" and "desk 4" give
    /// "Off site (desk 4)", only "desk 4" gives "(desk 4)", and neither gives an empty string.
    /// </summary>
    public string GetComment() {
      StringBuilder buf = new StringBuilder();
      if (!string.IsNullOrEmpty(OriginalComment)) {
        buf.Append(OriginalComment);
      }
      if (!string.IsNullOrEmpty(StaticComment)) {
        if (buf.Length > 0) {
          buf.Append(" ");
        }
        buf.Append("(");
        buf.Append(StaticComment);
        buf.Append(")");
      }
      return buf.ToString();
    }

    public string GetPresentStatus() {
      return Global.GetRollCallStatusName(PresentStatusType);
    }

    /// <summary>
    /// Uses whichever name is non-empty, or both joined by a space, for example "Ann Lee"; with
    /// neither it returns an empty string, never UserName.
    /// </summary>
    public string GetFullName() {
      if (FirstName == null || FirstName.Length == 0) {
        if (LastName == null || LastName.Length == 0) {
          return string.Empty;
        }
        return LastName;
      }
      if (LastName == null || LastName.Length == 0) {
        if (FirstName == null || FirstName.Length == 0) {
          return string.Empty;
        }
        return FirstName;
      }
      return string.Format("{0} {1}", FirstName, LastName);
    }

    /// <summary>
    /// Same fallbacks as GetFullName, but two names come out as "Lee, Ann".
    /// </summary>
    public string GetLastNameFirstName() {
      if (FirstName == null || FirstName.Length == 0) {
        if (LastName == null || LastName.Length == 0) {
          return string.Empty;
        }
        return LastName;
      }
      if (LastName == null || LastName.Length == 0) {
        if (FirstName == null || FirstName.Length == 0) {
          return string.Empty;
        }
        return FirstName;
      }
      return string.Format("{0}, {1}", LastName, FirstName);
    }

    /// <summary>
    /// string.Format renders null as empty, and Trim removes the space left by a missing name, so
    /// two null names give an empty string.
    /// </summary>
    public string GetChatName() {
      return string.Format("{0} {1}", FirstName, LastName).Trim();
    }

    public string GetCellNumber() {
      return FormatCellNumber(Cell);
    }

    /// <summary>
    /// Null or empty input is returned as it is. Otherwise only ASCII digits are kept and, when
    /// there are more than ten, the last ten: "+1 (555) 010-2345" gives 15550102345, cut to
    /// 5550102345.
    /// </summary>
    public static string FormatCellNumber(string cellNumber) {
      if (string.IsNullOrEmpty(cellNumber)) {
        return cellNumber;
      }
      StringBuilder buf = new StringBuilder();
      try {
        foreach (char c in cellNumber) {
          if (c >= '0' && c <= '9') {
            buf.Append(c);
          }
        }
        string str = buf.ToString();
        if (str.Length > 10) {
          str = str.Substring(str.Length - 10, 10);
        }
        return str;
      } finally {
        buf = null;
      }
    }

    /// <summary>
    /// When no explicit value is set, the result joins UserName and UserSys with no separator, so
    /// "kiosk" and 42 give "kiosk42"; a null UserName gives just "42".
    /// </summary>
    public string UserNameSys {
      get {
        if (userNameSys == null) {
          return string.Format("{0}{1}", UserName, UserSys);
        }
        return userNameSys;
      }
      set {
        userNameSys = value;
      }
    }

    /// <summary>
    /// Sorting goes through Compare on this string, so order follows GetDisplayName, including the
    /// company name-order setting and the online flag.
    /// </summary>
    public override string ToString() {
      string str = GetDisplayName();
      if (str == null) {
        return string.Empty;
      }
      return str;
    }

    public string GetToolTipText() {
      return GetToolTipText(false, false, false);
    }

    /// <summary>
    /// Builds lines for extension, status, returning time, comment and last update, then adds " by"
    /// and the updater name when one is known, and the optional location and group lines.
    /// </summary>
    public string GetToolTipText(bool showChatName, bool showLocation, bool showGroups) {
      StringBuilder buf = new StringBuilder();
      try {
        buf.Append(showChatName ? GetChatName() : GetDisplayName());
        buf.Append(string.Format("{0}Ext: {1}{0}Status: {2}{0}Returning: {3}{0}{4}{0}Last Updated: {5}", Environment.NewLine, Ext, Status, GetReturningDateTime(), GetComment(), GetLastUpdateDateTime()));
        if (UpdatedByName != null) {
          buf.Append(string.Format(" by {0}", UpdatedByName));
        }
        if (showLocation) {
          buf.AppendFormat("{0}Location: {1}", Environment.NewLine, LocationName);
        }
        if (showGroups) {
          buf.AppendFormat("{0}Groups: ", Environment.NewLine);
          if (GroupSysList != null) {
            int j = 0;
            for (int i = 0; i < GroupSysList.Count; i++) {
              // Groups not found in the shared group data are skipped; j counts only the names
              // written, so a skipped group leaves no stray comma.
              BDGroup grp = DAGroup.CurrentObject.ItemBySys(GroupSysList[i]);
              if (grp != null) {
                if (j > 0) {
                  buf.Append(", ");
                }
                buf.Append(grp.Name);
                j++;
              }
            }
          }
        }
        return buf.ToString();
      } finally {
        buf = null;
      }
    }

    /// <summary>
    /// Empty when the user's StatusSys equals the board's InStatusSys; otherwise the same date and
    /// time assembly as the last-updated text, using the returning format.
    /// </summary>
    public string GetReturningDateTime() {
      if (DABoard.CurrentObject.InStatusSys == StatusSys) {
        return string.Empty;
      }
      string dateFormat;
      string timeFormat;
      string separator;
      if (dtfReturningDateTime != null && dtfReturningDateTime.TrySplitDateTimeFormat(out dateFormat, out timeFormat, out separator)) {
        return GetReturningDateTime(dateFormat, timeFormat, separator);
      }
      return GetReturningDateTime(null, null, null);
    }

    /// <summary>
    /// Repeats the InStatusSys check, so calling this overload directly also returns an empty
    /// string for that status.
    /// </summary>
    protected string GetReturningDateTime(string dateFormat, string timeFormat, string separator) {
      if (separator == null) {
        separator = " ";
      }
      if (DABoard.CurrentObject.InStatusSys == StatusSys) {
        return string.Empty;
      }
      StringBuilder buf = new StringBuilder();
      try {
        if (dateFormat != string.Empty) {
          buf.Append(GetDate(DateReturning, dateFormat));
        }
        if (dateFormat != string.Empty && timeFormat != string.Empty) {
          buf.Append(separator);
        }
        if (timeFormat != string.Empty) {
          buf.Append(GetTime(DateReturning, timeFormat));
        }
        return buf.ToString().Trim();
      } finally {
        buf = null;
      }
    }

    public string GetReturningDate() {
      return GetReturningDate(null);
    }

    /// <summary>
    /// A null format makes GetDate use Global.DateEBFormat.
    /// </summary>
    public string GetReturningDate(string dateFormat) {
      if (DABoard.CurrentObject.InStatusSys == StatusSys) {
        return string.Empty;
      }
      return GetDate(DateReturning, dateFormat);
    }

    public static string GetReturningDate(DateTime? d, int statusSys) {
      if (DABoard.CurrentObject.InStatusSys == statusSys) {
        return string.Empty;
      }
      return GetDate(d);
    }

    public static string GetReturningTime(DateTime? t, int statusSys) {
      if (DABoard.CurrentObject.InStatusSys == statusSys) {
        return string.Empty;
      }
      return GetTime(t);
    }

    /// <summary>
    /// Builds digits@domain from the cell number and the carrier's e-mail domain. Returns null when
    /// there are no digits, no positive carrier, no loaded carrier data, or no carrier with that
    /// sys.
    /// </summary>
    public string GetSMSAddress() {
      string strNumber = GetCellNumber();
      if (string.IsNullOrEmpty(strNumber) || MobileCarrierSys <= 0) {
        return null;
      }
      if (DAMobileCarrier.CurrentObject.DataSet == null) {
        return null;
      }
      int index = DAMobileCarrier.CurrentObject.IndexOf(MobileCarrierSys);
      if (index >= 0) {
        return string.Format("{0}@{1}", strNumber, DAMobileCarrier.CurrentObject.List[index].MobileCarrierEMailDomain);
      }
      return null;
    }

    public string GetReturningTime() {
      return GetReturningTime(null);
    }

    public string GetReturningTime(string timeFormat) {
      if (DABoard.CurrentObject.InStatusSys == StatusSys) {
        return string.Empty;
      }
      return GetTime(DateReturning, timeFormat);
    }

    /// <summary>
    /// Joins date and time with the default formats and a space, then trims, so a null date gives
    /// just "Unspecified".
    /// </summary>
    public static string GetReturningDateTime(DateTime? d, int statusSys) {
      if (DABoard.CurrentObject.InStatusSys == statusSys) {
        return string.Empty;
      }
      return string.Format("{0} {1}", GetDate(d), GetTime(d)).Trim();
    }

    public string GetDisplayName() {
      return GetDisplayName(ChatOnlineFlag);
    }

    /// <summary>
    /// The flag is appended only when ChatOnline is true. With neither name the result is UserName
    /// plus flag.
    /// </summary>
    public string GetDisplayName(string chatOnlineFlag) {
      string strOnlineFlag = ChatOnline ? chatOnlineFlag : null;
      if (FirstName == null || FirstName.Length == 0) {
        if (LastName == null || LastName.Length == 0) {
          return string.Format("{0}{1}", UserName, strOnlineFlag);
        }
        return string.Format("{0}{1}", LastName, strOnlineFlag);
      }
      if (LastName == null || LastName.Length == 0) {
        if (FirstName == null || FirstName.Length == 0) {
          return string.Format("{0}{1}", UserName, strOnlineFlag);
        }
        return string.Format("{0}{1}", FirstName, strOnlineFlag);
      }
      // With both names, company settings choose "Ann Lee" or "Lee, Ann"; the online flag follows
      // either form, as in "Lee, Ann*".
      if (DACompanySettings.Settings.SortOrder == (int)NameOrderTypes.FirstLastName) {
        return string.Format("{0} {1}{2}", FirstName, LastName, strOnlineFlag);
      }
      return string.Format("{1}, {0}{2}", FirstName, LastName, strOnlineFlag);
    }

    /// <summary>
    /// Strips formatting and adds "+1" unless the number already starts with "+" or "00", so
    /// 5550102345 gives +15550102345.
    /// </summary>
    public static string GetInternationalPhoneNumber(string str) {
      str = DACustomColumns.UnformatPhoneNumber(str);
      if (!str.StartsWith("+") && !str.StartsWith("00")) {
        return "+1" + str;
      }
      return str;
    }
   

    #region IComparer Members

    /// <summary>
    /// Nulls sort first and two nulls are equal. Two UserInfo objects compare by ToString with
    /// string.CompareTo, which is culture-sensitive; any other pairing throws.
    /// </summary>
    public virtual int Compare(object x, object y) {
      if (x == null) {
        if (y == null) {
          return 0;
        }
        return -1;
      }
      if (y == null) {
        return 1;
      }
      if (x is UserInfo && y is UserInfo) {
        return ((UserInfo)x).ToString().CompareTo(((UserInfo)y).ToString());
      }
      throw new Exception("Invalid Comparing object of type '" + x.GetType().FullName + "' with object with type '" + y.GetType().FullName);
    }

    #endregion

    /// <summary>
    /// Passes this as the first argument, so the result hinges on obj: a null obj gives 1, and a
    /// non-UserInfo obj throws.
    /// </summary>
    public virtual int CompareTo(object obj) {
      return Compare(this, obj);
    }

    public void Initialize(DataRow row) {
      throw new Exception("The method or operation is not implemented.");
    }

    /// <summary>
    /// The IBasicData key is ContactSys, not UserSys.
    /// </summary>
    public int Sys {
      get {
        return ContactSys;
      }
    }

    public string Name {
      get {
        return GetDisplayName();
      }
    }

    #region IBasicData Members

    /// <summary>
    /// Explicit interface member that returns the public CurrentValue field, which defaults to true
    /// and is filled from the CurrentValue column.
    /// </summary>
    bool IBasicData.CurrentValue {
      get { return CurrentValue; }
    }
    #endregion

    #region IDisposable Members

    /// <summary>
    /// This will set image to null and call it's dispose method
    /// </summary>
    public void Dispose() {
      // Goes through the Image setter, so the old bitmap is disposed under the image lock.
      if (image != null) {
        Image = null;
      }
    }

    #endregion
    
    #region ColorCode

    /// <summary>
    /// Handles returning the counter color if applicable
    /// </summary>
    [XmlIgnore]
    public Color? ColorCode {
      // The counter override needs Counter to be set and a DateReturning at or before now; with no
      // DateReturning the lifted comparison is false and the stored colour is returned.
      get {
        //if it is a counter and it is past the returning date
        if (Counter && DateTime.Now >= DateReturning) {
          // When the status lookup yields no BDStatus, the stored colour is returned instead.
          if (DAStatus.CurrentObject.ItemBySys(statusSys) is BDStatus status) {
            return status.CounterColorCode;
          }
        }
        return colorCode;
      }
      set {
        colorCode = value;
      }
    }

    #endregion

    #endregion

    #region Private Members
    /// <summary>
    /// -1 marks no stored user type; UserTypeSys ignores any value that is not above zero.
    /// </summary>
    private int userTypeSys = -1;
    #endregion
  }
}
