/*
 * Records which of seven call operations are currently allowed, as one bool flag each. Equality is
 * by value: the == operator compares all seven flags, Equals and != go through it, and GetHashCode
 * packs the same flags into bits so hashing agrees with equality. Clone copies the flags into a
 * new instance, which the call event classes use to keep their own copy.
 */
using System;

namespace GlobalTAPICommon
{
	/// <summary>
	/// Summary description for CallCapability.
	/// </summary>
	[Serializable]
	public class CallCapability : ICloneable
	{
		private bool canAccept;
		private bool canAnswer;
		private bool canBlindTransfer;
		private bool canDial;
		private bool canDrop;
		private bool canHold;
		private bool canUnhold;

		public bool CanAccept
		{
			get { return canAccept; }
			set { canAccept = value; }
		}

		public bool CanAnswer
		{
			get { return canAnswer; }
			set { canAnswer = value; }
		}

		public bool CanBlindTransfer
		{
			get { return canBlindTransfer; }
			set { canBlindTransfer = value; }
		}

		public bool CanDial
		{
			get { return canDial; }
			set { canDial = value; }
		}

		public bool CanDrop
		{
			get { return canDrop; }
			set { canDrop = value; }
		}

		public bool CanHold
		{
			get { return canHold; }
			set { canHold = value; }
		}

		public bool CanUnhold
		{
			get { return canUnhold; }
			set { canUnhold = value; }
		}

		public CallCapability()
		{
		}

		public CallCapability(bool _canAccept, bool _canAnswer, bool _canBlindTransfer, bool _canDial, bool _canDrop, bool _canHold,
		                      bool _canUnhold)
		{
			canAccept = _canAccept;
			canAnswer = _canAnswer;
			canBlindTransfer = _canBlindTransfer;
			canDial = _canDial;
			canDrop = _canDrop;
			canHold = _canHold;
			canUnhold = _canUnhold;
		}

		#region Equality

		/// <summary>
		/// ReferenceEquals and the object casts keep the null tests from calling this operator
		/// again, which would recurse without end; past them both sides are non-null and every flag
		/// is compared.
		/// </summary>
		public static bool operator ==(CallCapability a, CallCapability b)
		{
			// If both are null, or both are same instance, return true.
			if (System.Object.ReferenceEquals(a, b))
			{
				return true;
			}

			// If one is null, but not both, return false.
			if (((object) a == null) || ((object) b == null))
			{
				return false;
			}

			return (
				(a.canAccept == b.canAccept) &&
				(a.canAnswer == b.canAnswer) &&
				(a.canBlindTransfer == b.canBlindTransfer) &&
				(a.canDial == b.canDial) &&
				(a.canDrop == b.canDrop) &&
				(a.canHold == b.canHold) &&
				(a.canUnhold == b.canUnhold)
			);
		}

		public static bool operator !=(CallCapability a, CallCapability b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Any other argument, null included, goes to object.Equals, which compares references and
		/// so returns false here.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj is CallCapability)
			{
				return this == (CallCapability) obj;
			}
			else
			{
				return base.Equals(obj);
			}
		}

		/// <summary>
		/// The hash is made of the flags that equality compares, one bit each, so equal
		/// capabilities hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			// Example: only canAccept and canDial set gives 1 | 8 = 9; all seven set gives 127.
			return (canAccept ? 1 : 0) | (canAnswer ? 2 : 0) | (canBlindTransfer ? 4 : 0) | (canDial ? 8 : 0) | (canDrop ? 16 : 0) | (canHold ? 32 : 0) | (canUnhold ? 64 : 0);
		}

		#endregion

		#region ICloneable implementation

		public object Clone()
		{
			// Every field is a bool, so the copy shares nothing with the original and later
			// changes to either leave the other alone.
			return new CallCapability
			       	{
			       		canAccept = canAccept,
			       		canAnswer = canAnswer,
			       		canBlindTransfer = canBlindTransfer,
			       		canDial = canDial,
			       		canDrop = canDrop,
			       		canHold = canHold,
			       		canUnhold = canUnhold
			       	};
		}

		#endregion
	}
}
