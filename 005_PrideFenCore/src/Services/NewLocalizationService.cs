/*
 * Loads localized text from JSON files kept in a "Language" folder in local storage and answers
 * lookups from whichever dictionary is active. The constructor starts a background task that
 * writes the three embedded default languages into that folder, replacing any existing files, and
 * then loads the default language. LoadLanguage awaits that task before switching, so the initial
 * load cannot finish later and replace the requested language. Requested codes pass through
 * GetBestLanguage before loading. UpdateLanguage merges entries into a stored file and swaps them
 * in when that file is the active language. Until the first load finishes, lookups see a null
 * dictionary and return their fallbacks.
 */
using System.Threading.Tasks;
using System.Collections.Generic;
using Newtonsoft.Json;
using PrideFen.Core.Exceptions;
using PrideFen.Core.Services.Interfaces;
using PCLStorage;
using System;
using System.IO;
using System.Reflection;
using Newtonsoft.Json.Linq;
using System.Linq;

namespace PrideFen.Core.Services
{
    public class NewLocalizationService : ILocalizationService
    {
        /// <summary>
        /// Joined with a language code to form the embedded resource name read by
        /// LoadDefaultLanguageFromResources.
        /// </summary>
        private const string DEFAULT_LANGUAGE_RESOURCE_NAMESPACE = "PrideFen.Core.Language.";
        /// <summary>
        /// Codes of the embedded languages, also used as file names in the language folder; the
        /// first entry is the default and the final fallback of GetBestLanguage.
        /// </summary>
        private static readonly string[] DEFAULT_LANGUAGES = { "pt-PT", "en-GB", "fr-FR" };
        /// <summary>
        /// Active dictionary as Json.NET deserializes it: plain entries are strings, keyed or
        /// plural entries are JObject, and lists are JArray; null until a load completes.
        /// </summary>
        private Dictionary<string, object> _currentDictionary;
        /// <summary>
        /// Background setup started by the constructor; LoadLanguage awaits it, so any exception
        /// from setup surfaces there.
        /// </summary>
        private Task _initialization;

        public Func<string> GetSystemLanguage { get; set; }

        public static string DEFAULT_LANGUAGE => DEFAULT_LANGUAGES[0];

        public string CurrentLanguage { get; private set; }

        /// <summary>
        /// Static and cached after first creation, so every instance shares the same folder handle.
        /// </summary>
        public static IFolder LanguageFolder { get; private set; }
        private static readonly IFolder FolderBase = FileSystem.Current.LocalStorage;

        [Preserve]
        public NewLocalizationService()
        {
            // Task.Run keeps the file work off the constructor's caller; the task is stored rather
            // than awaited.
            _initialization = Task.Run(async () => await InitLocalization(DEFAULT_LANGUAGE));
        }

        /// <summary>
        /// A string entry is returned unchanged. A JObject entry is read as plural forms keyed by
        /// the count's text, falling back to "other", and the chosen template is formatted with
        /// count, e.g. count 3 with {"1":"{0} item","other":"{0} items"} gives "3 items". A JArray
        /// entry yields its first element. Missing terms, empty objects or arrays, and other value
        /// types give "Not Defined".
        /// </summary>
        public string GetTextFor(string term, int count = 1)
        {
            if (_currentDictionary != null && _currentDictionary.ContainsKey(term))
            {
                var result = _currentDictionary[term];
                if (result.GetType() == typeof(string))
                {
                    return result as string;
                }
                if (result.GetType() == typeof(JObject))
                {
                    var localized = result as JObject;

                    if (localized.Count > 0)
                        return string.Format((localized[count.ToString()] ?? localized["other"]).Value<string>(), count);
                }
                else if (result.GetType() == typeof(JArray))
                {
                    var localized = result as JArray;

                    if (localized.Count > 0)
                        return localized[0].Value<string>();
                }
            }
            return "Not Defined";
        }

        /// <summary>
        /// The count lookup runs first, so a plural template has already been formatted with count
        /// before args are applied; a plain string entry gets its placeholders from args.
        /// </summary>
        public string GetTextFor(string term, int count, params object[] args)
        {
            return string.Format(GetTextFor(term, count), args);
        }

