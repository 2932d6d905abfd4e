using System;

namespace HelperLibrary.ScheduleEngine
{
	/// <summary>
	/// What a schedule is for; it names the thing in a summary.
	/// </summary>
	public enum ScheduleType
	{
		Appointment = 1
	}

	/// <summary>
	/// How often a schedule recurs; the numbers are the ids stored with a schedule.
	/// </summary>
	public enum ScheduleRecurrentType
	{
		Unknown = 0,
		OneTime = 1,
		Daily = 2,
		Weekly = 3,
		Monthly = 4
	}

	/// <summary>
	/// How often a schedule runs on a day it occurs: once, or every so many hours or minutes
	/// between a start and an end time.
	/// </summary>
	public enum ScheduleDailyFrequencyType
	{
		EveryDay = 1,
		EveryHours = 2,
		EveryMinutes = 3
	}

	/// <summary>
	/// Days as bits, so one code holds several days of a weekly schedule.
	/// </summary>
	[Flags]
	public enum ScheduleDayOfWeekEx
	{
		Sunday = 1,
		Monday = 2,
		Tuesday = 4,
		Wednesday = 8,
		Thursday = 16,
		Friday = 32,
		Saturday = 64
	}

	/// <summary>
	/// A monthly schedule falls on a day number, or on the first, second, ... weekday of the month.
	/// </summary>
	public enum ScheduleMonthlyFrequencyType
	{
		OnMonthDayNumber = 1,
		OnWeekDay = 2
	}

	public enum ScheduleWeekOrder
	{
		First = 1,
		Second = 2,
		Third = 3,
		Fourth = 4,
		Last = 5
	}
}
