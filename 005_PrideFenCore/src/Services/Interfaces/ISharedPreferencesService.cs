using System;
using PrideFen.Core.Models;

namespace PrideFen.Core.Services.Interfaces
{
    /// <summary>
    /// Shared preferences service.
    /// </summary>
    public interface ISharedPreferencesService
    {
        /// <summary>
        /// Puts the string.
        /// </summary>
        /// <param name="key">Key.</param>
        /// <param name="value">Value.</param>
        void PutString(string key, string value);

        /// <summary>
        /// Puts the int.
        /// </summary>
        /// <param name="key">Key.</param>
        /// <param name="value">Value.</param>
        void PutInt(string key, int value);

        /// <summary>
        /// Puts the bool.
        /// </summary>
        /// <param name="key">Key.</param>
        /// <param name="value">If set to <c>true</c> value.</param>
        void PutBool(string key, bool value);

        /// <summary>
        /// Puts the long.
        /// </summary>
        /// <param name="key">Key.</param>
        /// <param name="value">Value.</param>
        void PutLong(string key, long value);

        /// <summary>
        /// Puts the date time.
        /// </summary>
        /// <param name="key">Key.</param>
        /// <param name="value">Value.</param>
        void PutDateTime(string key, DateTime value);

        /// <summary>
        /// Puts the float.
        /// </summary>
        /// <param name="key">Key.</param>
        /// <param name="value">Value.</param>
        void PutFloat(string key, float value);

        /// <summary>
        /// Gets the string.
        /// </summary>
        /// <returns>The string.</returns>
        /// <param name="key">Key.</param>
        /// <param name="defaultValue">Default value.</param>
        string GetString(string key, string defaultValue);

        /// <summary>
        /// Gets the int.
        /// </summary>
        /// <returns>The int.</returns>
        /// <param name="key">Key.</param>
        /// <param name="defaultValue">Default value.</param>
        int GetInt(string key, int defaultValue);

        /// <summary>
        /// Gets the bool.
        /// </summary>
        /// <returns>The bool.</returns>
        /// <param name="key">Key.</param>
        /// <param name="defaultValue">If set to <c>true</c> default value.</param>
        bool GetBool(string key, bool defaultValue);

        /// <summary>
        /// Gets the long.
        /// </summary>
        /// <returns>The long.</returns>
        /// <param name="key">Key.</param>
        /// <param name="defaultValue">Default value.</param>
        long GetLong(string key, long defaultValue);

        /// <summary>
        /// Gets the date time.
        /// </summary>
        /// <returns>The date time.</returns>
        /// <param name="key">Key.</param>
        /// <param name="defaultValue">Default value.</param>
        DateTime GetDateTime(string key, DateTime defaultValue);

        /// <summary>
        /// Gets the float.
        /// </summary>
        /// <returns>The float.</returns>
        /// <param name="key">Key.</param>
        /// <param name="defaultValue">Default value.</param>
        float GetFloat(string key, float defaultValue);

        /// <summary>
        /// Remove Setting in shared preferences.
        /// </summary>
        /// <param name="key">Key.</param>
        void Remove(string key);

        /// <summary>
        /// Lets callers tell a stored value apart from a missing key, because every Get method
        /// returns the supplied default when the key is absent.
        /// </summary>
        bool HasKey(string key);

        /// <summary>
        /// Clear all shared preferences.
        /// </summary>
        void Clear();

    }
}
