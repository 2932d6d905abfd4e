using System;
using System.Linq;
using HelperLibrary.ScheduleEngine;
using JalvoBex.BasicData;
using JalvoBex.Utilities;
using System.Data;

namespace JalvoBex.BasicData
{
    /// <summary>
    /// Represents an event entity
    /// </summary>
    public class BDEvents : IBasicData, IRecurringItem
    {
        /// <summary>
        /// Event Unique identifier
        /// </summary>
        public int EventSys { get; set; }

        /// <summary>
        /// Botton organization identifier
        /// </summary>
        public int OrganizationSys { get; set; }

        /// <summary>
        /// Account identifier (contact batch)
        /// </summary>
        public int AccountSys { get; set; }

        /// <summary>
        /// Location identifier
        /// </summary>
        public int LocationSys { get; set; }

        /// <summary>
        /// User id that created the event
        /// </summary>
        public int CreatedByUserSys { get; set; }

        /// <summary>
        /// User id that modified the event
        /// </summary>
        public int ModifiedByUserSys { get; set; }


        /// <summary>
        /// Name of the event
        /// </summary>
        public string EventName { get; set; }


        /// <summary>
        /// Description of the event
        /// </summary>
        public string EventDescription { get; set; }

        /// <summary>
        /// This is an All day event
        /// </summary>
        public int AllDay { get; set; }

        /// <summary>
        /// Start date and time of the event
        /// </summary>
        public DateTime StartDateTime { get; set; }

        /// <summary>
        /// End date and time of the event
        /// </summary>
        public DateTime EndDateTime { get; set; }


        /// <summary>
        /// Exclude me as part of an event group
        /// </summary>
        public int ExcludeMe { get; set; }


        /// <summary>
        /// Should a future status be applied after completion of the event
        /// </summary>
        public int AddFutureStatus { get; set; }


        /// <summary>
        /// Should the event show in the current user's schedule only
        /// </summary>
        public int MeOnly { get; set; }
        
        /// <summary>
        /// Whether the future status has been applied already
        /// </summary>
        public bool Processed { get; set; }
        
        /// <summary>
        /// Whether the auto return status has been applied already
        /// </summary>
        public bool AutoReturnProcessed { get; set; }


        /// <summary>
        /// Ongoing event or not
        /// </summary>
        public bool Happening { get; set; }

        /// <summary>
        /// Future status to apply 
        /// Found in event group screen
        /// </summary>
        public int FutureStatus { get; set; } 

        /// <summary>
        /// Future status to apply - based on status message from control board
        /// </summary>
        public string FutureStatusMessage { get; set; }

        /// <summary>
        /// Future status to apply
        /// </summary>
        public string FutureStatus1 { get; set; }

        /// <summary>
        /// Future status color
        /// </summary>
        public string FutureStatusColor { get; set; }

        /// <summary>
        /// Status to return the resource to after completion of the event. Uses status message
        /// </summary>
        public int AutoReturnStatus { get; set; }

        /// <summary>
        /// Auto return status for the event
        /// </summary>
        public string AutoReturnStatus1 { get; set; }

        /// <summary>
        /// Auto return status color
        /// </summary>
        public string AutoReturnStatusColor { get; set; }

        /// <summary>
        /// Private note flag of the event
        /// </summary>
        public int PrivateNote { get; set; }


        /// <summary>
        /// Send an email of the event note to the users
        /// </summary>
        public int EmailNote { get; set; }

        /// <summary>
        /// Status of the event
        /// </summary>
        public int CurrentValue { get; set; }

        /// <summary>
        /// AutoAccept the event
        /// </summary>
        public int AutoAccept { get; set; }


        /// <summary>
        /// Resource names given as csv 
        /// </summary>
        public string ResourceNameString { get; set; }

        /// <summary>
        /// Resource system id's given as csv
        /// </summary>
        public string ResourceSysString { get; set; }

        /// <summary>
        /// Contact names as csv
        /// </summary>
        public string ContactNameString { get; set; }

        /// <summary>
        /// Contacts as csv
        /// </summary>
        public string ContactSysString { get; set; }

        /// <summary>
        /// Name of contact batch linked to the event
        /// </summary>
        public string ContactName { get; set; }

        /// <summary>
        /// Location name for the event
        /// </summary>
        public string LocationName { get; set; }

        /// <summary>
        /// Account name
        /// </summary>
        public string AccountName { get; set; }

    #region Recursion members

