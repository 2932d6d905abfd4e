using HelperLibrary;
using System;
namespace JalvoBex
{
    /// <summary>
    /// A single setting with a user value, an organization value and a default, each held both as
    /// text and as a typed 'Ex' value.
    /// </summary>
    public interface ISettingItem : ICloneable
    {
        #region Properties
        /// <summary>
        /// Tells which setting this item represents.
        /// </summary>
        SettingTypes SettingType { get; set; }
        /// <summary>
        /// Decides how the stored text converts to and from the typed 'Ex' value.
        /// </summary>
        SettingValueTypes SettingValueType { get; set; }
        /// <summary>
        /// Key of the group that this setting is shown under.
        /// </summary>
        int SettingGroupSys { get; set; }
        /// <summary>
        /// When locked, the user cannot change the value.
        /// </summary>
        bool Locked { get; set; }
        /// <summary>
        /// Whether the setting is shown in the settings UI.
        /// </summary>
        bool Visible { get; set; }
        /// <summary>
        /// Marks a value that is stored encrypted.
        /// </summary>
        bool Encrypted { get; set; }
        /// <summary>
        /// Set when the user value differs from what was loaded and has not been saved yet.
        /// </summary>
        bool UserValueChanged { get; set; }
        /// <summary>
        /// Set when the organization value has changed since loading.
        /// </summary>
        bool OrganizationValueChanged { get; set; }
        /// <summary>
        /// The user value as stored text; UserSettingValueEx holds the same value in its typed
        /// form.
        /// </summary>
        string UserSettingValue { get; set; }
        object UserSettingValueEx { get; set; }
        /// <summary>
        /// Fallback value used when neither the user nor the organization value is set.
        /// </summary>
        string DefaultValue { get; set; }
        object DefaultValueEx { get; set; }
        /// <summary>
        /// Organization-wide value, held as text with a typed twin.
        /// </summary>
        string OrganizationUserSettingValue { get; set; }
        object OrganizationUserSettingValueEx { get; set; }
        string Description { get; set; }
        /// <summary>
        /// Display order within the setting's group.
        /// </summary>
        int Position { get; set; }
        // Hold the order parameter from the original datarow
        // This is needed as a tag only if the user would like to see the database in the same order as originally structured
        object Tag { get; set; }
        #endregion
        #region Methods
        /// <summary>
        /// Converts the given value to a string. This is used due to the value parameter type being object.
        /// </summary>
        /// <param name="value"> 'Ex' value to convert into a string.</param>
        /// <returns>The given value converted into a string.</returns>
        string ConvertValueToString(object value);
        /// <summary>
        /// Converts the given string to its valuetype.
        /// </summary>
        /// <param name="value">String value to be converted into its 'Ex' value type.</param>
        /// <returns>Value as it's 'Ex' value type.</returns>
        object ConvertToValueType(string value);
        #endregion
        #region Events
        /// <summary>
        /// Fires when the user setting is being changed.
        /// </summary>
        event EventHandler<CancelEventArgs<string>> UserSettingValueChanging;
        /// <summary>
        /// Fires when the organization user setting is being changed.
        /// </summary>
        event EventHandler<CancelEventArgs<String>> OrganizationUserSettingValueChanging;
        /// <summary>
        /// Fires after the setting value has been changed. This is raised after the value has persisted.
        /// </summary>
        event EventHandler<EventArgs> UserSettingValueChanged;
        /// <summary>
        /// Fires after the organization user setting has been changed. This is raised after the value has persisted.
        /// </summary>
        event EventHandler<EventArgs> OrganizationUserSettingValueChanged;
        #endregion
    }
}
