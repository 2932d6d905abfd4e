/*
 * Question profile record served through IBasicData, with equality and hashing keyed only on the
 * profile number.
 */
using System;

namespace JalvoBex.BasicData
{
	public class BDQuestionProfile : IBasicData
	{
 		public int QuestionProfileSys { get; set; }
		public string ProfileName { get; set; }
		public bool DefaultProfile { get; set; }


		void IBasicData.Initialize(System.Data.DataRow row)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public int Sys
		{
			get { return this.QuestionProfileSys; }
		}

		public string Name
		{
			get { return this.ProfileName; }
		}

		public bool CurrentValue
		{
			get { return true; }
		}


		#region ToString Methods

		public override string ToString()
		{
			// Default profiles display with a suffix, so a profile named Intake shows as "Intake
			// (Default)". A null name on a non-default profile returns null.
			return this.DefaultProfile ? (this.ProfileName + " (Default)") : this.ProfileName;
		}

		#endregion

		public override bool Equals(object obj)
		{
			if (obj is BDQuestionProfile)
				return ((BDQuestionProfile)obj).QuestionProfileSys == this.QuestionProfileSys;
			// Objects that are not profiles fall back to reference equality.
			return base.Equals(obj);
		}

		public override int GetHashCode()
		{
			return this.QuestionProfileSys;
		}
	}
}