        /// <summary>
        /// This is a recurring event
        /// </summary>
        public bool Recurrence { get; set; }


        /// <summary>
        /// Description that outlines or summarizes the schedule based on the given schedule parameters
        /// </summary>
        public string ScheduleDescription { get; set; }

        /// <summary>
        /// The installed Type of the recurring event <see cref="ScheduleRecurrentType"/>
        /// </summary>
        public int RecurringTypeSys { get; set; }

        /// <summary>
        /// The Type of recurring event <see cref="ScheduleRecurrentType"/>
        /// </summary>
        public HelperLibrary.ScheduleEngine.ScheduleRecurrentType RecurringType
        {
            get
            {
                // Stored values that name no enum member fall back to the enum default instead of
                // producing an undefined enum value.
                if (Enum.IsDefined(typeof(ScheduleRecurrentType), RecurringTypeSys))
                {
                    return (ScheduleRecurrentType)RecurringTypeSys;
                }

                return default(ScheduleRecurrentType);
            }
            set
            {
                RecurringTypeSys = (int)value;
            }
        }

        /// <summary>
        /// The installed daily frequency value of the event - once or multiple times <see cref="ScheduleDailyFrequencyType"/>
        /// </summary>
        public int DailyFrequencyTypeSys { get; set; }

        /// <summary>
        /// The Daily frequency value of the event - once or multiple times <see cref="ScheduleDailyFrequencyType"/>
        /// </summary>
        public HelperLibrary.ScheduleEngine.ScheduleDailyFrequencyType DailyFrequencyType
        {
            get
            {
                if (Enum.IsDefined(typeof(ScheduleDailyFrequencyType), DailyFrequencyTypeSys))
                {
                    return (ScheduleDailyFrequencyType)DailyFrequencyTypeSys;
                }

                return default(ScheduleDailyFrequencyType);
            }
            set
            {
                DailyFrequencyTypeSys = (int)value;
            }
        }

        /// <summary>
        /// Times the event occurs during the day.
        /// exists whem DailyFrequency == ScheduleDailyFrequencyType.MULTIPLE
        /// </summary>
        public int? DailyOccursEvery { get; set; }

        /// <summary>
        /// Total number for event to recur i.e recur every X days
        /// </summary>
        public int RecursEveryPeriod { get; set; }

        /// <summary>
        /// The installed selected day of the week for the event repetition.
        /// Works with DailyFrequency depending on <see cref="ScheduleRecurrentType"/> values
        /// </summary>
        public int SelectedDayCode { get; set; }

        /// <summary>
        /// The selected day of the week for the event repetition.
        /// Works with DailyFrequency depending on <see cref="ScheduleRecurrentType"/> values
        /// </summary>
        public ScheduleDayOfWeekEx SelectedDay
        {
            get
            {
                if (Enum.IsDefined(typeof(ScheduleDayOfWeekEx), SelectedDayCode))
                {
                    return (ScheduleDayOfWeekEx)SelectedDayCode;
                }

                return default(ScheduleDayOfWeekEx);
            }
            set
            {
                SelectedDayCode = (int)value;
            }
        }

        /// <summary>
        /// Represents the day of the month that the event is repeated
        /// </summary>
        public int? MonthlyDay { get; set; }

        /// <summary>
        /// The installed frequency value for a monthly schedule.
        /// </summary>
        public int MonthlyFrequencyTypeSys { get; set; }

        /// <summary>
        /// The frequency value for a monthly schedule.<see cref="ScheduleMonthlyFrequencyType"/>
        /// </summary>
        public HelperLibrary.ScheduleEngine.ScheduleMonthlyFrequencyType MonthlyFrequencyType
        {
            get
            {
                if (Enum.IsDefined(typeof(ScheduleMonthlyFrequencyType), MonthlyFrequencyTypeSys))
                {
                    return (ScheduleMonthlyFrequencyType)MonthlyFrequencyTypeSys;
                }

                return default(ScheduleMonthlyFrequencyType);
            }
            set
            {
                MonthlyFrequencyTypeSys = (int)value;
            }
        }

        /// <summary>
        /// The installed order of the day in the month occurence - First, second, third etc
        /// </summary>
        public int MonthlyWeekOrderSys { get; set; }

