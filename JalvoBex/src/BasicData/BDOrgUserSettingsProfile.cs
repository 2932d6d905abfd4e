/*
 * Settable record of a named organization settings profile with a nullable key and an integer
 * precedence.
 */
namespace JalvoBex.BasicData
{
    /// <summary>
	/// Summary description for OrgUserSettingsProfile.
	/// </summary>
	public class BDOrgUserSettingsProfile
	{
		public int? OrgUserSettingsProfileSys { get; set; }
		public int OrganizationSys { get; set; }
		public string ProfileName { get; set; }
		public int Precedence { get; set; }
	}
}
