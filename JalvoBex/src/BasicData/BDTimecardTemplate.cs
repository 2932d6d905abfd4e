/*
 * Describes a timecard export template: name, description, owning organization, delimiter
 * settings, file extension, a layout flag and a list of export columns. Every value except
 * ExportColumns is read-only outside the assembly and starts from the field defaults. Through
 * IBasicData, Sys and Name map to the id and the name, CurrentValue mirrors the public property,
 * and Initialize throws.
 */
using System;
using System.Collections.Generic;
using System.Data;
using HelperLibrary;
using GlobalLibrary;

namespace JalvoBex.BasicData
{
	public class BDTimecardTemplate : IBasicData
	{
		#region members
		internal int timecardTemplateSys = -1;
		internal int organizationSys = -1;
		internal string timecardTemplateName;
		internal string timecardTemplateDescription;
		/// <summary>
		/// Defaults: the payroll flag and isVertical start true, both delimiter flags and
		/// currentValue start false, ids start at -1, and strings stay null until assigned.
		/// </summary>
		internal bool isTemplatePayrollQB = true;
		internal bool isTemplateDelemiterComma = false;
		internal bool isTemplateDelemiterTab = false;
		internal string templateDelemiter;
		internal string templateFileExtension;
		internal bool isVertical = true;
		internal bool currentValue = false;
		#endregion

		/// <summary>
		/// Stays null until ExportColumns is set. The setter stores the caller's list itself, so
		/// later changes to that list show through here.
		/// </summary>
		internal List<BDExportColumn> exportColumns;
		#region accessors

		/// <summary>
		/// TimecardTemplateSys
		/// </summary>
		public int TimeCardTemplateSys
		{
			get { return this.timecardTemplateSys; }
		}

		/// <summary>
		/// OrganizationSys
		/// </summary>
		public int OrganizationsSys
		{
			get { return this.organizationSys; }
		}

		/// <summary>
		/// TimecardTemplateName
		/// </summary>
		public string TimeCardTemplateName
		{
			get { return this.timecardTemplateName; }
		}

		/// <summary>
		/// TimecardTemplateDescription
		/// </summary>
		public string TimeCardTemplateDescription
		{
			get { return this.timecardTemplateDescription; }
		}

		/// <summary>
		/// IsTemplatePayrollQB
		/// </summary>
		public bool IsTemplatePayrollQB
		{
			get { return this.isTemplatePayrollQB; }
		}

		/// <summary>
		/// IsTemplateDelimiterComma
		/// </summary>
		public bool IsTemplateDelimiterComma
		{
			get { return this.isTemplateDelemiterComma; }
		}

		/// <summary>
		/// IsTemplateDelimiterTab
		/// </summary>
		public bool IsTemplateDelimiterTab
		{
			get { return this.isTemplateDelemiterTab; }
		}

		/// <summary>
		/// TemplateDelimiter
		/// </summary>
		public string TemplateDelimiter
		{
			get { return this.templateDelemiter; }
		}

		/// <summary>
		/// TemplateFileExtension
		/// </summary>
		public string TemplateFileExtension
		{
			get { return this.templateFileExtension; }
		}

		/// <summary>
		/// CurrentValue
		/// </summary>
		public bool CurrentValue
		{
			get { return this.currentValue; }
		}

		/// <summary>
		/// IsVertical
		/// </summary>
		public bool IsVertical
		{
			get { return this.isVertical; }
		}

		/// <summary>
		/// accessor to export columns
		/// </summary>
		public List<BDExportColumn> ExportColumns
		{
			get { return this.exportColumns; }
			set { this.exportColumns = value; }
		}

		#endregion

		#region methods
		void IBasicData.Initialize(DataRow row)
		{
			throw new Exception("The method or operation is not implemented.");
		}
		#endregion

		#region implementation of IBasicData
		public int Sys
		{
			get { return this.timecardTemplateSys; }
		}

		public string Name
		{
			get { return this.timecardTemplateName; }
		}

		/// <summary>
		/// Forwards to the public CurrentValue, so both read the same field.
		/// </summary>
		bool IBasicData.CurrentValue
		{
			get { return this.CurrentValue; }
		}
		#endregion

		/// <summary>
		/// Returns a string for an object of this class.
		/// </summary>
		public override string ToString()
		{
			// Returns the raw name, so unlike BDStatusType this yields null rather than empty text
			// when no name is set.
			return this.timecardTemplateName;
		}
	}
}
