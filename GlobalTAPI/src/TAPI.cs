/*
 * Wraps a JulMar.Atapi TapiManager so a host can watch and control telephony lines chosen by their
 * provider info string and address. Registering opens the matching lines, hooks the library's call
 * events and records the registered addresses in Addresses. AdjustAddressStatus keeps a
 * per-address active flag in Addresses as calls connect or go idle. NewCall, CallStateChanged and
 * AddressStatusChanged are raised through InvokeEvent, which drops a repeat of an identical event
 * within DuplicateEventsWindow. Call-control methods find a call by provider, own address and
 * remote number, take owner privilege, then act. An optional timer rebuilds the manager and
 * re-registers the recorded addresses, and failures go to TAPIError, TAPILog or Trace.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Threading;
using JulMar.Atapi;
using HelperLibrary;

using System.Timers;
using GlobalTAPICommon;


namespace GlobalTAPI
{
    /// <summary>
    /// Owns one TapiManager at a time. Construct it, subscribe to the events, then call a
    /// RegisterTAPI overload, because only registered addresses have their events hooked and their
    /// status tracked. The restart timer runs RestartTAPI on a thread-pool thread, so handlers and
    /// fields can be touched from more than one thread; Dispose shuts the manager down and stops
    /// the timer.
    /// </summary>
    public class TAPI : IDisposable
    {
        /// <summary>
        /// RestartTAPI replaces this whole object. Every lookup goes through its Lines array, so
        /// line and address objects found before a restart belong to the old, shut-down manager.
        /// </summary>
        private TapiManager _mgr = new TapiManager("GlobalTAPI");
        /// <summary>
        /// Holds the result of the last Initialize call, made in the constructor or in RestartTAPI.
        /// While it is false, registration returns -1 and provider, line and capability queries
        /// return empty results or null.
        /// </summary>
        private bool InitializedSuccessfully = false;
        /// <summary>
        /// Distinct ProviderInfo strings in the order their lines appear, filled once by
        /// InitializeTAPI; RestartTAPI does not rebuild it.
        /// </summary>
        private ArrayList ProviderNames;
        /// <summary>
        /// Provider of the most recent RegisterTAPI call of either overload, set even when
        /// initialization failed. RestartTAPI looks up every recorded address under this one
        /// provider.
        /// </summary>
        private string ActiveProviderName;
        // Extensions registered through RegisterTAPI(provider), whose lines get NewCall again after a restart.
        private List<string> newCallExtensions = new List<string>();

        /// <summary>
        /// Created only by the constructor that takes a period greater than zero; it fires
        /// repeatedly, and each tick runs RestartTAPI.
        /// </summary>
        private System.Timers.Timer restartTAPITimer = null;

        /// <summary>
        /// Per-address status, keyed by the address string. AdjustAddressStatus reads entries by
        /// indexing with the address, so an address must be added here before its status is
        /// adjusted. RestartTAPI re-registers exactly the keys found here.
        /// </summary>
        private ActiveAddressesStatus Addresses = new ActiveAddressesStatus();

        /// <summary>
        /// Two seconds by default. An event equal to one cached less than this long ago is logged
        /// and not raised; a zero or negative window turns the check off.
        /// </summary>
        private TimeSpan duplicateEventsWindow = new TimeSpan(0, 0, 2);
        public TimeSpan DuplicateEventsWindow
        {
            get { return duplicateEventsWindow; }
            set { duplicateEventsWindow = value; }
        }

        /// <summary>
        /// When false, InvokeEvent raises every event directly and never touches the caches or
        /// locks.
        /// </summary>
        private bool detectDuplicateEvents = true;
        public bool DetectDuplicateEvents
        {
            get { return detectDuplicateEvents; }
            set { detectDuplicateEvents = value; }
        }

        /// <summary>
        /// How many milliseconds InvokeEvent waits for a cache lock; on timeout it raises the event
        /// without the duplicate check.
        /// </summary>
        private int lockMillisecondsTimeout = 3000;
        public int LockMillisecondsTimeout
        {
            get { return lockMillisecondsTimeout; }
            set
            {
                // Negative values become 0, which makes Monitor.TryEnter try once without waiting;
                // left as -1 it would mean waiting forever.
                if (value < 0)
                    value = 0;
                lockMillisecondsTimeout = value;
            }
        }

        /// <summary>
        /// One lock per event kind, so checking duplicates of one kind never waits on another
        /// kind's cache. Monitor locks the wrapped Data object, not the wrapper.
        /// </summary>
        private HelperLibrary.Object<object> lckCachedEventNewCall = new HelperLibrary.Object<object>(new object());
        private HelperLibrary.Object<object> lckCachedEventCallStateChanged = new HelperLibrary.Object<object>(new object());
        private HelperLibrary.Object<object> lckCachedEventAddressStatusChanged = new HelperLibrary.Object<object>(new object());

        /// <summary>
        /// Recently raised events, keyed by the time they were cached. InvokeEvent prunes from the
        /// front and stops at the first entry still inside the window, so it depends on the oldest
        /// entries coming first.
        /// </summary>
        private HelperLibrary.MapArrayList<DateTime, NewCallEventArgsClass> cachedEventNewCall = new HelperLibrary.MapArrayList<DateTime, NewCallEventArgsClass>();
        private HelperLibrary.MapArrayList<DateTime, CallStateChangedEventArgsClass> cachedEventCallStateChanged = new HelperLibrary.MapArrayList<DateTime, CallStateChangedEventArgsClass>();
        private HelperLibrary.MapArrayList<DateTime, AddressStatusChangedEventArgs> cachedEventAddressStatusChanged = new HelperLibrary.MapArrayList<DateTime, AddressStatusChangedEventArgs>();

        /// <summary>
        /// Raised, after the duplicate check, for new calls on lines hooked by
        /// RegisterTAPI(provider) or hooked again by ReregisterTAPI after a restart.
        /// </summary>
        public event EventHandler<NewCallEventArgsClass> NewCall;
        /// <summary>
        /// Raised, after the duplicate check, for each state change reported on a hooked address,
        /// including the changes OnCallStateChanged then ignores for address status.
        /// </summary>
        public event EventHandler<CallStateChangedEventArgsClass> CallStateChanged;
        /// <summary>
        /// Raised when AdjustAddressStatus switches an address between active and inactive, or
        /// moves an active address to another connected call.
        /// </summary>
        public event EventHandler<AddressStatusChangedEventArgs> AddressStatusChanged;
        /// <summary>
        /// Receives the exceptions passed to OnTAPILog; with no subscriber they go to Trace
        /// instead.
        /// </summary>
        public event EventHandler<ErrorEventArgs> TAPIError;
        /// <summary>
        /// Receives informational and warning messages, including skipped duplicates and lock
        /// timeouts; with no subscriber they go to Trace.
        /// </summary>
        public event EventHandler<LogEventArgs> TAPILog;

        /// <summary>
        /// Initializes a new instance of the <see cref="TAPI"/> class.
        /// </summary>
        public TAPI()
        {
            // Starts the manager at once; this constructor sets no restart timer.
            InitializeTAPI();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TAPI"/> class.
        /// </summary>
        /// <param name="restartTAPIPeriodSec">The restart TAPI Period in seconds.</param>
        public TAPI(int restartTAPIPeriodSec)
        {
            // Initialization runs first, and the timer is started even if it failed, so a later
            // tick can retry with a fresh manager.
            InitializeTAPI();

            // restart TAPI every restartTAPIPeriodSec sec
            if (restartTAPIPeriodSec > 0)
            {
                if (restartTAPITimer != null)
                {
                    restartTAPITimer.Dispose();
                    restartTAPITimer = null;
                }
                restartTAPITimer = new System.Timers.Timer();
                // System.Timers.Timer raises Elapsed on a thread-pool thread, so RestartTAPI runs
                // concurrently with callers and with event callbacks.
                restartTAPITimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
                // Interval is in milliseconds: a period of 600 seconds gives 600000.
                restartTAPITimer.Interval = restartTAPIPeriodSec * 1000;
                restartTAPITimer.Start();
            }
        }

        /// <summary>
        /// Line of the last address found by RegisterTAPI(provider, extension) or ReregisterTAPI;
        /// the whole-provider overload leaves it unchanged.
        /// </summary>
        private JulMar.Atapi.TapiLine currentLine;
        public JulMar.Atapi.TapiLine CurrentLine
        {
            get
            {
                return currentLine;
            }
        }

        /// <summary>
        /// Raises method unless an equal event was cached within DuplicateEventsWindow. Under the
        /// lock it prunes stale entries, searches with ExactEquals, removes a match and caches the
        /// new event with the current time; the handler runs after the lock is released. Example
        /// with a 2 s window: an equal event at 0 s is raised, at 1.5 s it is suppressed and its
        /// time refreshed, and at 3 s it is suppressed again because 3 − 1.5 is under 2. A steady
        /// stream of repeats therefore keeps being dropped.
        /// </summary>
        protected void InvokeEvent<T>(HelperLibrary.Object<object> lckCachedEvents, HelperLibrary.MapArrayList<DateTime, T> cachedEvents, EventHandler<T> method, object sender, T e, GlobalTAPICommon.Enums.TapiActionType actionType) where T : GlobalTAPICommon.TAPIBaseEventArgs
        {
            // With no subscribers nothing is cached, so later subscribers are not affected by
            // events raised before they joined.
            if (method == null)
                return;

            // Any of these conditions disables filtering and raises the event as it is, so a null
            // event argument still reaches the handler.
            if (!DetectDuplicateEvents || DuplicateEventsWindow.TotalMilliseconds <= 0 || cachedEvents == null || lckCachedEvents == null || e == null)
            {
                method(sender, e);
                return;
            }

            // Read once so that the prune test and the new cache key use the same instant.
            DateTime now = DateTime.Now;
            bool foundDuplicate = false;
            bool lockTaken = false;

            // lockTaken becomes true only if the lock was acquired, and only then is Monitor.Exit
            // called.
            System.Threading.Monitor.TryEnter(lckCachedEvents.Data, LockMillisecondsTimeout, ref lockTaken);
            if (lockTaken)
            {
                try
                {
                    // Drops entries older than the window from the front. With 2 s, an entry
                    // cached at 10.0 s is removed at 12.5 s, but an entry at 11.0 s stops the
                    // loop.
                    while (cachedEvents.Count > 0)
                    {
                        if (now.Subtract(cachedEvents[0].Key) > DuplicateEventsWindow)
                            cachedEvents.RemoveAt(0);
                        else
                            break;
                    }

                    // index ends at the position of the first equal entry and is used only when a
                    // match was found.
                    int index = 0;
                    foreach (HelperLibrary.MapItem<DateTime, T> eve in cachedEvents)
                    {
                        if (e.ExactEquals(eve.Value))
                        {
                            foundDuplicate = true;
                            break;
                        }
                        index++;
                    }

                    // The match is removed and re-added below with the new time, so the window
                    // restarts from the latest repeat rather than from the first occurrence.
                    if (foundDuplicate)
                        cachedEvents.RemoveAt(index);

                    // Every event checked here is cached, whether it ends up raised or suppressed.
                    cachedEvents.BinaryAdd(now, e);
                }
                finally
                {
                    System.Threading.Monitor.Exit(lckCachedEvents.Data);
                }

                // Decided after the lock is released, so a slow or re-entrant handler cannot hold
                // up other threads' duplicate checks.
                if (foundDuplicate)
                    OnTAPILog(String.Format("Warning: Ignoring redundent event: {0}", method.ToString()), e.ToString(), actionType);
                else
                    method(sender, e);
            }
            else
            {
                // The lock could not be taken in time. The event is raised without being cached,
                // and the warning goes to TAPILog.
                OnTAPILog(String.Format("Warning: timeout to check duplicates for event: {0}. Anyway, the event will be invoked.", method.ToString()), e.ToString(), actionType);
                method(sender, e);
            }
        }
        /// <summary>
        /// Called when [timed event].
        /// </summary>
        /// <param name="source">The source of the event.</param>
        /// <param name="e">The <see cref="System.Timers.ElapsedEventArgs"/> instance containing the event data.</param>
        private void OnTimedEvent(object source, ElapsedEventArgs e)
        {
            // An exception from a restart is written to Trace instead of escaping the timer
            // callback; TAPIError sees only what ReregisterTAPI reports itself.
            try
            {
                RestartTAPI();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(HelperLibrary.ExceptionEx.ToStringRecursive(ex));
            }
        }


        /// <summary>
        /// Initializes the TAPI.
        /// </summary>
        private void InitializeTAPI()
        {
            // Initialize returns false when the manager cannot start, and the flag then gates
            // every later call.
            InitializedSuccessfully = _mgr.Initialize();
            if (InitializedSuccessfully)
            {
                // A fresh list on every call, though only the constructors call this method.
                this.ProviderNames = new ArrayList();

                // ArrayList.Contains compares strings by value, so each provider appears once, in
                // the order of its first line.
                for (int i = 0; i < _mgr.Lines.Length; i++)
                {
                    if (!ProviderNames.Contains(_mgr.Lines[i].Capabilities.ProviderInfo))
                    {
                        ProviderNames.Add(_mgr.Lines[i].Capabilities.ProviderInfo);
                    }
                }
            }
            else
            {
                // During construction no handler can be subscribed yet, so this failure reaches
                // Trace rather than TAPIError.
                OnTAPILog(new Exception("Failed to initialize TAPI Manager."), GlobalTAPICommon.Enums.TapiActionType.Initializing);
            }
        }



        /// <summary>
        /// Called when [TAPI log].
        /// </summary>
        /// <param name="ex">The ex.</param>
        /// <param name="actionType">Type of the action.</param>
        protected void OnTAPILog(Exception ex, GlobalTAPICommon.Enums.TapiActionType actionType)
        {
            // A null exception is ignored without any output.
            if (ex == null)
                return;

            // If a TAPIError handler throws, both the original exception and the handler's
            // exception go to Trace, so neither is lost.
            if (TAPIError != null)
            {
                try
                {
                    TAPIError(this, new GlobalTAPICommon.ErrorEventArgs(ex, actionType));
                }
                catch (Exception inner)
                {
                    System.Diagnostics.Trace.WriteLine(ExceptionEx.PrintExceptionRec(ex));
                    System.Diagnostics.Trace.WriteLine(ExceptionEx.PrintExceptionRec(inner));
                }
            }
            else
            {
                // With no subscriber the whole exception chain is written to Trace.
                System.Diagnostics.Trace.WriteLine(ExceptionEx.PrintExceptionRec(ex));
            }
        }
        /// <summary>
        /// Called when [TAPI log].
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="actionType">Type of the action.</param>
        protected void OnTAPILog(string message, GlobalTAPICommon.Enums.TapiActionType actionType)
        {
            // Delegates with empty details.
            OnTAPILog(message, String.Empty, actionType);
        }
        /// <summary>
        /// Called when [TAPI log].
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="details">Details.</param>
        /// <param name="actionType">Type of the action.</param>
        protected void OnTAPILog(string message, string details, GlobalTAPICommon.Enums.TapiActionType actionType)
        {
            // Empty messages are dropped, so details alone never produce a log entry.
            if (String.IsNullOrEmpty(message))
                return;

            GlobalTAPICommon.LogEventArgs e = new GlobalTAPICommon.LogEventArgs(message, details, actionType);

            // Same fallback as the exception overload: if the TAPILog handler throws, or there is
            // no handler, the entry goes to Trace.
            if (TAPILog != null)
            {
                try
                {
                    TAPILog(this, e);
                }
                catch (Exception inner)
                {
                    System.Diagnostics.Trace.WriteLine(e.ToString());
                    System.Diagnostics.Trace.WriteLine(ExceptionEx.PrintExceptionRec(inner));
                }
            }
            else
            {
                System.Diagnostics.Trace.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Gets the TAPI line capabilities.
        /// </summary>
        /// <param name="ProviderInfo">The Provider info.</param>
        /// <returns></returns>
        public JulMar.Atapi.LineCapabilities GetTAPILineCapabilities(string ProviderInfo)
        {
            // Returns the capabilities of the first line whose ProviderInfo equals the argument
            // exactly. Returns null when no line matches or the manager did not start.
            if (InitializedSuccessfully)
            {
                for (int i = 0; i < _mgr.Lines.Length; i++)
                {
                    if (_mgr.Lines[i].Capabilities.ProviderInfo == ProviderInfo)
                        return _mgr.Lines[i].Capabilities;
                }
            }

            return null;
        }
        /// <summary>
        /// Shutdowns this instance.
        /// </summary>
        public void Shutdown()
        {
            // When initialization failed nothing is done here, the timer included; Dispose
            // disposes the timer in every case.
            if (InitializedSuccessfully)
            {
                _mgr.Shutdown();
                if (restartTAPITimer != null)
                {
                    restartTAPITimer.Dispose();
                    restartTAPITimer = null;
                }
            }
        }

        /// <summary>
        /// Gets the TAPI providers names.
        /// </summary>
        /// <returns>List of TAPI provider Info used by the current PC.</returns>
        public ArrayList GetTAPIProvidersNames()
        {
            // Returns the cached list itself, not a copy, so a caller's changes show up in later
            // calls; before a successful start an empty list is returned.
            if (InitializedSuccessfully && ProviderNames != null)
            {
                return ProviderNames;
            }
            else
            {
                return new ArrayList();
            }
        }

        /// <summary>
        /// Gets the TSP lines.
        /// </summary>
        /// <param name="tspName">Name of the TSP.</param>
        /// <returns>List of TapiLine objects of the given TSP.</returns>
        public ArrayList GetTspLines(string tspName)
        {
            // Always a new list. It stays empty when the manager did not start or the name is
            // empty, and otherwise holds every line whose ProviderInfo matches exactly.
            ArrayList TspLines = new ArrayList();

            if (!InitializedSuccessfully || String.IsNullOrEmpty(tspName))
                return TspLines;

            foreach (TapiLine line in _mgr.Lines)
            {
                if (line.Capabilities.ProviderInfo == tspName)
                {
                    TspLines.Add(line);
                }
            }

            return TspLines;
        }
        /// <summary>
        /// Registers the TAPI.
        /// </summary>
        /// <param name="ProviderName">Name of the provider.</param>
        /// <param name="Extension">The extension.</param>
        /// <returns></returns>
        public int RegisterTAPI(string ProviderName, string Extension)
        {
            // Collects a trace of the search, which is logged only when no matching address is
            // found.
            StringBuilder sb = new StringBuilder();
            // Recorded before the initialization check, so RestartTAPI uses this provider even
            // when this call returns -1.
            ActiveProviderName = ProviderName;
            if (!InitializedSuccessfully)
                return -1;

            // Returns 1 when the address is found and opened, 0 when no line of the provider has
            // it, and -1 when the manager did not start or a step threw.
            int ObjCounter = 0;

            try
            {
                sb.AppendLine(string.Format("Looking for Provider: {0} and Extension: {1}", ProviderName, Extension));

                // look for the correct line
                TapiLine line;

                // Lines and addresses are scanned in order and the first exact address match wins;
                // the same address on a later line is ignored.
                for (int j = 0; j < this._mgr.Lines.Length; j++)
                {
                    line = this._mgr.Lines[j];
                    if (line.Capabilities.ProviderInfo == ProviderName)
                    {
                        // go thru the addresses
                        for (int i = 0; i < line.Addresses.Length; i++)
                        {

                            if (line.Addresses[i].Address == Extension)
                            {
                                sb.AppendLine(string.Format("Found Provider: {0} and Extension: {1}", ProviderName, Extension));

                                // Both fields are set before the line is opened, so they point at
                                // this address even if opening then throws and -1 is returned.
                                currentLine = line;
                                currentExtension = line.Addresses[i];

                                try
                                {
                                    // The line is first opened for all media modes it reports. On
                                    // a TapiException the error is logged and the line is opened
                                    // for DataModem only; if that second open also throws, the
                                    // outer catch returns -1.
                                    line.Open(line.Capabilities.MediaModes);
                                }
                                catch (JulMar.Atapi.TapiException ex)
                                {
                                    OnTAPILog(ex, GlobalTAPICommon.Enums.TapiActionType.RegisteringTAPI);
                                    line.Open(MediaModes.DataModem);
                                }

                                // Only state changes of this one address are hooked. This overload
                                // never hooks NewCall, so NewCall is not raised for it.
                                line.Addresses[i].CallStateChanged += OnCallStateChanged;
                                // Added before AdjustAddressStatus, which indexes Addresses by
                                // this address.
                                Addresses.AddAddress(line.Addresses[i].Address);
                                // Sets the active flag from calls already present on the address,
                                // which may raise AddressStatusChanged straight away.
                                AdjustAddressStatus(line.Addresses[i]);
                                ObjCounter++;

                                return ObjCounter;
                            }
                        }
                    }
                }

                // Reached only when no address matched; the search trace goes into the details.
                OnTAPILog("Registered TAPI Log. Provider: " + ProviderName + " Extension: " + Extension, sb.ToString(), GlobalTAPICommon.Enums.TapiActionType.RegisteringTAPI);
                return ObjCounter;
            }
            catch (Exception ex)
            {
                // The original exception is kept as the inner exception.
                OnTAPILog(new Exception("Failed to register TAPI. Provider: " + ProviderName + " Extension: " + Extension, ex), GlobalTAPICommon.Enums.TapiActionType.RegisteringTAPI);
                return -1;
            }
        }

        public int RegisterTAPI(string ProviderName)
        {
            StringBuilder sb = new StringBuilder();
            ActiveProviderName = ProviderName;
            if (!InitializedSuccessfully)
                return -1;

            // Counts the addresses hooked across all opened lines: two matching lines with three
            // and one addresses give 4. A result of -1 means the manager did not start or an
            // unexpected exception occurred.
            int ObjCounter = 0;

            try
            {
                sb.AppendLine(string.Format("Looking for Provider: {0}", ProviderName));

                TapiLine line;

                // Unlike the single-extension overload, this opens every line of the provider, not
                // just the first match.
                for (int j = 0; j < this._mgr.Lines.Length; j++)
                {
                    line = this._mgr.Lines[j];
                    if (line.Capabilities.ProviderInfo == ProviderName)
                    {
                        try
                        {
                            try
                            {
                                // Same fallback as above: all reported media modes first, then
                                // DataModem after a TapiException.
                                line.Open(line.Capabilities.MediaModes);
                            }
                            catch (JulMar.Atapi.TapiException ex)
                            {
                                OnTAPILog(new JulMar.Atapi.TapiException(String.Format("Failed to open Provider: {0}, Line: {1}, Media Modes: {2}.", ProviderName, line.Name, line.Capabilities.MediaModes.ToString()), ex.Error, ex), GlobalTAPICommon.Enums.TapiActionType.RegisteringTAPI);
                                line.Open(JulMar.Atapi.MediaModes.DataModem);
                            }
                            // NewCall is only hooked when the open succeeds, and only in this
                            // overload (a restart hooks it again for these addresses).
                            line.NewCall += TAPI_NewCall;

                            sb.AppendLine(string.Format("Found Provider: {0}, Line: {1}, Addresses Count: {2}", ProviderName, line.Name, line.Addresses.Length));
                        }
                        catch (JulMar.Atapi.TapiException ex)
                        {
                            OnTAPILog(new JulMar.Atapi.TapiException(String.Format("Failed to reopen Provider: {0}, Line: {1}, Media Modes: {2}", ProviderName, line.Name, JulMar.Atapi.MediaModes.DataModem), ex.Error, ex), GlobalTAPICommon.Enums.TapiActionType.RegisteringTAPI);
                            continue;
                        }

                        // go thru the addresses
                        for (int i = 0; i < line.Addresses.Length; i++)
                        {
                            // Each address is hooked for CallStateChanged, given a status entry,
                            // listed in newCallExtensions so that a restart hooks NewCall on its
                            // line again, and then checked for status. This order is needed
                            // because AdjustAddressStatus reads the entry.
                            line.Addresses[i].CallStateChanged += OnCallStateChanged;
                            Addresses.AddAddress(line.Addresses[i].Address);
                            newCallExtensions.Add(line.Addresses[i].Address);
                            AdjustAddressStatus(line.Addresses[i]);
                            ObjCounter++;
                        }
                    }
                }

                // Logged on success, with the per-line trace as details.
                OnTAPILog("Registered TAPI. Provider: " + ProviderName, sb.ToString(), GlobalTAPICommon.Enums.TapiActionType.RegisteringTAPI);
                return ObjCounter;
            }
            catch (Exception ex)
            {
                // If an exception occurs after some lines were hooked, -1 is returned, but those
                // lines stay open and hooked.
                OnTAPILog(new Exception("Failed to register TAPI. Provider: " + ProviderName, ex), GlobalTAPICommon.Enums.TapiActionType.RegisteringTAPI);
                return -1;
            }
        }


        /// <summary>
        /// Called when [call state changed].
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The <see cref="CallStateEventArgs"/> instance containing the event data.</param>
        private void OnCallStateChanged(object sender, CallStateEventArgs e)
        {
            // Handles state changes on hooked addresses. A thrown exception is only traced and
            // never rethrown into the library's callback.
            try
            {
                // The forwarded event is built before any filtering, so subscribers see every
                // transition, including those that leave the address status alone.
                if (this.CallStateChanged != null)
                {
                    // CallCount is the number of calls the address has in a connected or held
                    // state at this moment.
                    GlobalTAPICommon.CallStateChangedEventArgsClass TAPIEvent = CreateCallStateChangedEventArgsClass(e, GetCallCount(e.Call));

                    InvokeEvent(this.lckCachedEventCallStateChanged, this.cachedEventCallStateChanged, this.CallStateChanged, sender, TAPIEvent, GlobalTAPICommon.Enums.TapiActionType.UpdatingCallStateChanged);
                }
                // we're only interested in callstate changing.
                if ((e.OldCallState & (CallState.Offering | CallState.Proceeding)) != 0 && (e.CallState & CallState.Idle) != 0)
                {
                    return;
                }
                // Status is re-checked only when the state actually changed and the new state has
                // no hold flag, so putting a call on hold keeps the address active.
                if (e.CallState != e.OldCallState && (e.CallState & (CallState.OnHold | CallState.OnHoldPendingConference | CallState.OnHoldPendingTransfer)) == 0)
                {
                    // A call leaving hold for Connected or Conferenced is skipped as well: OnHold
                    // to Connected is ignored, while Connected to Idle and OnHold to Idle go
                    // through.
                    if ((e.OldCallState & (CallState.OnHold | CallState.OnHoldPendingConference | CallState.OnHoldPendingTransfer)) == 0 || (e.CallState & (CallState.Connected | CallState.Conferenced)) == 0)
                    {
                        // This overload decides from this one call only, unlike the address
                        // overload used at registration and restart.
                        AdjustAddressStatus(e.Call);
                    }
                }
            }
            catch (Exception exp)
            {
                System.Diagnostics.Trace.WriteLine(HelperLibrary.ExceptionEx.ToStringRecursive(exp));
            }
        }

        /// <summary>
        /// New calls the specified sender.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="NewCallEventArgs"/> instance containing the event data.</param>
        private void TAPI_NewCall(object sender, NewCallEventArgs e)
        {
            // Only lines hooked by RegisterTAPI(provider), or hooked again by ReregisterTAPI,
            // reach this handler; exceptions are only traced.
            try
            {
                if (NewCall != null)
                {
                    GlobalTAPICommon.NewCallEventArgsClass TAPIEvent = CreateNewCallEventArgsClass(e, GetCallCount(e.Call));

                    // The action type passed here only tags the duplicate and timeout log entries.
                    InvokeEvent(this.lckCachedEventNewCall, this.cachedEventNewCall, this.NewCall, sender, TAPIEvent, GlobalTAPICommon.Enums.TapiActionType.UpdatingCallStateChanged);
                }
            }
            catch (Exception exp)
            {
                System.Diagnostics.Trace.WriteLine(HelperLibrary.ExceptionEx.ToStringRecursive(exp));
            }
        }

        /// <summary>
        /// checks the TAPI address if it is registered.
        /// </summary>
        /// <param name="address">Extension Number.</param>
        /// <returns></returns>
        public bool ContainsAddress(string address)
        {
            // True only for addresses added by a RegisterTAPI call since construction; RestartTAPI
            // keeps the same set.
            return Addresses.ContainsAddress(address);
        }

        /// <summary>
        /// Gets the name of the remote party.
        /// </summary>
        /// <param name="tapiCall">The tapi connection.</param>
        /// <returns></returns>
        private string GetRemotePartyName(JulMar.Atapi.TapiCall tapiCall)
        {
            // When the call's own address equals CallerId, this side placed the call, so the
            // called party is the remote one; otherwise the caller is.
            if (tapiCall.Address.Address == tapiCall.CallerId)
            {
                // If either the name or the number is missing, the two are joined without
                // parentheses. No name with 5551234567 gives 555-123-4567, while the name
                // Reception with 2015550100 gives Reception (201-555-0100).
                if (String.IsNullOrEmpty(tapiCall.CalledName) || String.IsNullOrEmpty(tapiCall.CalledId))
                {
                    return tapiCall.CalledName + FormatPhoneNumber(tapiCall.CalledId);
                }
                return tapiCall.CalledName + " (" + FormatPhoneNumber(tapiCall.CalledId) + ")";
            }
            else
            {
                if (String.IsNullOrEmpty(tapiCall.CallerName) || String.IsNullOrEmpty(tapiCall.CallerId))
                {
                    return tapiCall.CallerName + FormatPhoneNumber(tapiCall.CallerId);
                }
                return tapiCall.CallerName + " (" + FormatPhoneNumber(tapiCall.CallerId) + ")";
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is caller.
        /// </summary>
        /// <param name="tapiCall">The tapi call.</param>
        /// <returns></returns>
        private bool GetIsCaller(JulMar.Atapi.TapiCall tapiCall)
        {
            // Exact string comparison, so a CallerId written differently from the address, for
            // example with a prefix, counts as not the caller.
            if (tapiCall.Address.Address == tapiCall.CallerId)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Formats the phone number.
        /// </summary>
        /// <param name="phoneNumber">The phone number.</param>
        /// <returns></returns>
        private string FormatPhoneNumber(string phoneNumber)
        {
            // Groups only the last ten characters as 3-3-4; the characters are not checked to be
            // digits.
            string PhoneNumber = "";
            // Ten characters are split in place: 5551234567 becomes 555-123-4567.
            if (phoneNumber.Length == 10)
            {
                PhoneNumber = String.Format("{0}-{1}-{2}",
                    phoneNumber.Substring(0, 3),
                    phoneNumber.Substring(3, 3),
                    phoneNumber.Substring(6));
            }
            // For international numbers
            else if (phoneNumber.Length == 11)
            {
                // The first character is dropped: 15551234567 becomes 555-123-4567.
                int startIndex = phoneNumber.Length - 10;
                PhoneNumber = String.Format("{0}-{1}-{2}",
                    phoneNumber.Substring(startIndex, 3),
                    phoneNumber.Substring(startIndex + 3, 3),
                    phoneNumber.Substring(startIndex + 6));
            }
            else if (phoneNumber.Length > 11)
            {
                // Everything before the last ten characters is kept as a prefix followed by a
                // space: 445551234567 becomes 44 555-123-4567.
                int startIndex = phoneNumber.Length - 10;
                PhoneNumber = String.Format("{0} {1}-{2}-{3}",
                    phoneNumber.Substring(0, startIndex),
                    phoneNumber.Substring(startIndex, 3),
                    phoneNumber.Substring(startIndex + 3, 3),
                    phoneNumber.Substring(startIndex + 6));
            }
            else
            {
                // Numbers shorter than ten characters, such as extension 201, are returned
                // unchanged, and an empty string stays empty.
                PhoneNumber = phoneNumber;
            }

            return PhoneNumber;
        }

        /// <summary>
        /// Restarts the TAPI.
        /// </summary>
        /// <returns></returns>
        private bool RestartTAPI()
        {
            // The old manager is shut down only if it had started; a manager that failed to start
            // is simply replaced.
            if (InitializedSuccessfully)
                _mgr.Shutdown();
            // A new manager is created on every tick, and line, address and call objects from the
            // old one are no longer found by lookups.
            _mgr = new JulMar.Atapi.TapiManager("GlobalTAPI");
            // If this fails, the flag stays false and every gated method returns its
            // not-initialized result until a later tick succeeds.
            InitializedSuccessfully = _mgr.Initialize();
            if (InitializedSuccessfully)
            {
                // Only addresses added through AddAddress are re-registered, so the whole-provider
                // registration is restored per address; ReregisterTAPI hooks NewCall again on the
                // lines of those addresses.
                foreach (string Extension in Addresses.AddressesStatus.Keys)
                {
                    // Stays null unless the address is found, because ReregisterTAPI sets the out
                    // value first.
                    JulMar.Atapi.TapiAddress rAddress = null;
                    // Every address is looked up under ActiveProviderName. The return value is not
                    // checked, and an address that is not found is only logged by ReregisterTAPI.
                    ReregisterTAPI(ActiveProviderName, Extension, out rAddress);

                    if (rAddress != null)
                        AdjustAddressStatus(rAddress);
                }
            }
            // The timer callback ignores this result.
            return InitializedSuccessfully;
        }


        /// <summary>
        /// Adjust address status
        /// </summary>
        private void AdjustAddressStatus(JulMar.Atapi.TapiCall call)
        {
            // Decides the address's active flag from this one call. Connected or Conferenced makes
            // the address active, Idle makes it inactive, and other states leave it unchanged.
            // Each change stores the call as the address's Call and in currentCall.
            bool isCaller;
            string remotePartyName = "";

            JulMar.Atapi.TapiAddress tempAddress = call.Address;

            isCaller = GetIsCaller(call);
            remotePartyName = GetRemotePartyName(call);

            // Exact comparison, so a state value that carries other flags besides Connected does
            // not count as connected here.
            if (call.CallState == CallState.Connected || call.CallState == CallState.Conferenced)
            {
                // The address is already active, so either the same call has a possibly new remote
                // name, or a different call has taken over.
                if (Addresses.AddressesStatus[tempAddress.Address].IsActive)
                {
                    // Call objects are compared by reference. The same call only updates the
                    // stored remote name and raises nothing.
                    if (Addresses.AddressesStatus[tempAddress.Address].Call == call)
                    {
                        if (Addresses.AddressesStatus[tempAddress.Address].RemotePartyName == remotePartyName)
                            return;

                        Addresses.AddressesStatus[tempAddress.Address].RemotePartyName = remotePartyName;
                        return;
                    }
                    //Device was in an active call, now is in another call.
                    currentCall = call;
                    // The different connected call replaces the stored one, and
                    // AddressStatusChanged is raised with the active flag still true.
                    Addresses.AddressesStatus[tempAddress.Address].Call = call;
                    Addresses.AddressesStatus[tempAddress.Address].IsCaller = isCaller;
                    Addresses.AddressesStatus[tempAddress.Address].RemotePartyName = remotePartyName;

                    // The event carries the new call's details and the current count of connected
                    // and held calls.
                    if (AddressStatusChanged != null)
                    {
                        AddressStatusChangedEventArgs TAPIEvent = new AddressStatusChangedEventArgs(
                            call.Id, tempAddress.Address, GlobalTAPICommon.Enums.AddressStatusChangeType.CallState,
                            true, isCaller, remotePartyName,
                            (GlobalTAPICommon.Enums.CallOrigins)call.CallOrigin, (GlobalTAPICommon.Enums.CallReasons)call.CallReason, (GlobalTAPICommon.Enums.CallState)call.CallState,
                            call.CallerId, call.CallerName, call.CalledId, call.CalledName,
                            GetCallCount(call));

                        InvokeEvent(this.lckCachedEventAddressStatusChanged, this.cachedEventAddressStatusChanged, this.AddressStatusChanged, this, TAPIEvent, GlobalTAPICommon.Enums.TapiActionType.UpdatingCallStateChanged);
                    }
                    return;
                }
                else
                {
                    // Transition from inactive to active.
                    Addresses.AddressesStatus[tempAddress.Address].IsActive = true;
                    currentCall = call;
                    Addresses.AddressesStatus[tempAddress.Address].Call = call;
                    Addresses.AddressesStatus[tempAddress.Address].IsCaller = isCaller;
                    Addresses.AddressesStatus[tempAddress.Address].RemotePartyName = remotePartyName;

                    if (AddressStatusChanged != null)
                    {
                        AddressStatusChangedEventArgs TAPIEvent = new AddressStatusChangedEventArgs(
                            call.Id, tempAddress.Address, GlobalTAPICommon.Enums.AddressStatusChangeType.CallState,
                            true, isCaller, remotePartyName,
                            (GlobalTAPICommon.Enums.CallOrigins)call.CallOrigin, (GlobalTAPICommon.Enums.CallReasons)call.CallReason, (GlobalTAPICommon.Enums.CallState)call.CallState,
                            call.CallerId, call.CallerName, call.CalledId, call.CalledName,
                            GetCallCount(call));

                        InvokeEvent(this.lckCachedEventAddressStatusChanged, this.cachedEventAddressStatusChanged, this.AddressStatusChanged, this, TAPIEvent, GlobalTAPICommon.Enums.TapiActionType.UpdatingCallStateChanged);
                    }
                    return;
                }
            }
            else if ((call.CallState & (JulMar.Atapi.CallState.Idle)) != 0)
            {
                // Only this call is examined, so the address is marked inactive here whatever its
                // other calls are doing.
                Addresses.AddressesStatus[tempAddress.Address].IsActive = false;
                currentCall = call;
                Addresses.AddressesStatus[tempAddress.Address].Call = call;
                Addresses.AddressesStatus[tempAddress.Address].IsCaller = isCaller;
                Addresses.AddressesStatus[tempAddress.Address].RemotePartyName = remotePartyName;

                // The event is skipped when the state also carries a hold flag; the status fields
                // are updated either way.
                if (AddressStatusChanged != null && (call.CallState & (CallState.OnHold | CallState.OnHoldPendingConference | CallState.OnHoldPendingTransfer)) == 0)
                {
                    AddressStatusChangedEventArgs TAPIEvent = new AddressStatusChangedEventArgs(
                            call.Id, tempAddress.Address, GlobalTAPICommon.Enums.AddressStatusChangeType.CallState,
                            false, isCaller, remotePartyName,
                            (GlobalTAPICommon.Enums.CallOrigins)call.CallOrigin, (GlobalTAPICommon.Enums.CallReasons)call.CallReason, (GlobalTAPICommon.Enums.CallState)call.CallState,
                            call.CallerId, call.CallerName, call.CalledId, call.CalledName,
                            GetCallCount(call));

                    InvokeEvent(this.lckCachedEventAddressStatusChanged, this.cachedEventAddressStatusChanged, this.AddressStatusChanged, this, TAPIEvent, GlobalTAPICommon.Enums.TapiActionType.UpdatingCallStateChanged);
                }

                return;
            }
            else
            {
                if (Addresses.AddressesStatus[tempAddress.Address].IsActive) // Busy or Unavailable State
                {
                    if ((call.CallState & (CallState.OnHold | CallState.OnHoldPendingConference | CallState.OnHoldPendingTransfer)) != 0)
                        return;

                    if ((call.CallState & (JulMar.Atapi.CallState.Idle)) == 0)
                        return;


                    Addresses.AddressesStatus[tempAddress.Address].IsActive = false;

                    if (AddressStatusChanged != null)
                    {
                        AddressStatusChangedEventArgs TAPIEvent = new AddressStatusChangedEventArgs(
                            Addresses.AddressesStatus[tempAddress.Address].Call.Id, tempAddress.Address, GlobalTAPICommon.Enums.AddressStatusChangeType.CallState,
                            false, Addresses.AddressesStatus[tempAddress.Address].IsCaller, Addresses.AddressesStatus[tempAddress.Address].RemotePartyName,
                            (GlobalTAPICommon.Enums.CallOrigins)Addresses.AddressesStatus[tempAddress.Address].Call.CallOrigin, (GlobalTAPICommon.Enums.CallReasons)Addresses.AddressesStatus[tempAddress.Address].Call.CallReason, (GlobalTAPICommon.Enums.CallState)Addresses.AddressesStatus[tempAddress.Address].Call.CallState,
                            Addresses.AddressesStatus[tempAddress.Address].Call.CallerId, Addresses.AddressesStatus[tempAddress.Address].Call.CallerName, Addresses.AddressesStatus[tempAddress.Address].Call.CalledId, Addresses.AddressesStatus[tempAddress.Address].Call.CalledName,
                            GetCallCount(call));

                        InvokeEvent(this.lckCachedEventAddressStatusChanged, this.cachedEventAddressStatusChanged, this.AddressStatusChanged, this, TAPIEvent, GlobalTAPICommon.Enums.TapiActionType.UpdatingCallStateChanged);
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Adjust address status
        /// </summary>
        private void AdjustAddressStatus(JulMar.Atapi.TapiAddress tempAddress)
        {
            // Examines the address's calls in order and stops at the first one that is Connected,
            // Conferenced or Idle, handling it as the call overload does; later calls are not
            // looked at.
            bool isCaller;
            string remotePartyName = "";
            for (int i = 0; i < tempAddress.Calls.Length; i++)
            {
                isCaller = GetIsCaller(tempAddress.Calls[i]);
                remotePartyName = GetRemotePartyName(tempAddress.Calls[i]);

                if (tempAddress.Calls[i].CallState == CallState.Connected || tempAddress.Calls[i].CallState == CallState.Conferenced)
                {
                    if (Addresses.AddressesStatus[tempAddress.Address].IsActive)
                    {
                        // Same reference check as the call overload: for an unchanged call, only
                        // the name is refreshed.
                        if (Addresses.AddressesStatus[tempAddress.Address].Call == tempAddress.Calls[i])
                        {
                            if (Addresses.AddressesStatus[tempAddress.Address].RemotePartyName == remotePartyName)
                                return;

                            Addresses.AddressesStatus[tempAddress.Address].RemotePartyName = remotePartyName;
                            return;
                        }
                        // Another connected call becomes the stored call, and the event is raised
                        // with the active flag true.
                        currentCall = tempAddress.Calls[i];
                        Addresses.AddressesStatus[tempAddress.Address].Call = tempAddress.Calls[i];
                        Addresses.AddressesStatus[tempAddress.Address].IsCaller = isCaller;
                        Addresses.AddressesStatus[tempAddress.Address].RemotePartyName = remotePartyName;

                        if (AddressStatusChanged != null)
                        {
                            AddressStatusChangedEventArgs TAPIEvent = new AddressStatusChangedEventArgs(
                                tempAddress.Calls[i].Id, tempAddress.Address, GlobalTAPICommon.Enums.AddressStatusChangeType.CallState,
                                true, isCaller, remotePartyName,
                                (GlobalTAPICommon.Enums.CallOrigins)tempAddress.Calls[i].CallOrigin, (GlobalTAPICommon.Enums.CallReasons)tempAddress.Calls[i].CallReason, (GlobalTAPICommon.Enums.CallState)tempAddress.Calls[i].CallState,
                                tempAddress.Calls[i].CallerId, tempAddress.Calls[i].CallerName, tempAddress.Calls[i].CalledId, tempAddress.Calls[i].CalledName,
                                GetCallCount(currentCall, tempAddress.Address));

                            InvokeEvent(this.lckCachedEventAddressStatusChanged, this.cachedEventAddressStatusChanged, this.AddressStatusChanged, this, TAPIEvent, GlobalTAPICommon.Enums.TapiActionType.UpdatingCallStateChanged);
                        }
                        return;
                    }
                    else
                    {
                        // An inactive address becomes active with this call.
                        Addresses.AddressesStatus[tempAddress.Address].IsActive = true;
                        currentCall = tempAddress.Calls[i];
                        Addresses.AddressesStatus[tempAddress.Address].Call = tempAddress.Calls[i];
                        Addresses.AddressesStatus[tempAddress.Address].IsCaller = isCaller;
                        Addresses.AddressesStatus[tempAddress.Address].RemotePartyName = remotePartyName;

                        if (AddressStatusChanged != null)
                        {
                            AddressStatusChangedEventArgs TAPIEvent = new AddressStatusChangedEventArgs(
                                tempAddress.Calls[i].Id, tempAddress.Address, GlobalTAPICommon.Enums.AddressStatusChangeType.CallState,
                                true, isCaller, remotePartyName,
                                (GlobalTAPICommon.Enums.CallOrigins)tempAddress.Calls[i].CallOrigin, (GlobalTAPICommon.Enums.CallReasons)tempAddress.Calls[i].CallReason, (GlobalTAPICommon.Enums.CallState)tempAddress.Calls[i].CallState,
                                tempAddress.Calls[i].CallerId, tempAddress.Calls[i].CallerName, tempAddress.Calls[i].CalledId, tempAddress.Calls[i].CalledName,
                                GetCallCount(currentCall, tempAddress.Address));

                            InvokeEvent(this.lckCachedEventAddressStatusChanged, this.cachedEventAddressStatusChanged, this.AddressStatusChanged, this, TAPIEvent, GlobalTAPICommon.Enums.TapiActionType.UpdatingCallStateChanged);
                        }
                        return;
                    }
                }
                else if ((tempAddress.Calls[i].CallState & (CallState.Idle)) != 0)
                {
                    // An idle call found before any connected one marks the address inactive, even
                    // if a later call in the list is connected.
                    Addresses.AddressesStatus[tempAddress.Address].IsActive = false;
                    currentCall = tempAddress.Calls[i];
                    Addresses.AddressesStatus[tempAddress.Address].Call = tempAddress.Calls[i];
                    Addresses.AddressesStatus[tempAddress.Address].IsCaller = isCaller;
                    Addresses.AddressesStatus[tempAddress.Address].RemotePartyName = remotePartyName;
                    if (AddressStatusChanged != null && (tempAddress.Calls[i].CallState & (CallState.OnHold | CallState.OnHoldPendingConference | CallState.OnHoldPendingTransfer)) == 0)
                    {
                        AddressStatusChangedEventArgs TAPIEvent = new AddressStatusChangedEventArgs(
                            tempAddress.Calls[i].Id, tempAddress.Address, GlobalTAPICommon.Enums.AddressStatusChangeType.CallState,
                            false, isCaller, remotePartyName,
                            (GlobalTAPICommon.Enums.CallOrigins)tempAddress.Calls[i].CallOrigin, (GlobalTAPICommon.Enums.CallReasons)tempAddress.Calls[i].CallReason, (GlobalTAPICommon.Enums.CallState)tempAddress.Calls[i].CallState,
                            tempAddress.Calls[i].CallerId, tempAddress.Calls[i].CallerName, tempAddress.Calls[i].CalledId, tempAddress.Calls[i].CalledName,
                            GetCallCount(currentCall, tempAddress.Address));

                        InvokeEvent(this.lckCachedEventAddressStatusChanged, this.cachedEventAddressStatusChanged, this.AddressStatusChanged, this, TAPIEvent, GlobalTAPICommon.Enums.TapiActionType.UpdatingCallStateChanged);
                    }

                    return;
                }
            }

            // No call was connected, conferenced or idle, for example because the connected call
            // has left the address's list. An address still marked active is set inactive, and the
            // event reuses the stored call's details because no current call qualifies.
            if (Addresses.AddressesStatus[tempAddress.Address].IsActive) // Busy or Unavailable State
            {
                // The flag is cleared before the hold check, so a stored call that is now on hold
                // marks the address inactive without raising an event.
                Addresses.AddressesStatus[tempAddress.Address].IsActive = false;

                if ((Addresses.AddressesStatus[tempAddress.Address].Call.CallState & (CallState.OnHold | CallState.OnHoldPendingConference | CallState.OnHoldPendingTransfer)) != 0)
                    return;

                if (AddressStatusChanged != null)
                {
                    AddressStatusChangedEventArgs TAPIEvent = new AddressStatusChangedEventArgs(
                        Addresses.AddressesStatus[tempAddress.Address].Call.Id, tempAddress.Address, GlobalTAPICommon.Enums.AddressStatusChangeType.CallState,
                        false, Addresses.AddressesStatus[tempAddress.Address].IsCaller, Addresses.AddressesStatus[tempAddress.Address].RemotePartyName,
                        (GlobalTAPICommon.Enums.CallOrigins)Addresses.AddressesStatus[tempAddress.Address].Call.CallOrigin, (GlobalTAPICommon.Enums.CallReasons)Addresses.AddressesStatus[tempAddress.Address].Call.CallReason, (GlobalTAPICommon.Enums.CallState)Addresses.AddressesStatus[tempAddress.Address].Call.CallState,
                        Addresses.AddressesStatus[tempAddress.Address].Call.CallerId, Addresses.AddressesStatus[tempAddress.Address].Call.CallerName, Addresses.AddressesStatus[tempAddress.Address].Call.CalledId, Addresses.AddressesStatus[tempAddress.Address].Call.CalledName,
                        GetCallCount(Addresses.AddressesStatus[tempAddress.Address].Call, tempAddress.Address));

                    InvokeEvent(this.lckCachedEventAddressStatusChanged, this.cachedEventAddressStatusChanged, this.AddressStatusChanged, this, TAPIEvent, GlobalTAPICommon.Enums.TapiActionType.UpdatingCallStateChanged);
                }
                return;
            }
        }

        /// <summary>
        /// Reregisters the TAPI.
        /// </summary>
        /// <param name="ProviderName">Name of the provider.</param>
        /// <param name="Extension">The extension.</param>
        /// <param name="RegisterdAddress">The registerd address.</param>
        /// <returns></returns>
        private int ReregisterTAPI(string ProviderName, string Extension, out JulMar.Atapi.TapiAddress RegisterdAddress)
        {
            // Search trace, logged only when the address is not found.
            StringBuilder sb = new StringBuilder();

            // Set first so that every early return and the catch leave it null.
            RegisterdAddress = null;
            if (!InitializedSuccessfully)
                return -1;

            // Returns 1 when the address is found and opened, 0 when it is not found, and -1 when
            // the manager did not start or a step threw.
            int ObjCounter = 0;

            try
            {
                //get address
                sb.AppendLine(string.Format("Looking for Provider: {0} and Extension: {1}", ProviderName, Extension));

                // look for correct line
                TapiLine line;

                // Same first-match search and open-with-fallback as RegisterTAPI(provider,
                // extension). Addresses is not touched, since the address is already a key there.
                for (int j = 0; j < this._mgr.Lines.Length; j++)
                {
                    line = this._mgr.Lines[j];
                    if (line.Capabilities.ProviderInfo == ProviderName)
                    {
                        // go thru the addresses
                        for (int i = 0; i < line.Addresses.Length; i++)
                        {

                            if (line.Addresses[i].Address == Extension)
                            {
                                sb.AppendLine(string.Format("Found Provider: {0} and Extension: {1}", ProviderName, Extension));

                                // Also moves currentLine and currentExtension to this address, so
                                // after a restart they refer to the last address re-registered.
                                currentLine = line;
                                currentExtension = line.Addresses[i];

                                try
                                {
                                    line.Open(line.Capabilities.MediaModes);
                                }
                                catch (JulMar.Atapi.TapiException ex)
                                {
                                    OnTAPILog(ex, GlobalTAPICommon.Enums.TapiActionType.RegisteringTAPI);
                                    line.Open(MediaModes.DataModem);
                                }

                                // Hooked on the address object of the new manager.
                                line.Addresses[i].CallStateChanged += OnCallStateChanged;
                                // Unhooked first, so a line with several addresses raises NewCall once.
                                if (newCallExtensions.Contains(Extension))
                                {
                                    line.NewCall -= TAPI_NewCall;
                                    line.NewCall += TAPI_NewCall;
                                }
                                // Returned so that RestartTAPI can re-check the status of this
                                // address.
                                RegisterdAddress = line.Addresses[i];
                                ObjCounter++;

                                return ObjCounter;
                            }
                        }
                    }
                }
                // Reached only when the address was not found under this provider.
                OnTAPILog("Registered TAPI. Provider: " + ProviderName + " Extension: " + Extension, sb.ToString(), GlobalTAPICommon.Enums.TapiActionType.RegisteringTAPI);
                return ObjCounter;
            }
            catch (Exception ex)
            {
                OnTAPILog(new Exception("Failed to register TAPI. Provider: " + ProviderName + " Extension: " + Extension, ex), GlobalTAPICommon.Enums.TapiActionType.RegisteringTAPI);
                return -1;
            }
        }


        /// <summary>
        /// Find Tapi Address based on provider name and address
        /// </summary>
        /// <param name="providerName"></param>
        /// <param name="from"></param>
        /// <returns></returns>
        protected List<TapiAddress> FindTapiAddress(string providerName, string from)
        {
            // Collects every address on every line of the provider whose address string matches,
            // in line order, and returns an empty list when either argument is empty. The
            // initialization flag is not checked here.
            List<TapiAddress> addresses = new List<TapiAddress>();
            if (String.IsNullOrEmpty(providerName) || String.IsNullOrEmpty(from) || this._mgr == null)
                return addresses;

            // look for correct line
            for (int j = 0; j < this._mgr.Lines.Length; j++)
            {
                TapiLine line = this._mgr.Lines[j];

                if (line.Capabilities.ProviderInfo != providerName)
                    continue;

                // go thru the addresses
                for (int i = 0; i < line.Addresses.Length; i++)
                {
                    if (line.Addresses[i].Address != from)
                        continue;

                    addresses.Add(line.Addresses[i]);
                }
            }

            return addresses;
        }

        /// <summary>
        /// Find Tapi Call based on provider name and address
        /// </summary>
        /// <param name="providerName"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        protected List<TapiCall> FindTapiCall(string providerName, string from, string to)
        {
            // Collects calls on the from address whose remote side is to in either direction:
            // CalledId for outgoing calls, CallerId for incoming ones. From 201 with to 5550100
            // matches both a call 201 placed to 5550100 and a call 5550100 placed to 201.
            List<TapiCall> calls = new List<TapiCall>();
            if (String.IsNullOrEmpty(providerName) || String.IsNullOrEmpty(from) || String.IsNullOrEmpty(to) || this._mgr == null)
                return calls;

            // look for correct line
            for (int j = 0; j < this._mgr.Lines.Length; j++)
            {
                TapiLine line = this._mgr.Lines[j];

                if (line.Capabilities.ProviderInfo != providerName)
                    continue;

                // go thru the addresses
                for (int i = 0; i < line.Addresses.Length; i++)
                {
                    if (line.Addresses[i].Address != from)
                        continue;

                    foreach (TapiCall call in line.Addresses[i].Calls)
                    {
                        if (call.Address.Address != from)
                            continue;

                        if (call.CalledId == to || call.CallerId == to)
                        {
                            calls.Add(call);
                        }
                    }
                }
            }

            return calls;
        }

        /// <summary>
        /// Find Tapi Call based on provider name and address
        /// </summary>
        /// <param name="providerName"></param>
        /// <param name="from"></param>
        /// <param name="callId"></param>
        /// <returns></returns>
        protected List<TapiCall> FindTapiCall(string providerName, string from, int callId)
        {
            // Collects calls with this Id on the from address of the provider. callId is not
            // validated, and an unknown Id yields an empty list.
            List<TapiCall> calls = new List<TapiCall>();
            if (String.IsNullOrEmpty(providerName) || String.IsNullOrEmpty(from) || this._mgr == null)
                return calls;

            // look for correct line
            for (int j = 0; j < this._mgr.Lines.Length; j++)
            {
                TapiLine line = this._mgr.Lines[j];

                if (line.Capabilities.ProviderInfo != providerName)
                    continue;

                // go thru the addresses
                for (int i = 0; i < line.Addresses.Length; i++)
                {
                    if (line.Addresses[i].Address != from)
                        continue;

                    foreach (TapiCall call in line.Addresses[i].Calls)
                    {
                        if (call.Id == callId)
                        {
                            calls.Add(call);
                        }
                    }
                }
            }

            return calls;
        }

        /// <summary>
        /// Try-pattern wrapper. Any exception from Dial, including the argument checks, is logged
        /// to TAPIError with Dial's message on top and the provider, address and number in the
        /// inner chain, and false is returned.
        /// </summary>
        public bool TryDial(string providerName, string from, string to)
        {
            try
            {
                Dial(providerName, from, to);
                return true;
            }
            catch (Exception ex)
            {
                OnTAPILog(new Exception(ex.Message, new Exception(String.Format("Failed to dial {2} for provider: {0} with address: {1}", providerName, from, to), ex)), GlobalTAPICommon.Enums.TapiActionType.DialingCall);
                return false;
            }
        }
        /// <summary>
        /// Dial.
        /// </summary>
        /// <param name="providerName"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        public void Dial(string providerName, string from, string to)
        {
            // A null or empty argument throws NullReferenceException with a message naming the
            // missing parameter.
            if (String.IsNullOrEmpty(providerName))
                throw new NullReferenceException("Dial is failed, ProviderName parameter is required.");
            if (String.IsNullOrEmpty(from))
                throw new NullReferenceException("Dial is failed, From parameter is required.");
            if (String.IsNullOrEmpty(to))
                throw new NullReferenceException("Dial is failed, To parameter is required.");


            // Several addresses can match when the same address string exists on more than one
            // line of the provider.
            List<TapiAddress> addresses = FindTapiAddress(providerName, from);
            if (addresses == null || addresses.Count == 0)
                throw new ArgumentException(String.Format("Dial is failed, could not find provider: {0} with address: {1}", providerName, from));

            foreach (TapiAddress address in addresses)
            {
                // The first matching address whose capabilities allow dialing places the call;
                // later addresses are not tried.
                if (address != null && address.Capabilities.CallFeatures.CanDial)
                {
                    // The created call is not kept here; MakeCall is the method that stores its
                    // call in currentCall.
                    address.MakeCall(to);
                    OnTAPILog(String.Format("Dialed {2} for address: {1}", providerName, from, to), GlobalTAPICommon.Enums.TapiActionType.DialingCall);
                    return;
                }
            }

            // Thrown when matching addresses exist but none of them can dial.
            throw new Exception(String.Format("Dial is not supported for Provider: {0} with address: {1}", providerName, from));
        }


        /// <summary>
        /// Same wrapper as TryDial, tagged RejectingCall in the log.
        /// </summary>
        public bool TryDropCall(string providerName, string from, string to)
        {
            try
            {
                DropCall(providerName, from, to);
                return true;
            }
            catch (Exception ex)
            {
                OnTAPILog(new Exception(ex.Message, new Exception(String.Format("Failed to drop a call for provider: {0} with a call from: {1} to: {2}", providerName, from, to), ex)), GlobalTAPICommon.Enums.TapiActionType.RejectingCall);
                return false;
            }
        }
        /// <summary>
        /// Drop Call.
        /// </summary>
        /// <param name="providerName"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        public void DropCall(string providerName, string from, string to)
        {
            if (String.IsNullOrEmpty(providerName))
                throw new NullReferenceException("Drop call is failed, ProviderName parameter is required.");
            if (String.IsNullOrEmpty(from))
                throw new NullReferenceException("Drop call is failed, From parameter is required.");
            if (String.IsNullOrEmpty(to))
                throw new NullReferenceException("Drop call is failed, To parameter is required.");


            // Matches calls on the from address whose remote number is to in either direction, so
            // a drop works for incoming and outgoing calls alike.
            List<TapiCall> calls = FindTapiCall(providerName, from, to);
            if (calls == null || calls.Count == 0)
                throw new ArgumentException(String.Format("Drop call is failed, could not find provider: {0} with a call from: {1} to: {2}", providerName, from, to));

            foreach (TapiCall call in calls)
            {
                // The first matching call that can be dropped is dropped; other calls between the
                // same parties are left alone.
                if (call != null && call.Features.CanDrop)
                {
                    // Owner privilege is requested first. If that fails it is only logged, and
                    // Drop is still attempted.
                    AdjustCallPrivilege(call);
                    call.Drop();
                    OnTAPILog(String.Format("Dropped a call between {1} and {2}", providerName, from, to), GlobalTAPICommon.Enums.TapiActionType.RejectingCall);
                    return;
                }
            }

            throw new Exception(String.Format("Drop call is not supported for provider: {0} with a call from: {1} to: {2}", providerName, from, to));
        }


        /// <summary>
        /// Same wrapper as TryDial, tagged AnsweringCall in the log.
        /// </summary>
        public bool TryAnswerCall(string providerName, string from, string to)
        {
            try
            {
                AnswerCall(providerName, from, to);
                return true;
            }
            catch (Exception ex)
            {
                OnTAPILog(new Exception(ex.Message, new Exception(String.Format("Failed to answer a call for provider: {0} with a call from: {1} to: {2}", providerName, from, to), ex)), GlobalTAPICommon.Enums.TapiActionType.AnsweringCall);
                return false;
            }
        }
        /// <summary>
        /// Answer Call.
        /// By the time we get this call, we should know if we are able to answer (can be represented as a button somewhere).
        /// </summary>
        /// <param name="providerName"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        public void AnswerCall(string providerName, string from, string to)
        {
            if (String.IsNullOrEmpty(providerName))
                throw new NullReferenceException("Answer call is failed, ProviderName parameter is required.");
            if (String.IsNullOrEmpty(from))
                throw new NullReferenceException("Answer call is failed, From parameter is required.");
            if (String.IsNullOrEmpty(to))
                throw new NullReferenceException("Answer call is failed, To parameter is required.");


            List<TapiCall> calls = FindTapiCall(providerName, from, to);
            if (calls == null || calls.Count == 0)
                throw new ArgumentException(String.Format("Answer call is failed, could not find provider: {0} with a call from: {1} to: {2}", providerName, from, to));

            foreach (TapiCall call in calls)
            {
                // Answers the first matching call whose features allow it; other matches are left
                // untouched.
                if (call != null && call.Features.CanAnswer)
                {
                    // As in DropCall, a failed privilege change is logged and the answer is still
                    // attempted.
                    AdjustCallPrivilege(call);
                    call.Answer();
                    OnTAPILog(String.Format("Answered a call between {1} and {2}", providerName, from, to), GlobalTAPICommon.Enums.TapiActionType.AnsweringCall);
                    return;
                }
            }

            throw new Exception(String.Format("Answer call is not supported for provider: {0} with a call from: {1} to: {2}", providerName, from, to));
        }

        /// <summary>
        /// Same wrapper as TryDial, tagged AcceptingCall in the log.
        /// </summary>
        public bool TryAcceptCall(string providerName, string from, string to)
        {
            try
            {
                AcceptCall(providerName, from, to);
                return true;
            }
            catch (Exception ex)
            {
                OnTAPILog(new Exception(ex.Message, new Exception(String.Format("Failed to accept a call for provider: {0} with a call from: {1} to: {2}", providerName, from, to), ex)), GlobalTAPICommon.Enums.TapiActionType.AcceptingCall);
                return false;
            }
        }
        /// <summary>
        /// Accept Call.
        /// By the time we get this call, we should know if we are able to answer (can be represented as a button somewhere).
        /// </summary>
        /// <param name="providerName"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        public void AcceptCall(string providerName, string from, string to)
        {
            if (String.IsNullOrEmpty(providerName))
                throw new NullReferenceException("Accept call is failed, ProviderName parameter is required.");
            if (String.IsNullOrEmpty(from))
                throw new NullReferenceException("Accept call is failed, From parameter is required.");
            if (String.IsNullOrEmpty(to))
                throw new NullReferenceException("Accept call is failed, To parameter is required.");


            List<TapiCall> calls = FindTapiCall(providerName, from, to);
            if (calls == null || calls.Count == 0)
                throw new ArgumentException(String.Format("Accept call is failed, could not find provider: {0} with a call from: {1} to: {2}", providerName, from, to));

            foreach (TapiCall call in calls)
            {
                // Accepts the first matching call that reports CanAccept, after requesting owner
                // privilege.
                if (call != null && call.Features.CanAccept)
                {
                    AdjustCallPrivilege(call);
                    call.Accept();
                    OnTAPILog(String.Format("Accepted a call between {1} and {2}", providerName, from, to), GlobalTAPICommon.Enums.TapiActionType.AcceptingCall);
                    return;
                }
            }

            throw new Exception(String.Format("Accept call is not supported for provider: {0} with a call from: {1} to: {2}", providerName, from, to));
        }


        /// <summary>
        /// Same wrapper as TryDial, tagged HoldingCall in the log.
        /// </summary>
        public bool TryHoldCall(string providerName, string from, string to)
        {
            try
            {
                HoldCall(providerName, from, to);
                return true;
            }
            catch (Exception ex)
            {
                this.OnTAPILog(new Exception(ex.Message, new Exception(String.Format("Failed to put a call on hold for provider: {0} with a call from: {1} to: {2}", providerName, from, to), ex)), GlobalTAPICommon.Enums.TapiActionType.HoldingCall);
                return false;
            }
        }
        /// <summary>
        /// Hold Call.
        /// By the time we get this call, we should know if we are able to hold (can be represented as a button somewhere).
        /// </summary>
        /// <param name="providerName"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        public void HoldCall(string providerName, string from, string to)
        {
            if (String.IsNullOrEmpty(providerName))
                throw new NullReferenceException("Hold call is failed, ProviderName parameter is required.");
            if (String.IsNullOrEmpty(from))
                throw new NullReferenceException("Hold call is failed, From parameter is required.");
            if (String.IsNullOrEmpty(to))
                throw new NullReferenceException("Hold call is failed, To parameter is required.");


            List<TapiCall> calls = FindTapiCall(providerName, from, to);
            if (calls == null || calls.Count == 0)
                throw new ArgumentException(String.Format("Hold call is failed, could not find provider: {0} with a call from: {1} to: {2}", providerName, from, to));

            foreach (TapiCall call in calls)
            {
                // No CanHold check is made. The first matching call is put on hold, and any
                // exception from Hold reaches the caller, where TryHoldCall turns it into false.
                if (call != null)
                {
                    AdjustCallPrivilege(call);
                    call.Hold();
                    OnTAPILog(String.Format("Hold a call between {1} and {2}", providerName, from, to), GlobalTAPICommon.Enums.TapiActionType.HoldingCall);
                    return;
                }
            }

            throw new Exception(String.Format("Hold call is not supported for provider: {0} with a call from: {1} to: {2}", providerName, from, to));
        }


        /// <summary>
        /// Returns true once the unhold request has started, not when it completes; the outcome is
        /// logged later from the callback.
        /// </summary>
        public bool TryUnholdCall(string providerName, string from, string to)
        {
            try
            {
                UnholdCall(providerName, from, to);
                return true;
            }
            catch (Exception ex)
            {
                OnTAPILog(new Exception(ex.Message, new Exception(String.Format("Failed to unhold a call for provider: {0} with a call from: {1} to: {2}", providerName, from, to), ex)), GlobalTAPICommon.Enums.TapiActionType.UnholdCall);
                return false;
            }
        }
        /// <summary>
        /// Unhold Call.
        /// By the time we get this call, we should know if we are able to unhold (can be repesented as a button somewhere).
        /// </summary>
        /// <param name="providerName"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        public void UnholdCall(string providerName, string from, string to)
        {
            if (String.IsNullOrEmpty(providerName))
                throw new NullReferenceException("Unhold call is failed, ProviderName parameter is required.");
            if (String.IsNullOrEmpty(from))
                throw new NullReferenceException("Unhold call is failed, From parameter is required.");
            if (String.IsNullOrEmpty(to))
                throw new NullReferenceException("Unhold call is failed, To parameter is required.");


            List<TapiCall> calls = FindTapiCall(providerName, from, to);
            if (calls == null || calls.Count == 0)
                throw new ArgumentException(String.Format("Unhold call is failed, could not find provider: {0} with a call from: {1} to: {2}", providerName, from, to));

            foreach (TapiCall call in calls)
            {
                if (call != null)
                {
                    AdjustCallPrivilege(call);
                    // The unhold runs asynchronously and this method returns right after starting
                    // it. The callback ends the operation and logs either success or a
                    // TapiException as an error.
                    call.BeginUnhold(delegate(IAsyncResult ar)
                    {
                        try
                        {
                            // EndUnhold rethrows a failure of the operation, which the catch below
                            // turns into a TAPIError entry.
                            call.EndUnhold(ar);
                            OnTAPILog(String.Format("Unhold a call between {1} and {2}", providerName, from, to), GlobalTAPICommon.Enums.TapiActionType.UnholdCall);
                        }
                        catch (TapiException ex)
                        {
                            OnTAPILog(new TapiException(String.Format("Failed to unhold a call for provider: {0} with a call from: {1} to: {2}", providerName, from, to), ex.Error, ex), GlobalTAPICommon.Enums.TapiActionType.UnholdCall);
                        }

                        return;
                    }, null);
                    return;
                }
            }

            throw new Exception(String.Format("Unhold call is not supported for provider: {0} with a call from: {1} to: {2}", providerName, from, to));
        }


        public bool TryTransferCall(string providerName, string from, string to, string transferTo)
        {
            try
            {
                TransferCall(providerName, from, to, transferTo);
                return true;
            }
            catch (Exception ex)
            {
                OnTAPILog(new Exception(ex.Message, new Exception(String.Format("Failed to transfer a call for provider: {0} from: {1} to: {2} and transfer to: {3}", providerName, from, to, transferTo), ex)), GlobalTAPICommon.Enums.TapiActionType.TransferCall);
                return false;
            }
        }
        /// <summary>
        /// Transfer Call.
        /// By the time we get this call, we should know if we are able to transfer.
        /// </summary>
        /// <param name="providerName"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <param name="transferTo"></param>
        /// <returns></returns>
        public void TransferCall(string providerName, string from, string to, string transferTo)
        {
            if (String.IsNullOrEmpty(providerName))
                throw new NullReferenceException("Transfer is failed, ProviderName parameter is required.");
            if (String.IsNullOrEmpty(from))
                throw new NullReferenceException("Transfer is failed, From parameter is required.");
            if (String.IsNullOrEmpty(to))
                throw new NullReferenceException("Transfer is failed, To parameter is required.");
            if (String.IsNullOrEmpty(transferTo))
                throw new NullReferenceException("Transfer is failed, TransferTo parameter is required.");


            // The call to transfer is found by its remote party to, not by transferTo.
            List<TapiCall> calls = FindTapiCall(providerName, from, to);
            if (calls == null || calls.Count == 0)
                throw new ArgumentException(String.Format("Transfer is failed, could not find provider: {0} with a call from: {1} to: {2}", providerName, from, to));

            foreach (TapiCall call in calls)
            {
                if (call != null)
                {
                    // A privilege failure is only logged, and the transfer is still attempted on
                    // the first matching call.
                    AdjustCallPrivilege(call);
                    // NOTE: According to tapi documentation, the condition: Features.CanTransfer should be checked before blind or consultation transfer.
                    // However, i have found that this condition is not reliable since some tsps return false for blind transfer even if they support it.
                    call.BlindTransfer(transferTo, 0);
                    OnTAPILog(String.Format("Transfered a call between {1} and {2} to {3}", providerName, from, to, transferTo), GlobalTAPICommon.Enums.TapiActionType.TransferCall);
                    return;
                }
            }

            throw new Exception(String.Format("Transfer is not supported for provider: {0} with a call from: {1} to: {2}", providerName, from, to));
        }


        /// <summary>
        /// Adjust Call Privilege.
        /// </summary>
        /// <param name="_call"></param>
        /// <returns></returns>
        private bool AdjustCallPrivilege(TapiCall _call)
        {
            // A null call is reported as a failure without logging.
            if (_call == null)
                return false;

            try
            {
                // In TAPI only the owner of a call may control it, for example to answer or drop
                // it; a handle with monitor privilege can only observe.
                _call.Privilege = Privilege.Owner;
                return true;
            }
            catch (ObjectDisposedException ex)
            {
                // A disposed call and a TAPI refusal are both logged under Synchronization and
                // reported as false; other exceptions propagate to the caller.
                OnTAPILog(new ObjectDisposedException("Cannot take the owner privilege of Address: " + _call.Address.Address, ex), GlobalTAPICommon.Enums.TapiActionType.Synchronization);
                return false;
            }
            catch (TapiException ex)
            {
                OnTAPILog(new TapiException("Cannot take the owner privilege of Address: " + _call.Address.Address, ex.Error, ex), GlobalTAPICommon.Enums.TapiActionType.Synchronization);
                return false;
            }
        }


        /// <summary>
        /// Makes the call.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <returns></returns>
        public TapiCall MakeCall(string address)
        {
            // Places the call from currentExtension, the address chosen by the extension
            // registration or by a restart. Without one, nothing is dialed and the previous
            // currentCall is returned, possibly null.
            try
            {
                if (currentExtension != null)
                {
                    // currentCall is replaced only when MakeCall succeeds; on an exception it
                    // keeps its old value and null is returned.
                    currentCall = currentExtension.MakeCall(address);
                }
                return currentCall;
            }
            catch (Exception ex)
            {
                OnTAPILog(ex, GlobalTAPICommon.Enums.TapiActionType.UpdatingCallStateChanged);
                return null;
            }
        }

        /// <summary>
        /// Makes a Dial Call.
        /// </summary>
        /// <param name="address">The address. This is the address TAPI is registered.</param>
        /// <returns></returns>
        public TapiCall MakeDial(string address)
        {
            // Creates a call to address as MakeCall does, then dials the same address string again
            // on the new call if that call supports dialing.
            try
            {
                if (currentExtension != null)
                {
                    currentCall = currentExtension.MakeCall(address);
                    if (currentCall.Features.CanDial)
                    {
                        // Syntax:  Dial(key), words are "D", "W" and digits 0 to 9
                        // D waits for dial tone
                        // W waits for another tone (not dial)
                        currentCall.Dial(address, 0);
                    }
                }
                return currentCall;
            }
            catch (Exception ex)
            {
                OnTAPILog(ex, GlobalTAPICommon.Enums.TapiActionType.DialingCall);
                return null;
            }
        }

        /// <summary>
        /// Drop Call. This is a client side drop call, does not consider address.
        /// </summary>
        public void DropCall()
        {
            // Works on currentCall, which AdjustAddressStatus and MakeCall overwrite, so it may be
            // a call on any registered address. Privilege is not adjusted here, and nothing
            // happens when the call cannot be dropped.
            if (currentCall != null)
            {
                if (currentCall.Features.CanDrop) { currentCall.Drop(); }
            }
        }

        /// <summary>
        /// Accept Call. This is a client side accept call, does not consider address.
        /// </summary>
        public void AcceptCall()
        {
            // Same rules as the parameterless DropCall: currentCall only, no privilege change, and
            // nothing happens without CanAccept.
            if (currentCall != null)
            {
                if (currentCall.Features.CanAccept) { currentCall.Accept(); }
            }
        }

        /// <summary>
        /// The last call touched by AdjustAddressStatus on any registered address, by MakeCall or
        /// MakeDial, or set through the property. It is written from event and timer threads as
        /// well as by callers.
        /// </summary>
        private TapiCall currentCall;

        /// <summary>
        /// Gets or sets the current call.
        /// </summary>
        /// <value>The current call.</value>
        public TapiCall CurrentCall
        {
            get { return currentCall; }
            set { currentCall = value; }
        }

        /// <summary>
        /// Address used by MakeCall and MakeDial; set only by the extension overload of
        /// RegisterTAPI and by ReregisterTAPI.
        /// </summary>
        private TapiAddress currentExtension;

        /// <summary>
        /// Gets the extensions.
        /// </summary>
        /// <param name="providerName">Name of the provider.</param>
        /// <returns></returns>
        public List<string> GetExtensions(string providerName)
        {
            // Lists every address of every line of the provider, so an address shared by two lines
            // appears twice. The initialization flag is not checked, and any exception yields an
            // empty list after logging.
            try
            {
                List<string> extensions = new List<string>();
                for (int j = 0; j < this._mgr.Lines.Length; j++)
                {
                    TapiLine line = this._mgr.Lines[j];
                    if (line.Capabilities.ProviderInfo == providerName)
                    {
                        for (int i = 0; i < line.Addresses.Length; i++)
                        {
                            extensions.Add(line.Addresses[i].Address);
                        }
                    }
                }
                return extensions;
            }
            catch (Exception ex)
            {
                OnTAPILog(new Exception("Failed to get Extension. Provider: " + providerName, ex), GlobalTAPICommon.Enums.TapiActionType.Synchronization);
                return new List<string>();
            }
        }

        /// <summary>
        /// Calculates total number of calls in all 
        /// addresses active state
        /// </summary>
        private int GetCallCount(JulMar.Atapi.TapiCall call)
        {
            // A null call, or a call without an address, counts as 0.
            if (call == null || call.Address == null)
                return 0;

            return GetCallCount(call, call.Address.Address);
        }

        /// <summary>
        /// Gets the call count based on Call Object and Address.
        /// </summary>
        /// <param name="call"></param>
        /// <param name="address"></param>
        /// <returns></returns>
        private int GetCallCount(JulMar.Atapi.TapiCall call, string address)
        {
            // The provider comes from the call's line, while the address is passed separately.
            if (call == null || call.Line == null || call.Line.Capabilities == null)
                return 0;

            return GetCallCount(call.Line.Capabilities.ProviderInfo, address);
        }

        /// <summary>
        /// Gets the call count.
        /// </summary>
        /// <param name="providerName">Name of the provider.</param>
        /// <param name="address">The address.</param>
        /// <returns></returns>
        public int GetCallCount(string providerName, string address)
        {
            try
            {
                // Empty arguments give 0, as does an address that is not found; exceptions are
                // logged and also give 0.
                if (this._mgr == null || String.IsNullOrEmpty(providerName) || String.IsNullOrEmpty(address))
                    return 0;

                for (int j = 0; j < this._mgr.Lines.Length; j++)
                {
                    TapiLine line = this._mgr.Lines[j];
                    // Only the first line holding the address is counted.
                    if (line.Capabilities.ProviderInfo == providerName)
                    {
                        for (int i = 0; i < line.Addresses.Length; i++)
                        {
                            if (line.Addresses[i].Address == address)
                            {
                                // Counts the calls in a connected, conferenced or held state, so
                                // one connected call and one held call give 2; offering and idle
                                // calls are not counted.
                                JulMar.Atapi.TapiCall[] calls = line.Addresses[i].FindCallsByCallState(JulMar.Atapi.CallState.Connected | JulMar.Atapi.CallState.OnHold | JulMar.Atapi.CallState.Conferenced | JulMar.Atapi.CallState.OnHoldPendingConference | JulMar.Atapi.CallState.OnHoldPendingTransfer);
                                if (calls != null)
                                    return calls.Length;
                                else
                                    return 0;
                            }
                        }
                    }
                }

                return 0;
            }
            catch (Exception ex)
            {
                OnTAPILog(new Exception("Failed to get call count. Provider: " + providerName + " Extension: " + address, ex), GlobalTAPICommon.Enums.TapiActionType.GetCallCount);
                return 0;
            }
        }

        /// <summary>
        /// Gets the call state.
        /// </summary>
        /// <param name="providerName">Name of the provider.</param>
        /// <param name="extension">The extension.</param>
        /// <param name="callId">The call id.</param>
        /// <returns></returns>
        public GlobalTAPICommon.NewCallEventArgsClass GetCallState(string providerName, string extension, int callId)
        {
            // Three outcomes are possible. The first is the details of the first call with this
            // Id. The second, when no call matches, is a placeholder with the Id, Idle state,
            // Unknown origin, reason and privilege, and empty features. The third is null after an
            // exception.
            try
            {
                List<TapiCall> tapiCalls = FindTapiCall(providerName, extension, callId);

                if (tapiCalls != null && tapiCalls.Count > 0)
                {
                    TapiCall call = tapiCalls[0];

                    // Privilege is mapped by enum name through Enum.Parse, so a library privilege
                    // name missing from the common enum throws and ends in the null result.
                    return new NewCallEventArgsClass(call.Id, call.CallerId, call.CallerName, call.CalledId, call.CalledName,
                        (GlobalTAPICommon.Enums.CallOrigins)call.CallOrigin, (GlobalTAPICommon.Enums.CallReasons)call.CallReason, (GlobalTAPICommon.Enums.CallState)call.CallState, (GlobalTAPICommon.Enums.Privilege)Enum.Parse(typeof(GlobalTAPICommon.Enums.Privilege), call.Privilege.ToString()),
                        CreateCallCapability(call.Features), call.Address.Address,
                        GetCallCount(providerName, extension));
                }
                else
                {
                    return new NewCallEventArgsClass(callId, null, null, null, null,
                        GlobalTAPICommon.Enums.CallOrigins.Unknown, GlobalTAPICommon.Enums.CallReasons.Unknown, GlobalTAPICommon.Enums.CallState.Idle, GlobalTAPICommon.Enums.Privilege.Unknown,
                        new GlobalTAPICommon.CallCapability(), null, GetCallCount(providerName, extension));
                }
            }
            catch (Exception ex)
            {
                OnTAPILog(new Exception("Failed to get call state. Provider: " + providerName + " Extension: " + extension + " CallId: " + callId, ex), GlobalTAPICommon.Enums.TapiActionType.GetCallStates);
                return null;
            }
        }

        /// <summary>
        /// Builds a temporary instance with its own manager just to read capabilities, so it needs
        /// no registered instance; returns null when the provider has no line.
        /// </summary>
        public static HelperLibrary.PropertyExpander GetPropertyExpanderOfTAPILineCapabilities(string tspProvider)
        {
            HelperLibrary.PropertyExpander pe = null;

            TAPI tapi = new TAPI();
            JulMar.Atapi.LineCapabilities lc = tapi.GetTAPILineCapabilities(tspProvider);
            if (lc != null)
            {
                pe = new HelperLibrary.PropertyExpander(lc);
                pe.IgnoredProperties = new string[] { "AvailableDeviceClasses", "DeviceSpecificData" };
            }
            // The temporary manager is shut down before returning, while the expander still wraps
            // the capability object read from it.
            tapi.Shutdown();

            return pe;
        }

        /// <summary>
        /// CallState and OldState come from the event arguments, not from the call, so they
        /// describe this transition even if the call has since moved on.
        /// </summary>
        internal GlobalTAPICommon.CallStateChangedEventArgsClass CreateCallStateChangedEventArgsClass(JulMar.Atapi.CallStateEventArgs e, int callCount)
        {
            return new GlobalTAPICommon.CallStateChangedEventArgsClass()
            {
                CallId = e.Call.Id,
                CallerId = e.Call.CallerId,
                CallerName = e.Call.CallerName,
                CalledId = e.Call.CalledId,
                CalledName = e.Call.CalledName,
                CallOrigin = (GlobalTAPICommon.Enums.CallOrigins)e.Call.CallOrigin,
                CallReason = (GlobalTAPICommon.Enums.CallReasons)e.Call.CallReason,
                CallState = (GlobalTAPICommon.Enums.CallState)e.CallState,
                OldState = (GlobalTAPICommon.Enums.CallState)e.OldCallState,
                CallFeatures = CreateCallCapability(e.Call.Features),
                Address = e.Call.Address.Address,
                CallCount = callCount
            };
        }

        /// <summary>
        /// Here the state is read from the call, while privilege comes from the event and is mapped
        /// by enum name. A name missing from the common enum throws, and TAPI_NewCall catches the
        /// exception and raises nothing.
        /// </summary>
        internal GlobalTAPICommon.NewCallEventArgsClass CreateNewCallEventArgsClass(JulMar.Atapi.NewCallEventArgs e, int callCount)
        {
            return new GlobalTAPICommon.NewCallEventArgsClass()
            {
                CallId = e.Call.Id,
                CallerId = e.Call.CallerId,
                CallerName = e.Call.CallerName,
                CalledId = e.Call.CalledId,
                CalledName = e.Call.CalledName,
                CallOrigin = (GlobalTAPICommon.Enums.CallOrigins)e.Call.CallOrigin,
                CallReason = (GlobalTAPICommon.Enums.CallReasons)e.Call.CallReason,
                CallState = (GlobalTAPICommon.Enums.CallState)e.Call.CallState,
                Privilege = (GlobalTAPICommon.Enums.Privilege)Enum.Parse(typeof(GlobalTAPICommon.Enums.Privilege), e.Privilege.ToString()),
                CallFeatures = CreateCallCapability(e.Call.Features),
                Address = e.Call.Address.Address,
                CallCount = callCount
            };
        }

        /// <summary>
        /// Copies seven feature flags; features not listed here are not passed to subscribers.
        /// </summary>
        internal GlobalTAPICommon.CallCapability CreateCallCapability(JulMar.Atapi.CallFeatureSet features)
        {
            return new GlobalTAPICommon.CallCapability()
            {
                CanAccept = features.CanAccept, CanAnswer = features.CanAnswer,
                CanBlindTransfer = features.CanBlindTransfer, CanDial = features.CanDial, CanDrop = features.CanDrop,
                CanHold = features.CanHold, CanUnhold = features.CanUnhold
            };
        }

        public void Dispose()
        {
            // Shutdown acts only after a successful start, so the timer is disposed again here in
            // every case.
            Shutdown();
            if (restartTAPITimer != null)
            {
                restartTAPITimer.Dispose();
                restartTAPITimer = null;
            }

            // TapiManager is disposed through its IDisposable interface after being shut down.
            if (this._mgr != null)
                ((IDisposable)this._mgr).Dispose();

            // Cached events are cleared last; subscribers to the public events are not removed.
            this.cachedEventNewCall.Clear();
            this.cachedEventCallStateChanged.Clear();
            this.cachedEventAddressStatusChanged.Clear();
        }
    }
}
