/*
 * Checks the call event argument classes using NewCallEventArgsClass values from the NewCall
 * helper, which vary only in call state. ExactEquals must compare every field, down to the
 * capability flags, and a new call must read as a state change whose old state is Unknown.
 */
using GlobalTAPICommon;
using GlobalTAPICommon.Enums;
using Xunit;

namespace Tests.GlobalTAPICommonTests
{
	public class EventArgsTests
	{
		private static NewCallEventArgsClass NewCall(CallState state)
		{
			CallCapability features = new CallCapability();
			features.CanAnswer = true;
			return new NewCallEventArgsClass(7, "100", "Ann", "200", "Bob", CallOrigins.External, CallReasons.Direct,
				state, Privilege.Owner, features, "200", 1);
		}

		[Fact]
		public void ExactEqualsComparesEveryFieldSoOnlyRealDuplicatesMatch()
		{
			Assert.True(NewCall(CallState.Offering).ExactEquals(NewCall(CallState.Offering)));
			Assert.False(NewCall(CallState.Offering).ExactEquals(NewCall(CallState.Connected)));

			CallStateChangedEventArgsClass a = NewCall(CallState.Offering);
			CallStateChangedEventArgsClass b = NewCall(CallState.Offering);
			Assert.True(a.ExactEquals(b));
			// Clearing one capability flag on b alone breaks the match, so ExactEquals looks
			// inside the features object.
			b.CallFeatures.CanAnswer = false;
			Assert.False(a.ExactEquals(b));
		}

		[Fact]
		public void NewCallConvertsToStateChangeWithUnknownOldState()
		{
			CallStateChangedEventArgsClass e = NewCall(CallState.Offering | CallState.Accepted);
			Assert.Equal(7, e.CallId);
			Assert.Equal(CallState.Unknown, e.OldState);
			Assert.Equal(CallState.Offering | CallState.Accepted, e.CallState);
			Assert.Equal(CallOrigins.External, e.CallOrigin);
			// Plain Equals still matches a call in another state, so unlike ExactEquals it leaves
			// CallState out of the comparison.
			Assert.True(e.Equals(NewCall(CallState.Idle)));
		}
	}
}
