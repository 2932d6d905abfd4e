/*
 * Holds one contact's current status in internal fields that other code in the assembly fills in
 * directly, and exposes them through read-only properties, using the contact key as its IBasicData
 * key.
 */
using System;
using System.Data;

namespace JalvoBex.BasicData
{
  public class BDCurrentStatus : IBasicData
  {
    /// <summary>
    /// Integer keys start at -1 until assigned.
    /// </summary>
    internal int contactSys = -1;
    internal int statusSys = -1;
    /// <summary>
    /// DateTime.MinValue stands for no date here, and the matching properties turn it into null;
    /// the wait-time fields are nullable instead and hold null directly.
    /// </summary>
    internal DateTime dateUpdated = DateTime.MinValue;
    internal DateTime dateReturning = DateTime.MinValue;
    internal DateTime signInTime = DateTime.MinValue;
    internal bool chatStatus = false;
    internal string comment = null;
    internal int userSys = -1;
    internal int locationSys = -1;
    internal int accountSys = -1;
    internal bool counter = false;
    internal bool idle = false;
    internal DateTime? waitTimeStartDate = null;
    internal DateTime? waitTimeEndDate = null;
    internal string SkypeUserName = null;
    internal string SkypeStatusName = null;
    internal bool? PhoneStatus = null;

    public bool ChatStatus
    {
      get { return chatStatus; }

    }
    public int ContactSys
    {
      get { return contactSys; }

    }
    public int StatusSys
    {
      get { return statusSys; }

    }
    public DateTime? DateUpdated
    {
      get
      {
        // For example, a dateUpdated left at its initial value gives null, while any other date is
        // returned as a value.
        if (this.dateUpdated != DateTime.MinValue)
          return this.dateUpdated;
        else
          return null;
      }

    }
    public DateTime? DateReturning
    {
      get
      {
        if (this.dateReturning != DateTime.MinValue)
          return this.dateReturning;
        else
          return null;
      }

    }
    internal DateTime? SignInTime
    {
      get
      {
        if (this.signInTime != DateTime.MinValue)
          return this.signInTime;
        else
          return null;
      }
    }
    public string Comment
    {
      get { return comment; }

    }
    public int UserSys
    {
      get { return userSys; }

    }
    public int LocationSys
    {
      get { return locationSys; }
    }
    public int AccountSys
    {
      get { return accountSys; }
    }
    public bool Counter
    {
      get { return counter; }
    }
    public bool Idle
    {
      get { return idle; }

    }
    public DateTime? WaitTimeStartDate
    {
      get { return waitTimeStartDate; }

    }
    public DateTime? WaitTimeEndDate
    {
      get { return waitTimeEndDate; }
    }

    #region IBasicData Members

    public void Initialize(System.Data.DataRow row)
    {
      throw new Exception("The method or operation is not implemented.");
    }

    /// <summary>
    /// The generic key is the contact key, so anything that works through IBasicData identifies a
    /// status by its contact.
    /// </summary>
    public int Sys
    {
      get { return ContactSys; }
    }

    public string Name
    {
      get { throw new Exception("The method or operation is not implemented."); }
    }

    /// <summary>
    /// Always true, whatever the field values.
    /// </summary>
    public bool CurrentValue
    {
      get { return true; }
    }

    #endregion
  }
}