        /// <summary>
        /// The order of the day in the month occurence - First, second, third etc
        /// </summary>
        public HelperLibrary.ScheduleEngine.ScheduleWeekOrder MonthlyWeekOrder
        {
            get
            {
                if (Enum.IsDefined(typeof(ScheduleWeekOrder), MonthlyWeekOrderSys))
                {
                    return (ScheduleWeekOrder)MonthlyWeekOrderSys;
                }

                // An unknown stored value falls back to FIRST explicitly, not to the enum default.
                return ScheduleWeekOrder.FIRST;
            }
            set
            {
                MonthlyWeekOrderSys = (int)value;
            }
        }

        /// <summary>
        /// When the installed RecurringType is <see cref="ScheduleRecurrentType.RUN_ONCE"/>, this specifies the duration in seconds the event will last 
        /// </summary>
        public int OccurrenceDurationInSeconds { get; set; }

        /// <summary>
        /// Exists for recurrent event that will run only once on the event start day
        /// </summary>
        public DateTime? RunOnceLaunchDateTime { get; set; }

        /// <summary>
        /// Start date of event - event starts from this date and runs periodically
        /// </summary>
        public DateTime DurationStartDate { get; set; }
        
        /// <summary>
        /// End date of event
        /// </summary>
        public DateTime? DurationEndDate { get; set; }
        
        /// <summary>
        /// Time the event starts day on before recurring at intervals
        /// </summary>
        public DateTime? DailyStartTime { get; set; }

        /// <summary>
        /// Time the event ends day after recurring at intervals
        /// </summary>
        public DateTime? DailyEndTime { get; set; }

        /// <summary>
        /// Time the event starts day i.e Occurs once 
        /// </summary>
        public DateTime? DailyOccursOnceTime { get; set; }


        /// <summary>
        /// Gets the Schedule description i.e Description that outlines or summarizes the schedule based on the given schedule parameters
        /// </summary>
        /// <returns>Schedule summary</returns>
        public string GenerateScheduleSummary()
        {
            // The summary is always built as a meeting schedule, with a fixed placeholder launch
            // date instead of RunOnceLaunchDateTime.
            ScheduleType scheduleType = ScheduleType.MEETING;
            DateTime? runOnceLaunchDateTime = new DateTime(1900, 1, 1);

            ScheduleRecurrentType recurringType = RecurringType;

            // DurationStartDate is non-nullable, so the summary always receives a start date.
            DateTime? durationStartDate = DurationStartDate;
            DateTime? durationEndDate = DurationEndDate;
            int? dailyOccursEvery = DailyOccursEvery;

            ScheduleDailyFrequencyType dailyFrequency = DailyFrequencyType;

            // Only the time of day is kept from each DateTime; the date parts are ignored.
            // Example: 2020-05-01 14:30:15 becomes 14:30:15.
            TimeSpan? occursOnceTime = DailyOccursOnceTime == null ? (TimeSpan?)null : new TimeSpan(DailyOccursOnceTime.Value.Hour, DailyOccursOnceTime.Value.Minute, DailyOccursOnceTime.Value.Second);
            TimeSpan? dailyStartTime = DailyStartTime == null ? (TimeSpan?)null : new TimeSpan(DailyStartTime.Value.Hour, DailyStartTime.Value.Minute, DailyStartTime.Value.Second);
            TimeSpan? dailyEndTime = DailyEndTime == null ? (TimeSpan?)null : new TimeSpan(DailyEndTime.Value.Hour, DailyEndTime.Value.Minute, DailyEndTime.Value.Second);

            // The raw SelectedDayCode is passed, not the validated SelectedDay, so an undefined
            // code reaches the summary unchanged; "event" is the noun used in the generated
            // wording.
            return ScheduleBase.GenerateSummary(scheduleType, runOnceLaunchDateTime, recurringType, durationStartDate, durationEndDate, dailyOccursEvery, dailyFrequency, occursOnceTime, dailyStartTime, dailyEndTime, RecursEveryPeriod, SelectedDayCode, MonthlyFrequencyType, MonthlyWeekOrder, MonthlyDay, "event", OccurrenceDurationInSeconds);


        }

    #endregion


        #region IBasicData Members

        void IBasicData.Initialize(DataRow row)
        {
            // Not supported for events; Sys and CurrentValue through IBasicData throw as well, and
            // only Name can be used.
            throw new NotImplementedException();
        }

        int IBasicData.Sys
        {
            get { throw new NotImplementedException(); }
        }

        string IBasicData.Name
        {
            get { return EventName; }
        }

        bool IBasicData.CurrentValue
        {
            get { throw new NotImplementedException(); }
        }

    #endregion
    }
}
