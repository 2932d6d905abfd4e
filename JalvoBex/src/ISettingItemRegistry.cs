using System;
namespace JalvoBex
{
    /// <summary>
    /// Setting item stored in the registry: the user value under HKCU, the organization value under
    /// HKLM.
    /// </summary>
    public interface ISettingItemRegistry : ISettingItem, ICloneable
    {
        #region Properties
        /// <summary>
        /// Use the cached setting value instead of loading it from the registry during load.
        /// </summary>
        bool UseCache { get; set; }
        /// <summary>
        /// When user value changed, automatically save the setting value.
        /// </summary>
        bool AutoSaveUserValue { get; set; }
        /// <summary>
        /// When organization user value changed, automatically save the setting value.
        /// </summary>
        bool AutoSaveOrganizationValue { get; set; }
        /// <summary>
        /// User setting value: HKCU:\Software\{Registry Root}.
        /// </summary>
        string UserSettingRegistryRoot { get; set; }
        /// <summary>
        /// Organization user setting value: HKLM\Software\{Registry Root}.
        /// </summary>
        string OrganizationUserSettingRegistryRoot { get; set; }
        /// <summary>
        /// Key/value name in the registry.
        /// </summary>
        string KeyValueName { get; set; }
        #endregion
        #region Methods
        /// <summary>
        /// Loads user setting value from the registry.
        /// </summary>
        /// <param name="isUserSetting">If true, load the user setting, otherwise load the organization user setting.</param>
        void Load(bool isUserSetting);
        /// <summary>
        /// Saves user setting value to the registry.
        /// </summary>
        /// <param name="isUserSetting">If true, save the user setting, otherwise save the organization user setting.</param>
        void Save(bool isUserSetting);
        #endregion
    }
}
