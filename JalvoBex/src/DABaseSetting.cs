namespace JalvoBex
{
#region NameSpaces

using System;
using System.Security.Cryptography;
using HelperLibrary;
using Microsoft.Win32; //‵Use: Provides access to basic classes for handling registries. Example: Registry

#endregion NameSpaces

/// <summary>
/// Registry settings access with optional encryption and caching.
/// </summary>
public static class DABaseSetting {
#region Fields

private static DAEncryption daEnc;
private static MapArrayList<string, object> cachedReg;
private static bool useCache = true;

#endregion Fields

/// <summary>
/// Initializes the static members of the <see cref="DABaseSetting"/> class.
/// </summary>
static DABaseSetting() {
    daEnc = new DAEncryption();
    cachedReg = new MapArrayList<string, object>();
}

public static DAEncryption DaEnc {
    get { return daEnc; }
}

/// <summary>
/// Gets or sets a value indicating whether [use cache].
/// </summary>
/// <value>
/// <c>true</c> if [use cache]; otherwise, <c>false</c>.
/// </value>
public static bool IsCaching {
    get { return useCache; }
    set {
        useCache = value;
        if (!value) {
            cachedReg.Clear();
        }
    }
}

/// <summary>
/// Clears the cache.
/// </summary>
public static void ClearCache() {
    cachedReg.Clear();
}

/// <summary>
/// Gets the value.
/// </summary>
/// <param name="keyName">Name of the key.</param>
/// <param name="valueName">Name of the value.</param>
/// <param name="defaultValue">The default value.</param>
/// <returns>Value</returns>
public static object GetValue(string keyName, string valueName, object defaultValue) {
    return GetValue(keyName, valueName, defaultValue, false);
} //public static object GetValue(string keyName, string valueName, object defaultValue)

/// <summary>
/// Gets the value.
/// </summary>
/// <param name="keyName">Name of the key.</param>
/// <param name="valueName">Name of the value.</param>
/// <param name="defaultValue">The default value.</param>
/// <param name="useEncryption">if set to <c>true</c> [use encryption].</param>
/// <returns>Value</returns>
public static object GetValue(string keyName, string valueName, object defaultValue, bool useEncryption) {
    return GetValue(keyName, valueName, defaultValue, useEncryption, false);
} //public static object GetValue(string keyName, string valueName, object defaultValue, bool useEncryption)

/// <summary>
/// Gets the value.
/// </summary>
/// <param name="keyName">Name of the key.</param>
/// <param name="valueName">Name of the value.</param>
/// <param name="defaultValue">The default value.</param>
/// <param name="useEncryption">if set to <c>true</c> [use encryption].</param>
/// <param name="discardCache">if set to <c>true</c> [discard cache].</param>
/// <returns>Value</returns>
public static object GetValue(string keyName, string valueName, object defaultValue, bool useEncryption, bool discardCache) {
    // The cache is keyed by key and value name, so each key keeps its own entry.
    object result;
    int index = -1;
    if (useCache) {
        // BinarySearch returns a negative index on a miss, and BinaryAdd keeps the list sorted so
        // later searches work. With caching off, index stays -1 and every read goes to the
        // registry.
        index = cachedReg.BinarySearch(keyName + "\\" + valueName);
    }

    // Non-short-circuit OR. A discarded cache entry still forces a registry read, but the found
    // index is kept so the entry is overwritten below.
    if (index < 0 | discardCache) {
        result = Registry.GetValue(keyName, valueName, null);
    }
    else {
        result = cachedReg[index].Value;
    }

    // A missing registry key or value gives null, so the default is never decrypted or cached.
    if (result == null) {
        return defaultValue;
    }

    // Only fresh registry reads are decrypted. Cached entries already hold the plain value, so
    // decrypting them again would corrupt them.
    if (useEncryption && (index < 0 | discardCache)) {
        // A value that is not stored as binary is returned as read, even when encryption is
        // requested.
        if (result is byte[]) {
            result = daEnc.Decrypt((byte[]) result);
        }
    }
    if (useCache) {
        if (index < 0) {
            cachedReg.BinaryAdd(keyName + "\\" + valueName, result);
        }
        else {
            cachedReg[index].Value = result;
        }
    }
    return result;
}//public static object GetValue(string keyName, string valueName, object defaultValue, bool useEncryption, bool discardCache)

/// <summary>
/// Sets the value.
/// </summary>
/// <param name="keyName">Name of the key.</param>
/// <param name="valueName">Name of the value.</param>
/// <param name="value">The value.</param>
/// <param name="valueKind">Kind of the value.</param>
public static void SetValue(string keyName, string valueName, object value, RegistryValueKind valueKind) {
    SetValue(keyName, valueName, value, valueKind, false);
} //public static void SetValue(string keyName, string valueName, object value, RegistryValueKind valueKind)

/// <summary>
/// Sets the value.
/// </summary>
/// <param name="keyName">Name of the key.</param>
/// <param name="valueName">Name of the value.</param>
/// <param name="value">The value.</param>
/// <param name="valueKind">Kind of the value.</param>
/// <param name="useEncryption">if set to <c>true</c> [use encryption].</param>
public static void SetValue(string keyName, string valueName, object value, RegistryValueKind valueKind, bool useEncryption) {
    int index = -1;
    if (useCache) {
        index = cachedReg.BinarySearch(keyName + "\\" + valueName);
        if (index < 0) {
            // The cache holds the plain value before encryption, so a cached GetValue returns it
            // without decrypting. The cache is updated before the registry write, so if that write
            // fails the cache is left holding an unsaved value.
            cachedReg.BinaryAdd(keyName + "\\" + valueName, value);
        }
        else {
            cachedReg[index].Value = value;
        }
    }
    if (useEncryption) {
        // Encrypted values are always saved as Binary, whatever valueKind says, and as text, so a
        // later read gives back a decrypted value rather than the original type.
        Registry.SetValue(keyName, valueName, daEnc.Encrypt(Convert.ToString(value)), RegistryValueKind.Binary);
    }
    else {
        Registry.SetValue(keyName, valueName, value, valueKind);
    }
}//public static void SetValue(string keyName, string valueName, object value, RegistryValueKind valueKind, bool useEncryption)
}//public class DABaseSetting
}//namespace
