/*
 * Maps string page keys to either a fragment type, an activity type or a custom callback, and
 * drives Android navigation from them. Keys must be registered through Configure before Init,
 * because Init at once shows the initial page by looking up its key. NavigateTo swaps the fragment
 * in one container view and names each back-stack entry after its page key, which CurrentPageKey
 * and the same-page check then read back. Present instead starts an activity, storing any
 * parameter in a shared map under a fresh GUID whose string travels in the intent until
 * GetAndRemoveParameter resolves it. Looking up an unregistered key throws from the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Support.V4.App;
using Android.Views;
using Android.Views.InputMethods;
using GalaSoft.MvvmLight.Views;
using FragmentManager = Android.Support.V4.App.FragmentManager;
using PrideFen.Core;
using PrideFen.Core.Services.Interfaces;
using PrideFen.Droid.Activities;

namespace PrideFen.Droid.Services
{
    [Preserve(AllMembers = true)]
    public class FragmentNavigationService : IXNavigationService, INavigationService
    {
        /// <summary>
        /// Intent extra name under which Present stores the GUID string that identifies a parameter
        /// in _parametersByKey.
        /// </summary>
        const string ParameterKeyName = "ParameterKey";

        #region Declarations

        /// <summary>
        /// View id of the container whose fragment every navigation replaces.
        /// </summary>
        int _containerID;
        public FragmentManager FragmentManager;

        public Android.App.Activity MainActivity { get; private set; }
        public string LastUsedPageKey { get; set; }
        /// <summary>
        /// Reads the name of the top back-stack entry, which SetConfig sets to the page key; pages
        /// configured with addToBackStack false add no entry, so they never show up here.
        /// </summary>
        public string CurrentPageKey => FragmentManager.BackStackEntryCount > 0 ? FragmentManager.GetBackStackEntryAt(FragmentManager.BackStackEntryCount - 1).Name : "";
        /// <summary>
        /// Expects at least two back-stack entries, reading the one just below the top.
        /// </summary>
        public string PreviousPageKey => FragmentManager.GetBackStackEntryAt(FragmentManager.BackStackEntryCount-2).Name;

        readonly Dictionary<string, NavigationConfiguration> configuration;
        /// <summary>
        /// Parameters waiting for a presented activity, keyed by GUID string.
        /// </summary>
        readonly Dictionary<string, object> _parametersByKey = new Dictionary<string, object>();

        #endregion

        #region Constructor

        public FragmentNavigationService()
        {
            configuration = new Dictionary<string, NavigationConfiguration>();
        }
        #endregion

        #region Configuration

        /// <summary>
        /// The configuration for initialPageKey must already exist, since SetInitialPage indexes
        /// the dictionary directly.
        /// </summary>
        public void Init(FragmentActivity mainActivity, int containerID, string initialPageKey)
        {
            MainActivity = mainActivity;
            FragmentManager = mainActivity.SupportFragmentManager;

            _containerID = containerID;

            SetInitialPage(initialPageKey);

        }

        void SetInitialPage(string initialPageKey)
        {
            var config = configuration[initialPageKey];
            // Only type-based entries work here; a CustomNavigation entry has no Type to
            // instantiate.
            var fragment = (Android.Support.V4.App.Fragment)Activator.CreateInstance(config.Type);
            var trans = this.FragmentManager.BeginTransaction().Replace(_containerID, fragment);
            // With AddToBackStack the initial page becomes the single entry that GoBack keeps in
            // place, since it pops only when more than one entry exists.
            SetConfig(config, initialPageKey, trans);
            trans.Commit();
        }
        /// <summary>
        /// Calling again with the same key replaces the earlier configuration.
        /// </summary>
        public void Configure(string key,Type fragmentType, bool addToBackStack=true, bool hideActionBar = false)
        {
            configuration[key] = new NavigationConfiguration
            {
                Type = fragmentType,
                AddToBackStack = addToBackStack,
                HideActionBar = hideActionBar
            };
        }

        public void Configure(string key, Action<Context, object> customNavigation)
        {
            // Custom entries leave Type null and AddToBackStack false, so they never touch the
            // fragment back stack.
            configuration[key] = new NavigationConfiguration
            {
                CustomNavigation = customNavigation
            };
        }

        #endregion

        #region Navigation

        public void GoBack()
        {
            // A fragment implementing IBackableFragment in that view handles back itself;
            // otherwise the top entry is popped only while at least two remain, so the first page
            // stays.
            if (FragmentManager.FindFragmentById(2131427639) is IBackableFragment backableFragment)
                backableFragment.BackAction();
            else if (FragmentManager.BackStackEntryCount > 1)
                FragmentManager.PopBackStack();
        }

        public void NavigateTo(string pageKey, object parameter)
        {
            try
            {
                // Hides the soft keyboard of whichever view has focus before the screen changes.
                var focusedView = MainActivity?.CurrentFocus;
                if (focusedView != null)
                {
                    using (var imm = MainActivity.GetSystemService(Context.InputMethodService) as InputMethodManager)
                    {
                        imm?.HideSoftInputFromWindow(focusedView.WindowToken, 0);
                    }
                }
                // This key is always presented as an activity rather than shown as a fragment.
                if (pageKey == "MrzReaderId")
                {
                    Present(pageKey, parameter);
                    return;
                }

                var config = configuration[pageKey];

                if (config.CustomNavigation != null)
                {
                    config.CustomNavigation((Context)MainActivity, parameter);
                    return;
                }
                //if we are trying to navigate to the same page as we're currently on, do nothing
                if (this.FragmentManager.BackStackEntryCount != 0 && this.CurrentPageKey == pageKey
                    && this.FragmentManager.FindFragmentById(_containerID)?.GetType() == config.Type)
                {
                    return;
                }

                // Set only on fragment navigation, not on custom or presented pages.
                LastUsedPageKey = pageKey;
                var fragment = (Fragment)Activator.CreateInstance(config.Type);
                // A non-null parameter requires a fragment implementing IParameter; a null
                // parameter is accepted by any fragment.
                if (fragment is IParameter p)
                    p.Parameter = parameter;
                else if (parameter != null)
                    throw new Exception("Navigation with parameter to a fragment that not implement IParameter Interface");

                var trans = this.FragmentManager.BeginTransaction().Replace(_containerID, fragment);
                SetConfig(config, pageKey, trans);

                // Unlike Commit, this does not throw when the activity has already saved its
                // state, at the cost of the change possibly not being restored.
                trans.CommitAllowingStateLoss();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void NavigateTo(string pageKey)
        {
            NavigateTo(pageKey, null);
        }

        public void Present(string pageKey, object parameter = null, bool modalOnTopOfModal = false)
        {
            if (XActivity.CurrentActivity == null)
                throw new InvalidOperationException("No CurrentActivity found");

            var config = configuration[pageKey];
            if (config.CustomNavigation != null)
            {
                config.CustomNavigation((Context)MainActivity, parameter);
                return;
            }

            // Here config.Type is treated as an activity type for the intent.
            var intent = new Intent(XActivity.CurrentActivity, config.Type);
            if (parameter != null)
            {
                lock (_parametersByKey)
                {
                    // A fresh GUID gives each parameter its own key; only this string goes into
                    // the intent while the object stays in the map.
                    var key = Guid.NewGuid().ToString();
                    _parametersByKey.Add(key, parameter);
                    intent.PutExtra(ParameterKeyName, key);
                }
            }

            XActivity.CurrentActivity.StartActivity(intent);
        }

        #endregion

        #region Dismiss

        public void DismissAll(bool dismissTwoModal = false)
        {
            // Dismiss runs on the UI thread of the current activity.
            XActivity.CurrentActivity.RunOnUiThread(XActivity.CurrentActivity.Dismiss);
        }

        #endregion

        /// <summary>
        /// Exit the entire application
        /// </summary>
        public void Exit()
        {
            // Finishing the main activity, which hosts all fragment pages.
            this.MainActivity.Finish();
        }

        #region Back stack configuration

        private void SetConfig(NavigationConfiguration config, string pageKey, FragmentTransaction trans = null, bool backNavigation = false)
        {
            // Entries are named after their page key. trans must be non-null whenever AddToBackStack is
            // set.
            if (config.AddToBackStack)
            {
                trans.AddToBackStack(pageKey);
            }
        }

        void ClearBackStack()
        {
            // A null name with flag 1, the inclusive pop, removes every back-stack entry
            // synchronously.
            this.FragmentManager.PopBackStackImmediate(null, 1);
        }

        #endregion

        #region Parameters

        /// <summary>
        /// Retreives the navigation parameter.
        /// </summary>
        /// <returns>The parameter.</returns>
        /// <param name="intent">Intent.</param>
        public object GetAndRemoveParameter(Intent intent)
        {
            if (intent == null)
                throw new ArgumentNullException(nameof(intent), "This method must be called with a valid Activity intent");

            // Returns null when the intent carries no key or the key is not in the map.
            var key = intent.GetStringExtra(ParameterKeyName);
            if (string.IsNullOrEmpty(key))
                return null;

            if (!_parametersByKey.ContainsKey(key))
                return null;

            return _parametersByKey[key];
        }
        #endregion
        public Fragment GetLastFragmentNavigatedTo()
        {
            // Linq Last throws InvalidOperationException when the manager holds no fragments.
            return this.FragmentManager.Fragments.Last();
        }

        /// <summary>
        /// Holds either a Type with back-stack options or a CustomNavigation callback for one page
        /// key.
        /// </summary>
        class NavigationConfiguration
        {
            public Action<Context, object> CustomNavigation;
            public bool HideActionBar { get; set; }
            public Type Type { get; set; }
            public bool AddToBackStack { get; set; }
        }
    }
}
