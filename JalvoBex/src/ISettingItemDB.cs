using System;
namespace JalvoBex
{
    /// <summary>
    /// Setting item stored in the database, identified by its key and name.
    /// </summary>
    public interface ISettingItemDB : ISettingItem, ICloneable
    {
        #region Properties
        /// <summary>
        /// Database key of the setting.
        /// </summary>
        int SettingSys { get; set; }
        /// <summary>
        /// Database key of the value type; it corresponds to SettingValueType.
        /// </summary>
        int SettingValueTypeSys { get; set; }
        string SettingName { get; set; }
        #endregion
        #region Methods
        /// <summary>
        /// Encrypts the given string using the EB key value.
        /// </summary>
        /// <param name="decryptedValue">The string to encrypt.</param>
        /// <returns>Encrypted string.</returns>
        string Encrypt(string decryptedValue);
        #endregion
    }
}
