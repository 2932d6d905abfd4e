/*
 * Builds the readable sentence that describes a schedule. GenerateSummary picks an opening phrase
 * from the recurrence type, adds the time-of-day part for recurring schedules, then the duration
 * and the start and end dates. The private helpers below format the days, times, dates and
 * durations. Dates and times follow the current culture's short patterns.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace HelperLibrary.ScheduleEngine
{
	/// <summary>
	/// Schedule helpers shared by the recurring items.
	/// </summary>
	public static class ScheduleBase
	{
		/// <summary>
		/// The readable summary of a schedule, for example "Occurs every 2 weeks on Monday and
		/// Friday at 09:00 for 30 minutes. The event starts on 01/04/2027 and ends on 01/06/2027."
		/// A one-time schedule with no launch time (or DateTime.MinValue) falls back to the start
		/// date, at the once-a-day time when one is given. The noun names what occurs ("event").
		/// </summary>
		public static string GenerateSummary(ScheduleType scheduleType, DateTime? runOnceDateTime, ScheduleRecurrentType recurrentType,
			DateTime? startDate, DateTime? endDate, int? dailyOccursEvery, ScheduleDailyFrequencyType dailyFrequencyType,
			TimeSpan? dailyOccursOnceTime, TimeSpan? dailyStartTime, TimeSpan? dailyEndTime, int recursEveryPeriod,
			int selectedDayCode, ScheduleMonthlyFrequencyType monthlyFrequencyType, ScheduleWeekOrder monthlyWeekOrder,
			int? monthlyDay, string noun, int occurrenceDurationInSeconds)
		{
			StringBuilder summary = new StringBuilder();
			// A period of zero or less is read as 1, so the text never says "every 0 days"; a
			// period of 3 gives "Occurs every 3 days".
			int every = Math.Max(1, recursEveryPeriod);

			switch (recurrentType)
			{
				case ScheduleRecurrentType.OneTime:
					DateTime start = startDate ?? DateTime.MinValue;
					// A launch time that is neither null nor MinValue wins. Otherwise the start
					// date takes the once-a-day time or, without one, its own time: a start of
					// 01/04 10:30 with a once-a-day time of 09:00 gives 01/04 at 09:00.
					DateTime once = runOnceDateTime.HasValue && runOnceDateTime.Value != DateTime.MinValue
						? runOnceDateTime.Value
						: start.Date + (dailyOccursOnceTime ?? start.TimeOfDay);
					summary.AppendFormat("Occurs once on {0} at {1}", FormatDate(once), FormatTime(once.TimeOfDay));
					break;
				case ScheduleRecurrentType.Daily:
					summary.Append(every == 1 ? "Occurs every day" : string.Format("Occurs every {0} days", every));
					break;
				case ScheduleRecurrentType.Weekly:
					summary.Append(every == 1 ? "Occurs every week" : string.Format("Occurs every {0} weeks", every));
					summary.AppendFormat(" on {0}", DayNames(selectedDayCode));
					break;
				case ScheduleRecurrentType.Monthly:
					summary.Append(every == 1 ? "Occurs every month" : string.Format("Occurs every {0} months", every));
					// Week order and days combine as "on the last Monday". Otherwise the day
					// number falls back to the start date's day, which is 1 when there is no start
					// date.
					if (monthlyFrequencyType == ScheduleMonthlyFrequencyType.OnWeekDay)
						summary.AppendFormat(" on the {0} {1}", monthlyWeekOrder.ToString().ToLowerInvariant(), DayNames(selectedDayCode));
					else
						summary.AppendFormat(" on day {0}", monthlyDay ?? (startDate ?? DateTime.MinValue).Day);
					break;
				// Unknown, or any other value, yields an empty string with no full stop.
				default:
					return string.Empty;
			}

			// Only recurring schedules get the time-of-day part, because a one-time text already
			// holds its time.
			if (recurrentType != ScheduleRecurrentType.OneTime)
			{
				if (dailyFrequencyType == ScheduleDailyFrequencyType.EveryDay)
				{
					if (dailyOccursOnceTime.HasValue)
						summary.AppendFormat(" at {0}", FormatTime(dailyOccursOnceTime.Value));
				}
				else
				{
					// Without a count the interval reads as 1. The between-clause needs both a
					// start time and an end time.
					summary.AppendFormat(" every {0} {1}", dailyOccursEvery ?? 1,
						dailyFrequencyType == ScheduleDailyFrequencyType.EveryHours ? "hour(s)" : "minute(s)");
					if (dailyStartTime.HasValue && dailyEndTime.HasValue)
						summary.AppendFormat(" between {0} and {1}", FormatTime(dailyStartTime.Value), FormatTime(dailyEndTime.Value));
				}
			}

			// A duration of zero or less adds nothing.
			if (occurrenceDurationInSeconds > 0)
				summary.AppendFormat(" for {0}", FormatDuration(occurrenceDurationInSeconds));
			summary.Append(".");

			if (recurrentType != ScheduleRecurrentType.OneTime && startDate.HasValue)
			{
				summary.AppendFormat(" The {0} starts on {1}", string.IsNullOrEmpty(noun) ? scheduleType.ToString().ToLowerInvariant() : noun, FormatDate(startDate.Value));
				if (endDate.HasValue)
					summary.AppendFormat(" and ends on {0}", FormatDate(endDate.Value));
				summary.Append(".");
			}
			return summary.ToString();
		}

		/// <summary>
		/// Names come out in enum order from Sunday, whatever order the caller had in mind. Code 34
		/// (Monday 2 plus Friday 32) gives "Monday and Friday", three days are joined with commas
		/// before the "and", and a code with no bits set gives "no day".
		/// </summary>
		private static string DayNames(int dayCode)
		{
			List<string> names = new List<string>();
			foreach (ScheduleDayOfWeekEx day in Enum.GetValues(typeof(ScheduleDayOfWeekEx)))
			{
				if ((dayCode & (int)day) != 0)
					names.Add(day.ToString());
			}
			if (names.Count <= 1)
				return names.Count == 0 ? "no day" : names[0];
			return string.Join(", ", names.GetRange(0, names.Count - 1).ToArray()) + " and " + names[names.Count - 1];
		}

		private static string FormatDate(DateTime date)
		{
			return date.ToShortDateString();
		}

		private static string FormatTime(TimeSpan time)
		{
			// The span becomes a time on the first day of year one, so only its time of day shows:
			// 25 hours prints the same as 1 hour.
			return new DateTime(time.Ticks).ToShortTimeString();
		}

		private static string FormatDuration(int seconds)
		{
			// Days, hours and minutes appear when they are not zero, and seconds appear only when
			// nothing else does: 3690 gives "1 hour 1 minute" and 45 gives "45 seconds".
			TimeSpan span = TimeSpan.FromSeconds(seconds);
			List<string> parts = new List<string>();
			if (span.Days > 0) parts.Add(span.Days + (span.Days == 1 ? " day" : " days"));
			if (span.Hours > 0) parts.Add(span.Hours + (span.Hours == 1 ? " hour" : " hours"));
			if (span.Minutes > 0) parts.Add(span.Minutes + (span.Minutes == 1 ? " minute" : " minutes"));
			if (parts.Count == 0) parts.Add(span.Seconds + (span.Seconds == 1 ? " second" : " seconds"));
			return string.Join(" ", parts.ToArray());
		}
	}
}