        /// <summary>
        /// Handles the same value types as GetTextFor but returns every element: a string becomes a
        /// one-item array, a JObject gives its property values in order and a JArray its elements;
        /// a missing term, an empty object or array, or any other type gives null.
        /// </summary>
        public string[] GetTextArrayFor(string term)
        {
            if (_currentDictionary != null && _currentDictionary.ContainsKey(term))
            {
                var result = _currentDictionary[term];
                if (result is string)
                {
                    return new[] { result as string };
                }
                if (result.GetType() == typeof(JObject))
                {
                    var localized = result as JObject;
                    if (localized.Count > 0)
                    {
                        var trainings = new string[localized.Count];
                        for (int i = 0; i < localized.Count; i++)
                        {
                            trainings[i] = localized.PropertyValues().ElementAt(i).Value<string>();
                        }
                        return trainings;
                    }
                }
                else if (result.GetType() == typeof(JArray))
                {

                    var localized = result as JArray;
                    if (localized.Count > 0)
                    {
                        var trainings = new string[localized.Count];
                        for (int i = 0; i < localized.Count; i++)
                        {
                            trainings[i] = localized[i].Value<string>();
                        }
                        return trainings;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Each call rewrites all three default language files from the embedded resources,
        /// replacing earlier UpdateLanguage changes to them, then loads lang through
        /// GetBestLanguage.
        /// </summary>
        public async Task InitLocalization(string lang)
        {
            await LoadLanguageFolder();
            var result = await LanguageFolder.CheckExistsAsync(lang);

            var dic = LoadDefaultLanguagesFromResources();

            foreach (var langJson in dic)
            {
                await CreateNewLanguage(langJson.Key, langJson.Value);
            }

            await LoadLanguageCore(lang);
        }

        public async Task CreateNewLanguage(string lang, string jsonDic)
        {
            await LoadLanguageFolder();
            // ReplaceExisting overwrites any file already stored under this code.
            IFile file = await LanguageFolder.CreateFileAsync(lang, CreationCollisionOption.ReplaceExisting);
            await file.WriteAllTextAsync(jsonDic);
        }

        public async Task CreateNewLanguage(string lang, Dictionary<string, string> langDic)
        {
            await LoadLanguageFolder();

            // FailIfExists makes this overload refuse an existing language; UpdateLanguage is the
            // path for changing one.
            IFile file = await LanguageFolder.CreateFileAsync(lang, CreationCollisionOption.FailIfExists);
            var jsonString = JsonConvert.SerializeObject(langDic);
            await file.WriteAllTextAsync(jsonString);
        }

        public async Task LoadLanguage(string lang)
        {
            // Waiting here keeps the constructor's default-language load from completing after
            // this request and replacing it.
            if (_initialization != null)
            {
                await _initialization;
            }
            await LoadLanguageCore(lang);
        }

        private async Task LoadLanguageCore(string lang)
        {
            // e.g. "en-US" becomes "en-GB" and an unmatched "de-DE" becomes "pt-PT".
            var normalizeLanguage = GetBestLanguage(lang);
            _currentDictionary = await LoadLanguageDictionary(normalizeLanguage);
            CurrentLanguage = normalizeLanguage;
        }

        public async Task UpdateLanguage(string langCode, string jsonDic)
        {
            // The JSON must be a flat object of string values to fit this dictionary type.
            var dic = JsonConvert.DeserializeObject<Dictionary<string, string>>(jsonDic);
            await UpdateLanguage(langCode, dic);
        }

        /// <summary>
        /// lang is used as given, not normalized, and must name an existing file, since both the
        /// read and the write open it by that exact name. Incoming values overwrite matching keys
        /// and new keys are added.
        /// </summary>
        public async Task UpdateLanguage(string lang, Dictionary<string, string> langDic)
        {
            await LoadLanguageFolder();

            var dicToUpdate = await LoadLanguageDictionary(lang);
            foreach (var keyPair in langDic)
            {
                if (dicToUpdate.ContainsKey(keyPair.Key))
                {
                    dicToUpdate[keyPair.Key] = keyPair.Value;
                }
                else
                {
                    dicToUpdate.Add(keyPair.Key, keyPair.Value);
                }
            }
            IFile file = await LanguageFolder.GetFileAsync(lang);

            var result = JsonConvert.SerializeObject(dicToUpdate);
            await file.WriteAllTextAsync(result);

            // Only the active language is replaced in memory; other updates take effect when that
            // language is next loaded.
            if (lang == CurrentLanguage)
            {
                _currentDictionary = dicToUpdate;
            }
        }

        #region Helper Methods

        private async Task<Dictionary<string, object>> LoadLanguageDictionary(string lang)
        {
            await LoadLanguageFolder();
            IFile file = await LanguageFolder.GetFileAsync(lang);
            var json = await file.ReadAllTextAsync();
            return JsonConvert.DeserializeObject<Dictionary<string, object>>(json);
        }

        private async Task LoadLanguageFolder()
        {
            // Created once; OpenIfExists reuses a folder left by an earlier run.
            if (LanguageFolder == null)
            {
                LanguageFolder = (await FolderBase.CreateFolderAsync("Language", CreationCollisionOption.OpenIfExists));
            }
        }

        private static string LoadDefaultLanguageFromResources(string lang)
        {
            var assembly = typeof(NewLocalizationService).GetTypeInfo().Assembly;
            // The resource name is the namespace prefix plus the language code, e.g.
            // "PrideFen.Core.Language.en-GB".
            Stream stream = assembly.GetManifestResourceStream(DEFAULT_LANGUAGE_RESOURCE_NAMESPACE + lang);
            string text = "";
            using (var reader = new System.IO.StreamReader(stream))
            {
                text = reader.ReadToEnd();
            }
            return text;
        }

        /// <summary>
        /// Maps each default code to its raw embedded JSON, in DEFAULT_LANGUAGES order.
        /// </summary>
        private static Dictionary<string, string> LoadDefaultLanguagesFromResources()
        {
            var dic = new Dictionary<string, string>();
            for (int i = 0; i < DEFAULT_LANGUAGES.Length; i++)
            {
                dic.Add(DEFAULT_LANGUAGES[i], LoadDefaultLanguageFromResources(DEFAULT_LANGUAGES[i]));
            }
            return dic;
        }

        /// <summary>
        /// An exact match returns at once. Otherwise the part before the first '-' or '_' is
        /// compared with each default in order, e.g. "fr_CA" matches "fr-FR" on "fr". If nothing
        /// matches, the default language is returned.
        /// </summary>
        public string GetBestLanguage(string l)
        {
            if (DEFAULT_LANGUAGES.Contains(l)) return l;
            return DEFAULT_LANGUAGES.FirstOrDefault(lang =>
            {
                var defaultLanguage = lang.Split('-', '_').FirstOrDefault();
                var locale = l.Split('-', '_').FirstOrDefault();
                return defaultLanguage != null && locale != null && defaultLanguage == locale;
            }) ?? DEFAULT_LANGUAGE;
        }

        #endregion
    }
}
