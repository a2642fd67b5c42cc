using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PrideFen.Core.Services.Interfaces
{
    /// <summary>
    /// Holds the active language and resolves translated terms, including plural forms and string
    /// arrays, for the whole app.
    /// </summary>
    public interface ILocalizationService
    {
        /// <summary>
        /// The code of the language currently in use. It is read-only here, so it changes only
        /// through the init, load or update methods.
        /// </summary>
        string CurrentLanguage { get; }

        /// <summary>
        /// Settable so that each platform can supply its own way of reading the device language. It
        /// must be assigned before anything invokes it.
        /// </summary>
        Func<string> GetSystemLanguage { get; set; }

        /// <summary>
        /// Gets the best supported language for the given language code. Only supports two letter languages at the moment
        /// If the exact language is not supported, it will try to fall back to another supported language, by only looking
        /// at the first two characters of the language code.
        /// </summary>
		/// <param name="languageCode">The language code. Two letter language code, optionally wih region information</param>
        /// <returns>Returns the best matching language code </returns>
        string GetBestLanguage(string languageCode);

        /// <summary>
        /// Gets a single-plural term with the Indicates the current association.
        /// </summary>
        /// <param name="id">The term to translate.</param>
        /// <param name="count">the number of term count to translate.</param>
        string GetTextFor(string id, int count = 1);

        /// <summary>
        /// Gets a single-plural term with the Indicates the current association.
        /// </summary>
        /// <param name="term">The term to translate.</param>
        /// <param name="count">the number of term count to translate.</param>
        /// <param name="args">Args for formatted text translation.</param>
        string GetTextFor(string term, int count, params object[] args);

        /// <summary>
        /// Gets a list of terms that contains the key to be processed by the application as if were array.
        /// </summary>
        /// <param name="id">The term to translate.</param>
        /// <returns>String array with translation.</returns>
        string[] GetTextArrayFor(string id);

        /// <summary>
        /// Inits the localization service in the language.
        /// </summary>
        /// <param name="langCode">The language code.</param>
        Task InitLocalization(string langCode);

        /// <summary>
        /// Creates the new language.
        /// </summary>
        /// <param name="langCode">Lang code.</param>
        /// <param name="langDic">Lang dic.</param>
        Task CreateNewLanguage(string langCode, Dictionary<string, string> langDic);

        /// <summary>
        /// Creates the new language.
        /// </summary>
        /// <param name="langCode">Lang code.</param>
        /// <param name="jsonDic">Json dic.</param>
        Task CreateNewLanguage(string langCode, string jsonDic);

        /// <summary>
        /// Loads the language.
        /// </summary>
        /// <param name="langCode">Lang code.</param>
        Task LoadLanguage(string langCode);

        /// <summary>
        /// Updates the language.
        /// </summary>
        /// <param name="langCode">Lang code.</param>
        /// <param name="jsonDic">Json dic.</param>
        Task UpdateLanguage(string langCode, string jsonDic);

        /// <summary>
        /// Updates the language.
        /// </summary>
        /// <param name="langCode">Lang code.</param>
        /// <param name="langDic">Lang dic.</param>
        Task UpdateLanguage(string langCode, Dictionary<string, string> langDic);
    }
}
