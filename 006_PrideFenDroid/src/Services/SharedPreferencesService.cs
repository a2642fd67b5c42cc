/*
 * Stores typed key-value pairs in one private Android SharedPreferences file whose name is fixed
 * by SHAREDPREFERENCESNAME. Every call fetches the preferences from the application context anew.
 * Each write opens an editor, changes one key and commits before returning. DateTime has no native
 * preference type, so it is stored as a round-trip string and parsed back on read. Reads return
 * the caller's default when the key is absent.
 */
using Android.App;
using Android.Content;
using PrideFen.Core;
using PrideFen.Core.Services.Interfaces;
using System;

namespace PrideFen.Droid.Services
{
    [Preserve(AllMembers = true)]
    public class SharedPreferencesService : ISharedPreferencesService
    {
        /// <summary>
        /// Every method reads and writes this one file, so values stored under one name are not
        /// visible under another.
        /// </summary>
        private const string SHAREDPREFERENCESNAME = "pridefen_mobile_mobile_capture";

        public SharedPreferencesService()
        {
        }

        public void PutString(string key, string value)
        {
            var editor = Application.Context.GetSharedPreferences(SHAREDPREFERENCESNAME, FileCreationMode.Private).Edit();
            editor.PutString(key, value);
            // Commit, unlike Apply, persists synchronously, so the value is on disk when the
            // method returns.
            editor.Commit();
        }

        public void PutInt(string key, int value)
        {
            var editor = Application.Context.GetSharedPreferences(SHAREDPREFERENCESNAME, FileCreationMode.Private).Edit();
            editor.PutInt(key, value);
            editor.Commit();
        }

        public void PutBool(string key, bool value)
        {
            var editor = Application.Context.GetSharedPreferences(SHAREDPREFERENCESNAME, FileCreationMode.Private).Edit();
            editor.PutBoolean(key, value);
            editor.Commit();
        }

        public void PutLong(string key, long value)
        {
            var editor = Application.Context.GetSharedPreferences(SHAREDPREFERENCESNAME, FileCreationMode.Private).Edit();
            editor.PutLong(key, value);
            editor.Commit();
        }

        public void PutDateTime(string key, DateTime value)
        {
            var editor = Application.Context.GetSharedPreferences(SHAREDPREFERENCESNAME, FileCreationMode.Private).Edit();
            // The "O" format keeps full tick precision and the Z or offset suffix, in a form
            // DateTime.TryParse accepts.
            editor.PutString(key, value.ToString("O"));
            editor.Commit();
        }

        public void PutFloat(string key, float value)
        {
            var editor = Application.Context.GetSharedPreferences(SHAREDPREFERENCESNAME, FileCreationMode.Private).Edit();
            editor.PutFloat(key, value);
            editor.Commit();
        }

        public string GetString(string key, string defaultValue)
        {
            var preferences = Application.Context.GetSharedPreferences(SHAREDPREFERENCESNAME, FileCreationMode.Private);
            return preferences.GetString(key, defaultValue);
        }

        public int GetInt(string key, int defaultValue)
        {
            var preferences = Application.Context.GetSharedPreferences(SHAREDPREFERENCESNAME, FileCreationMode.Private);
            // Android's typed getters throw ClassCastException if the key holds another type, e.g.
            // GetInt on a key written by PutLong.
            return preferences.GetInt(key, defaultValue);
        }

        public bool GetBool(string key, bool defaultValue)
        {
            var preferences = Application.Context.GetSharedPreferences(SHAREDPREFERENCESNAME, FileCreationMode.Private);
            return preferences.GetBoolean(key, defaultValue);
        }

        public long GetLong(string key, long defaultValue)
        {
            var preferences = Application.Context.GetSharedPreferences(SHAREDPREFERENCESNAME, FileCreationMode.Private);
            return preferences.GetLong(key, defaultValue);
        }

        public DateTime GetDateTime(string key, DateTime defaultValue)
        {
            var preferences = Application.Context.GetSharedPreferences(SHAREDPREFERENCESNAME, FileCreationMode.Private);
            // The null default makes a missing key and a stored blank string both fall back to
            // defaultValue.
            var str = preferences.GetString(key, null);
            var defDateTime = defaultValue;
            DateTime date;

            // An unparsable string also yields defaultValue rather than throwing. Without
            // DateTimeStyles.RoundtripKind, a value stored with Z or an offset is returned
            // converted to local time.
            if (!string.IsNullOrWhiteSpace(str) && DateTime.TryParse(str, out date))
                defDateTime = date;

            return defDateTime;
        }

        public float GetFloat(string key, float defaultValue)
        {
            var preferences = Application.Context.GetSharedPreferences(SHAREDPREFERENCESNAME, FileCreationMode.Private);
            return preferences.GetFloat(key, defaultValue);
        }

        public void Remove(string key)
        {
            var editor = Application.Context.GetSharedPreferences(SHAREDPREFERENCESNAME, FileCreationMode.Private).Edit();
            editor.Remove(key);
            editor.Commit();
        }

        public bool HasKey(string key)
        {
            var preferences = Application.Context.GetSharedPreferences(SHAREDPREFERENCESNAME, FileCreationMode.Private);
            // True for a key of any stored type, including a DateTime string.
            return preferences.Contains(key);
        }

        public void Clear()
        {
            var editor = Application.Context.GetSharedPreferences(SHAREDPREFERENCESNAME, FileCreationMode.Private).Edit();
            // Removes every key in this one preferences file only.
            editor.Clear();
            editor.Commit();
        }
    }
}
