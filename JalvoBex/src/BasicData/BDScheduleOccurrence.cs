/*
 * Holds one schedule occurrence as a required start date and a nullable end date.
 */
using System;

namespace JalvoBex.BasicData
{
	public class BDScheduleOccurrence
	{
		#region accessors
		public DateTime OccurrenceStartDate { get; set; }

		public DateTime? OccurrenceEndDate { get; set; }
		#endregion

		#region constructor
		public BDScheduleOccurrence()
		{ }
		#endregion
	}
}
