// Stand-in for the JulMar.Atapi telephony wrapper and the phone system behind it: a call as one
// session sees it. Each control method moves the call on the phone system, so every session that
// sees the call gets the new state.
using System;
using System.Threading.Tasks;

namespace JulMar.Atapi
{
	public class TapiCall
	{
		private Privilege privilege = Privilege.Owner;

		public int Id { get; private set; }
		public TapiAddress Address { get; private set; }
		public TapiLine Line { get { return Address.Line; } }
		public string CallerId { get; private set; }
		public string CallerName { get; private set; }
		public string CalledId { get; private set; }
		public string CalledName { get; private set; }
		public CallState CallState { get; private set; }
		public CallOrigins CallOrigin { get; private set; }
		public CallReasons CallReason { get; private set; }

		internal TapiCall(TapiAddress address, int id, CallState state, string callerId, string callerName,
			string calledId, string calledName, CallOrigins origin, CallReasons reason)
		{
			Address = address;
			Id = id;
			CallState = state;
			CallerId = callerId;
			CallerName = callerName;
			CalledId = calledId;
			CalledName = calledName;
			CallOrigin = origin;
			CallReason = reason;
		}

		/// <summary>
		/// Owner may control the call, Monitor only watch it; calls on an open line start as Owner.
		/// A call that has gone idle is deallocated.
		/// </summary>
		public Privilege Privilege
		{
			get { return privilege; }
			set
			{
				if (CallState == CallState.Idle)
					throw new ObjectDisposedException("TapiCall " + Id);
				if (value != Privilege.Owner && value != Privilege.Monitor)
					throw new TapiException("Privilege " + value + " cannot be set on a call.", TapiException.InvalidPrivilege);
				privilege = value;
			}
		}

		/// <summary>
		/// What the call's present state allows.
		/// </summary>
		public CallFeatureSet Features
		{
			get
			{
				CallState s = CallState;
				return new CallFeatureSet
				{
					CanAccept = s == CallState.Offering,
					CanAnswer = (s & (CallState.Offering | CallState.Accepted)) != 0,
					CanBlindTransfer = s == CallState.Connected,
					CanDial = (s & (CallState.Dialtone | CallState.Dialing)) != 0,
					CanDrop = s != CallState.Idle,
					CanHold = s == CallState.Connected,
					CanUnhold = s == CallState.OnHold
				};
			}
		}

		public void Drop()
		{
			Change(Features.CanDrop, CallState.Idle);
		}

		public void Answer()
		{
			Change(Features.CanAnswer, CallState.Connected);
		}

		public void Accept()
		{
			Change(Features.CanAccept, CallState.Accepted);
		}

		public void Hold()
		{
			Change(Features.CanHold, CallState.OnHold);
		}

		/// <summary>
		/// Completes before it returns; a failure is thrown by EndUnhold.
		/// </summary>
		public IAsyncResult BeginUnhold(AsyncCallback callback, object state)
		{
			Task task = new Task(s => Change(Features.CanUnhold, CallState.Connected), state);
			task.RunSynchronously();
			callback?.Invoke(task);
			return task;
		}

		public void EndUnhold(IAsyncResult ar)
		{
			((Task)ar).GetAwaiter().GetResult();
		}

		/// <summary>
		/// Hands the far party to the number and clears the call here; a number on the phone system
		/// rings with the far party as the caller.
		/// </summary>
		public void BlindTransfer(string number, int countryCode)
		{
			bool incoming = CallerId != Address.Address;
			Change(Features.CanBlindTransfer, CallState.Idle);
			PhoneSystem.Ring(number, incoming ? CallerId : CalledId, incoming ? CallerName : CalledName, CallReasons.Transfer);
		}

		/// <summary>
		/// Adds the digits to the called number and goes on to proceeding.
		/// </summary>
		public void Dial(string number, int countryCode)
		{
			Change(Features.CanDial, CallState.Dialing);
			CalledId += number;
			PhoneSystem.SetState(Id, CallState.Proceeding);
		}

		private void Change(bool allowed, CallState state)
		{
			if (!allowed)
				throw new TapiException(String.Format("Call {0} is {1}; the operation is not available.", Id, CallState), TapiException.InvalidCallState);
			if (privilege != Privilege.Owner)
				throw new TapiException(String.Format("Call {0} is not owned by this session.", Id), TapiException.NotOwner);
			PhoneSystem.SetState(Id, state);
		}

		internal void SetState(CallState state)
		{
			CallState old = CallState;
			CallState = state;
			if (state == CallState.Idle)
				Address.Remove(this);
			Address.OnCallStateChanged(new CallStateEventArgs(this, state, old));
		}

		internal void Deallocate()
		{
			CallState = CallState.Idle;
		}
	}

	public class CallFeatureSet
	{
		public bool CanAccept { get; internal set; }
		public bool CanAnswer { get; internal set; }
		public bool CanBlindTransfer { get; internal set; }
		public bool CanDial { get; internal set; }
		public bool CanDrop { get; internal set; }
		public bool CanHold { get; internal set; }
		public bool CanUnhold { get; internal set; }
	}
}
