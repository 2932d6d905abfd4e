/*
 * Names the TAPI operation an error or log entry belongs to, plus a Privilege level for calls.
 */
using System;

namespace GlobalTAPICommon.Enums
{
  [Serializable]
  public enum TapiActionType
  {
    /// <summary>
    /// None is 1, not 0, so default(TapiActionType) has no name; the event-argument constructors
    /// set None explicitly.
    /// </summary>
    None = 1,
    /// <summary>
    /// These take the values that follow None: Initializing is 2 through GetCallStates at 14; 15 to
    /// 25 have no names.
    /// </summary>
    Initializing, RegisteringTAPI, UpdatingCallStateChanged, DialingCall, RejectingCall, AnsweringCall, AcceptingCall,
    HoldingCall, UnholdCall, TransferCall, Synchronization, GetCallCount, GetCallStates,
    Initialize = 26,
    Register = 27,
    Dial = 28,
    Call = 29,
    Drop = 30,
    Answer = 31,
    Accept = 32,
    Hold = 33,
    Unhold = 34,
    Transfer = 35,
    Terminate = 36,
    Unregister = 37,
    Shutdown = 38,
    CallCount = 39,
    CallState = 40
  }
  [Serializable]
  public enum Privilege
  {
    None = 0,
    Monitor = 1,
    Owner = 2,
    Unknown = 3
  }
}
