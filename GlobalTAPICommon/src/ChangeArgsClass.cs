/*
 * Defines three plain event-argument types: an exception tagged with the TAPI action it occurred
 * in, a log entry with message, details and action, and a single change string. Unlike the call
 * event types they derive straight from EventArgs and carry no Serializable attribute.
 */
using System;
using GlobalTAPICommon.Enums;

namespace GlobalTAPICommon
{
  public class ErrorEventArgs: EventArgs
  {
    private Exception error;

    public Exception Error
    {
      get { return error; }
      set { error = value; }
    }

    private TapiActionType actionType;

    public TapiActionType ActionType
    {
      get { return actionType; }
      set { actionType = value; }
    }

    /// <summary>
    /// Chains to the full constructor with no error and action None.
    /// </summary>
    public ErrorEventArgs(): this(null, TapiActionType.None)
    {
    }

    public ErrorEventArgs(Exception error, TapiActionType actionType)
    {
      Error = error;     
      ActionType = actionType;
    }

    /// <summary>
    /// Falls back to object's ToString, the type's full name, when there is no error or its message
    /// is empty.
    /// </summary>
    public override string ToString()
    {
      if (Error != null && !string.IsNullOrEmpty(Error.Message))
        return Error.Message;
      return base.ToString();
    }
  }

  public class LogEventArgs : EventArgs
  {
    private string message;
    private string details;
    private TapiActionType actionType;

    public string Message
    {
      get { return message; }
      set { message = value; }
    }

    public string Details
    {
      get { return details; }
      set { details = value; }
    }

    public TapiActionType ActionType
    {
      get { return actionType; }
      set { actionType = value; }
    }

    /// <summary>
    /// Defaults are empty strings rather than null, with action None.
    /// </summary>
    public LogEventArgs() : this(string.Empty, string.Empty, TapiActionType.None)
    {
    }

    public LogEventArgs(string message, string details, TapiActionType actionType)
    {
      Message = message;
      Details = details;
      ActionType = actionType;
    }

    public override string ToString()
    {
      return string.Format("Action Type: {0}, Message: {1}, Details: {2}", ActionType, Message, Details);      
    }
  }
    public class ChangeEventArg : EventArgs
    {
        public string Change;

        public ChangeEventArg(string change)
        {
            Change = change;
        }
    }


}
