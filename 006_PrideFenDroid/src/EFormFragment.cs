/*
 * Shows an electronic form as a swipeable set of pages, one per input group of the shared view
 * model, with a state indicator, a title bar and a busy overlay. The nested pager adapter builds
 * each page view, keeps the live ones by position, and offers the scroll, title and error-message
 * helpers the fragment uses to restore position, mark failing pages and jump to the first failing
 * field. Swiping forward runs a chain of view-model validations on the page being left; swiping
 * back runs none. OnCreateView wires view-model events, OnResume binds the input groups and
 * installs the ShowPageErrors callback, and OnPause saves the page and scroll offset. A submit
 * path builds a PDF, copies it out, lets the user pick a share target and reports that choice back
 * to the view model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using GalaSoft.MvvmLight.Helpers;
using PrideFen.Core.Forms;
using PrideFen.Core.Forms.FormInputs;
using PrideFen.Core.Managers;
using PrideFen.Core.Models.EForms;
using PrideFen.Core.Services;
using PrideFen.Core.Services.Interfaces;
using PrideFen.Core.ViewModels;
using PrideFen.Droid.Activities;
using PrideFen.Droid.Services;
using XFragment = Android.Support.V4.App.Fragment;
using PrideFen.Core;
using Java.IO;
using Android.Net;

namespace PrideFen.Droid
{
    public class EFormFragment : XFragment, IParameter, ViewPager.IOnPageChangeListener,IBackableFragment
    {
        /// <summary>
        /// Set at the end of the ShowPageErrors callback and cleared by OnPageScrolled once the
        /// first Error page has been scrolled to its first failing template.
        /// </summary>
        private bool _needScrollToFirstError = false;
        /// <summary>
        /// The page that last passed forward validation, or the page moved back to. OnPageSelected
        /// compares the new position against it: at 2, a swipe to 3 validates page 2, while a swipe
        /// to 1 just sets it to 1.
        /// </summary>
        int _currPosition = 0;
        private View mView;
        private ViewPager mViewPager;
        private FormPagerAdapter _viewPagerAdapter;
        private StateCirclePageIndicator _indicator;
        /// <summary>
        /// Page and scroll offset saved in OnPause and restored in OnResume; _seletedPage also
        /// picks the title shown whenever the adapter is rebuilt.
        /// </summary>
        int _seletedPage = 0;
        int _scrollPosition = 0;
        /// <summary>
        /// Skips the restore on the first OnResume, when OnPause has not yet saved anything.
        /// </summary>
        private bool firstTime = true;
        /// <summary>
        /// Gathers the chosen share target's package name and the share activity's result code; the
        /// list is then passed to SendFreemiumReportCommand.
        /// </summary>
        private List<string> IntentInfo;

        private PrideFen.Core.ViewModels.EFormViewModel _viewModel => __viewModel__ as PrideFen.Core.ViewModels.EFormViewModel;

        internal override XViewModel __viewModel__ => App.Locator.EForm;

        /// <summary>
        /// Only one InputGroups binding is kept: each place that creates one detaches the previous
        /// one first, so a single binding rebuilds the adapter.
        /// </summary>
        private Binding _inputGroupListBinding;

        /// <summary>
        /// Read in OnResume with an "as EForm" cast, so a value of any other type gives the view
        /// model a null form.
        /// </summary>
        public object Parameter { set; get; }

        private View ProgressBar { get; set; }

        private TextView PageTitle { get; set; }

        /// <summary>
        /// Inflates the layout, finds the views, sets indicator colours for Error and Warning, and
        /// registers this fragment as the page listener so OnPageSelected and OnPageScrolled are
        /// called. CleanEventHandlers runs before the IsBusyChanged and PopulatedFieldsChanged
        /// subscriptions, so those two are added after whatever it clears.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            mView = inflater.Inflate(Resource.Layout.FragmentEForm, container, false);

            ProgressBar = mView.FindViewById(Resource.Id.form_progressbar);
            PageTitle = mView.FindViewById<TextView>(Resource.Id.title_bar_text_view);
            mViewPager = mView.FindViewById<ViewPager>(Resource.Id.eformViewPager);
            _indicator = mView.FindViewById<StateCirclePageIndicator>(Resource.Id.indicator);
            IntentInfo = new List<string>();

            _indicator.SetStateColor(State.Error, Resources.GetColor(Resource.Color.color_err));
            _indicator.SetStateColor(State.Warning, Resources.GetColor(Resource.Color.color_blue700));
            _indicator.SetOnPageChangeListener(this);

            HasOptionsMenu = true;
            
            _viewModel.PropertyChanged += ViewModelOnPropertyChanged;

            _viewModel.CleanEventHandlers();
            _viewModel.IsBusyChanged += ViewModelOnIsBusyChanged;
            _viewModel.PopulatedFieldsChanged += ViewModel_PopulatedFieldsChanged;

            return mView;
        }

        /// <summary>
        /// Reacts only to FreemiumSubmissionEnabled. The flag is reset to false before
        /// FreemiumSubmit runs, so each true value starts one submit; if the setter raises the
        /// event again, the false value falls through.
        /// </summary>
        private void ViewModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            switch (propertyChangedEventArgs.PropertyName)
            {
                case nameof(_viewModel.FreemiumSubmissionEnabled):
                    
                    if (_viewModel.FreemiumSubmissionEnabled == true)
                    {
                        _viewModel.FreemiumSubmissionEnabled = false;
                        FreemiumSubmit();
                    }

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Setting a new adapter during the rebuild can move the pager, so the current page is
        /// captured first and restored afterwards without animation. Setting _currPosition to that
        /// page keeps OnPageSelected from treating the restore as a forward move. The handler also
        /// clears IsBusy.
        /// </summary>
        private async void ViewModel_PopulatedFieldsChanged(object sender, EventArgs e)
        {
            var currPos = mViewPager.CurrentItem;
            //This 50 ms there is to await through the dataBinding. For the Picker
            //the data must be updated in order for the binding to effect the change
            //thus, we await 50 ms and then we will update the values of the page
            await Task.Delay(50);
            UpdateFormAfterPopulatingFields();
            _currPosition = currPos;
            mViewPager.SetCurrentItem(currPos, false);
            _viewModel.IsBusy = false;
        }
        
        /// <summary>
        /// Replaces the InputGroups binding so that a change to the groups rebuilds the adapter,
        /// re-attaches the indicator and sets the title of the saved page.
        /// </summary>
        private void UpdateFormAfterPopulatingFields()
        {
            _inputGroupListBinding?.Detach();
            _inputGroupListBinding = this.SetBinding(() => _viewModel.InputGroups)
                .WhenSourceChanges(() =>
                {
                    _viewPagerAdapter = new FormPagerAdapter(_viewModel, Activity, this);
                    mViewPager.Adapter = _viewPagerAdapter;
                    _indicator.SetViewPager(mViewPager);
                    PageTitle.Text = _viewPagerAdapter.GetTitle(_seletedPage);
                });
        }

        /// <summary>
        /// The order matters: the busy overlay is synced, the locale is applied, and the drawer is
        /// locked closed. EForm is assigned before the binding is made, and the screen is held in
        /// portrait until OnPause sets it back to Sensor. After the first resume, the saved page
        /// and scroll offset are restored.
        /// </summary>
        public override void OnResume()
        {
            ViewModelOnIsBusyChanged(null, null);

            var activity = Activity as XActivity;
            activity?.SetLocale(ServiceManager.NewLocalizationService.CurrentLanguage);

            if (Activity as MainActivity is MainActivity mainActivity)
            {
                mainActivity.Toggle.DrawerIndicatorEnabled = false;
                mainActivity.DrawerMenu.SetDrawerLockMode(Android.Support.V4.Widget.DrawerLayout.LockModeLockedClosed);
            }
            
            _viewModel.EForm = Parameter as EForm;
            _inputGroupListBinding?.Detach();
            _inputGroupListBinding = this.SetBinding(() => _viewModel.InputGroups)
                .WhenSourceChanges(() =>
                {
                    _viewPagerAdapter = new FormPagerAdapter(_viewModel, Activity, this);
                    mViewPager.Adapter = _viewPagerAdapter;
                    _indicator.SetViewPager(mViewPager);
                    PageTitle.Text = _viewPagerAdapter.GetTitle(_seletedPage);
                });
            Activity.RequestedOrientation = Android.Content.PM.ScreenOrientation.SensorPortrait;
            base.OnResume();
            _viewModel.UpdateImageRecognitionStateCommand.Execute(null);

            if (!firstTime)
            {
                mViewPager.CurrentItem = _seletedPage;

                // SetPageScroll returns false while the page view is not yet instantiated; a
                // LayoutChange handler then retries on each layout until it succeeds.
                if (!_viewPagerAdapter.SetPageScroll(_seletedPage, _scrollPosition))
                {
                    mViewPager.LayoutChange += ViewPagerOnLayoutChange;
                }
            }
            else
            {
                firstTime = false;
            }

            // Throughout this fragment, State.Error (what the view model's checks give) marks a
            // failing page: it causes the navigation and the scroll to the first error.
            _viewModel.ShowPageErrors = async (groupFormState, navigate) =>
            {
                // When any page fails, a new adapter with an empty page map replaces the old one.
                // The messages set below reach only pages the new adapter has already
                // instantiated.
                if (groupFormState.Any(gfe => gfe.State == State.Error))
                {
                    _viewPagerAdapter = new FormPagerAdapter(_viewModel, Activity, this);
                    mViewPager.Adapter = _viewPagerAdapter;
                    _indicator.SetViewPager(mViewPager);
                }

                // Count works as the "no failing page" value. For example, with states [Ok,
                // Error, Error] this ends as 1; with no Error it stays at Count and hasError
                // stays false.
                var firstPageWithError = groupFormState.Count;
                var hasError = false;

                for (var i = 0; i < groupFormState.Count; ++i)
                {
                    var groupState = groupFormState[i];

                    if (groupState.State == State.Error && i < firstPageWithError)
                    {
                        hasError = true;
                        firstPageWithError = i;
                    }

                    // Every page's indicator state is updated, whether or not it failed.
                    _indicator.SetPageState(i, groupState.State);

                    if (!string.IsNullOrEmpty(groupState.Message))
                    {
                        await _viewPagerAdapter.SetPageErrorMessageAsync(i, groupState.Message);
                    }
                    else
                    {
                        await _viewPagerAdapter.ClearPageErrorMessageAsync(i);
                    }
                }

                // The pager animates to the first failing page only when the caller asks for
                // navigation and some page has Error. Both saved position fields follow, so the
                // move does not start a new validation.
                if (navigate && hasError)
                {
                    _seletedPage = firstPageWithError;
                    _currPosition = _seletedPage;
                    PageTitle.Text = _viewPagerAdapter.GetTitle(_seletedPage);
                    mViewPager.SetCurrentItem(_seletedPage, true);
                }

                // This is set even when nothing fails or there is no navigation. OnPageScrolled
                // clears it once the first Error page is at rest.
                _needScrollToFirstError = true;
            };
        }

        /// <summary>
        /// Shows the progress bar and dims the pager while busy. OnResume calls it with null
        /// arguments to sync the view; the arguments are never read.
        /// </summary>
        private void ViewModelOnIsBusyChanged(object o, EventArgs eventArgs)
        {
            var isBusy = _viewModel.IsBusy;

            ProgressBar.Visibility =  isBusy ? ViewStates.Visible : ViewStates.Invisible;
            mViewPager.Alpha = isBusy ? 0.5f : 1f;
        }

        public override void OnDestroy() => base.OnDestroy();
        

        /// <summary>
        /// Only the PropertyChanged subscription is removed here.
        /// </summary>
        public override void OnDestroyView()
        {
            base.OnDestroyView();
            _viewModel.PropertyChanged -= ViewModelOnPropertyChanged;
        }

        /// <summary>
        /// Runs on each pager layout until the saved page's view exists and its scroll has been
        /// posted, then unsubscribes itself.
        /// </summary>
        private void ViewPagerOnLayoutChange(object sender, View.LayoutChangeEventArgs layoutChangeEventArgs)
        {
            if (_viewPagerAdapter.SetPageScroll(_seletedPage, _scrollPosition))
            {
                mViewPager.LayoutChange -= ViewPagerOnLayoutChange;
            }
        }

        /// <summary>
        /// Saves the current page and its scroll offset for OnResume, lets the orientation follow
        /// the sensor again, and detaches the binding so the adapter is not rebuilt while paused;
        /// OnResume makes a new binding.
        /// </summary>
        public override void OnPause()
        {
            _seletedPage = mViewPager.CurrentItem;
            _scrollPosition = _viewPagerAdapter.GetPageScroll(_seletedPage);
            Activity.RequestedOrientation = Android.Content.PM.ScreenOrientation.Sensor;
            _inputGroupListBinding.Detach();
            base.OnPause();
        }

        public void OnPageScrollStateChanged(int state) { }

        /// <summary>
        /// Every scroll callback hides the soft keyboard. When nothing has focus, a new unattached
        /// View stands in so there is a view to read a window token from.
        /// </summary>
        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {
            var inputMethodManager = Activity.GetSystemService(Context.InputMethodService) as InputMethodManager;
            var currentFocusedView = Activity.CurrentFocus;

            if (currentFocusedView == null) currentFocusedView = new View(Activity);
            if (inputMethodManager == null) return;

            inputMethodManager.HideSoftInputFromWindow(currentFocusedView.WindowToken, HideSoftInputFlags.None);

            // Scroll to the first error only when the pager has settled (offset 0) on the first
            // Error page. Intermediate scroll callbacks are ignored.
            if (_needScrollToFirstError)
            {
                if (_viewModel.GroupFormStates != null && (positionOffset == 0f))
                {
                    var errorGroupIndex =
                        _viewModel.GroupFormStates.FindIndex(groupState => groupState.State == State.Error);

                    // FindIndex gives -1 when no page fails, so this range check also covers the
                    // "no Error" case.
                    if (errorGroupIndex >= 0 && errorGroupIndex < _viewModel.GroupFormStates.Count)
                    {
                        var errorInGroup = _viewModel.GroupFormStates[errorGroupIndex];
                        // Scrolling only happens when the settled page is the first Error page.
                        // For example, with an error on page 2, the callbacks for pages 0 and 1
                        // pass by without changing the flag.
                        if (errorInGroup != null && errorGroupIndex == position)
                        {
                            var template = errorInGroup.FirstTemplateWithError;
                            var adapter = ((FormPagerAdapter) mViewPager.Adapter);
                            adapter.ScrollToTemplateTop(position, template);
                            _needScrollToFirstError = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A move to the same or an earlier page only records the position. A forward move does
        /// several things: it processes GPS fields for the page being left and sets its service
        /// values, and it checks earlier pages through VerifyPagesForErrors (Item1 is a page index,
        /// Item2 its state). Then it checks the page's own errors, its external checks and its
        /// multi-field external checks. Only full success advances _currPosition, so a failed page
        /// is checked again on the next forward move. A jump from 1 to 4 validates only page 1,
        /// then records 4.
        /// </summary>
        public async void OnPageSelected(int newPosition)
        {
            PageTitle.Text = _viewPagerAdapter.GetTitle(newPosition);
            
            if (_currPosition >= newPosition)
            {
                _currPosition = newPosition;
                return;
            }
            _viewModel.IsBusy = true;
            await _viewModel.ProcessGpsFields(_currPosition);
            _viewModel.SetValuesForService(_currPosition);
            var verifyPageTuple = _viewModel.VerifyPagesForErrors(_currPosition - 1);
            if (verifyPageTuple.Item2.State != State.Error)
            {
                var groupFormState = _viewModel.ProcessErrorsInPage(_currPosition);
                if (groupFormState.State != State.Error)
                { 
                    var externalTest = await _viewModel.ProcessExternalErrorsInPageAsync(_currPosition);
                    if (externalTest)
                    {
                        await _viewPagerAdapter.ClearPageErrorMessageAsync(_currPosition);
                        _viewModel.UpdatePageStates(_currPosition, groupFormState);
                        // A failed multi-field check marks this page's group state as Error and
                        // records it, and _currPosition stays on the page.
                        bool multipleConexTest = await _viewModel.RunMultipleFieldExternalValidationsAsync(_currPosition);
                        if (multipleConexTest)
                        {
                            _currPosition = newPosition;
                        }
                        else
                        {
                            groupFormState.State = State.Error;
                            _viewModel.UpdatePageStates(_currPosition, groupFormState);
                        }
                    }
                    else
                    {
                        // When the external checks fail, the verification is re-run for the
                        // current page to get the page index and state passed to the error
                        // treatment.
                        verifyPageTuple = _viewModel.VerifyPagesForErrors(_currPosition);
                        await _viewModel.PageValidationErrorTreatment(verifyPageTuple.Item1, verifyPageTuple.Item2);
                    }
                }
                else
                {
                    await _viewModel.PageValidationErrorTreatment(_currPosition, groupFormState);
                }
            }
            else
            {
                await _viewModel.PageValidationErrorTreatment(verifyPageTuple.Item1, verifyPageTuple.Item2);
            }
            _viewModel.IsBusy = false;
        }


        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        { }

        /// <summary>
        /// The Home button and BackAction both run LeaveCommand. The info item shows a short toast.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    _viewModel.LeaveCommand.Execute(null);
                    return true;
                case Resource.Id.action_eform_info_menu:
                    Toast.MakeText(Activity, "Info Message!!!", ToastLength.Short).Show();
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

        /// <summary>
        /// Called through IBackableFragment when the host handles a back press.
        /// </summary>
        public void BackAction()
        {
            _viewModel.LeaveCommand.Execute(null);
        }

        /// <summary>
        /// After the user confirms, the view model creates the PDF. FORM.pdf is then copied from
        /// the current form folder to the root of external storage, under a name that includes the
        /// form name. A send intent carries that file, and it is wrapped in an ACTION_PICK_ACTIVITY
        /// chooser started with request code 1. The picked target therefore comes back to
        /// OnActivityResult instead of being launched directly. An ActivityNotFoundException or
        /// IOException ends the flow with no further action.
        /// </summary>
        private async void FreemiumSubmit()
        {
            bool Submit = await _viewModel.AskUserSubmitDialog();

            if (Submit)
            {
                await _viewModel.CreatePdf(_viewModel.EForm.Name);
                try
                {
                    Java.IO.File sdCard = new Java.IO.File(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath + "/FORM " + _viewModel.EForm.Name + " pridefen.pdf");
                    Fragments.EFormPdfFragment.copyFile(new Java.IO.File(EFormStorageManager.CurrentFolder.Path + "/FORM.pdf"), sdCard);

                    Intent shareIntent = new Intent(Android.Content.Intent.ActionSend);
                    shareIntent.SetType("application/pdf");
                    shareIntent.PutExtra(Android.Content.Intent.ExtraText, "PDF generated by PrideFen mobile app");
                    shareIntent.PutExtra(Android.Content.Intent.ExtraEmail, new[] { SessionManager.Session.User.Email });
                    shareIntent.PutExtra(Android.Content.Intent.ExtraSubject, "#PrideFen");
                    shareIntent.PutExtra(Android.Content.Intent.ExtraStream, Android.Net.Uri.FromFile(sdCard));

                    var chooserIntent = new Intent();
                    chooserIntent.SetAction(Intent.ActionPickActivity);
                    chooserIntent.PutExtra(Intent.ExtraTitle, "Share using");
                    chooserIntent.PutExtra(Intent.ExtraIntent, shareIntent);
                    StartActivityForResult(chooserIntent, 1);
                }
                catch (ActivityNotFoundException)
                {
                }
                catch (Java.IO.IOException)
                {
                }
            }
        }

        /// <summary>
        /// For request 1 with an OK result, the picker returns the chosen intent; its package is
        /// recorded and that intent is started with request code 2. When request 2 returns, its
        /// result code is appended and the list is sent with the report; for an OK result the
        /// appended text is "-1". The view model then returns to the form.
        /// </summary>
        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (resultCode == (int)Android.App.Result.Ok && requestCode == 1 && data != null)
            {
                IntentInfo.Add(data.Component.PackageName);
                StartActivityForResult(data, 2);
            }
            else if (requestCode == 2)
            {
                IntentInfo.Add(resultCode.ToString());
                _viewModel.SendFreemiumReportCommand.Execute(IntentInfo);
                _viewModel.ReturnToEFormCommand.Execute(null);
            }
        }

        /// <summary>
        /// Builds one page per input group. mPages holds the views of live pages by position, so
        /// the helpers below act only on instantiated pages and return defaults or do nothing for
        /// the others.
        /// </summary>
        private class FormPagerAdapter : PagerAdapter
        {
            #region EFormViewHolder

            /// <summary>
            /// Stored in each page view's Tag so the helpers can reach the page's scroll view and
            /// error label.
            /// </summary>
            class EFormViewHolder : Java.Lang.Object
            {
                public ScrollView ScrollView;
                public TextView ErrorTextView;
            }



            #endregion

            Dictionary<int, View> mPages;
            LayoutInflater mInflater;
            private EFormViewModel _viewModel;
            private FragmentActivity activity;
            private EFormFragment eFormFragment;

            /// <summary>
            /// One slot per input group, sized at construction and filled as pages are
            /// instantiated.
            /// </summary>
            public GroupRow[] GroupRows { get; set; }
            
            public FormPagerAdapter(EFormViewModel _viewModel, FragmentActivity activity, EFormFragment eFormFragment)
            {
                this._viewModel = _viewModel;
                this.activity = activity;
                this.eFormFragment = eFormFragment;
                this.mPages = new Dictionary<int, View>();
                this.mInflater = LayoutInflater.FromContext(activity);
                this.GroupRows = new GroupRow[_viewModel.InputGroups.Count];
            }

            /// <summary>
            /// The page view comes from ListViewRowsFactory, and its error label shows the group's
            /// ErrorMessage or is hidden when that is empty. The last page gets a submit button
            /// when the form allows submission. mPages.Add throws on a duplicate key, so a position
            /// must go through DestroyItem before it can be instantiated again.
            /// </summary>
            public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
            {
                var holder = new EFormViewHolder();

                var newInputGroup = GetItem(position);

                GroupRow groupRow;
                var view = ListViewRowsFactory.GetView(newInputGroup, LayoutInflater.From(activity), out groupRow, activity);
                GroupRows[position] = groupRow;

                container.AddView(view);
                holder.ScrollView = view.FindViewById<ScrollView>(Resource.Id.screen_eform_page);

                holder.ErrorTextView = view.FindViewById<TextView>(Resource.Id.screen_eform_page_error);
                holder.ErrorTextView.Text = newInputGroup.ErrorMessage;
                holder.ErrorTextView.Visibility = string.IsNullOrEmpty(newInputGroup.ErrorMessage)
                    ? ViewStates.Gone
                    : ViewStates.Visible;
                

                view.Tag = holder;

                if (position == Count - 1 && _viewModel.EForm.SubmissionEnabled)
                {
                    var submitLayout = view.FindViewById<LinearLayout>(Resource.Id.screen_eform_page_submit_layout);
                    var submitButtonView = mInflater.Inflate(Resource.Layout.EFormSubmitPage, null);
                    var submitButton = submitButtonView.FindViewById<Button>(Resource.Id.screen_eform_submit);
                    submitButton.Text = _viewModel.SubmitButtonText();

                    // A click hides this page's error label and runs the submit command with the
                    // page index.
                    submitButton.Click += (sender, args) =>
                    {
                        ClearPageErrorMessageAsync(position);
                        _viewModel.SubmitEFormCommand.Execute(position);
                    };

                    submitLayout.AddView(submitButtonView);
                }

                mPages.Add(position, view);

                return view;
            }

            /// <summary>
            /// Gives the current vertical scroll of a live page, or 0 when the page is not
            /// instantiated or has no scroll view.
            /// </summary>
            public int GetPageScroll(int page)
            {
                if (GetPageView(page)?.Tag is EFormViewHolder holder && holder.ScrollView != null)
                {
                    return holder.ScrollView.ScrollY;
                }

                return 0;
            }

            /// <summary>
            /// Returns true whenever the page is live, even without a scroll view. The scroll
            /// itself is posted, so it runs after the pending layout pass.
            /// </summary>
            public bool SetPageScroll(int page, int pos)
            {
                var view = GetPageView(page);
                if (view?.Tag is EFormViewHolder holder)
                {
                    holder.ScrollView?.Post(() => holder.ScrollView.ScrollTo(0, pos));

                    return true;
                }

                return false;
            }

            public async Task SetPageErrorMessageAsync(int pPosition, string pMessage)
            {
                if (mPages.ContainsKey(pPosition) && mPages[pPosition].Tag != null)
                {
                    var holder = (EFormViewHolder)mPages[pPosition].Tag;
                    holder.ErrorTextView.Text = pMessage;
                    holder.ErrorTextView.Visibility = ViewStates.Visible;
                }
            }

            /// <summary>
            /// The scroll target is the template's screen Y minus the page's screen Y: a template
            /// at 900 on a page at 200 gives a scroll to 700. No scroll happens when the template
            /// view is not found.
            /// </summary>
            public void ScrollToTemplateTop(int pageIndex, InputTemplate template)
            {
                var pageView = GetPageView(pageIndex);
                var targetView = FindTemplateView(pageView, template);
                if (targetView == null) return;

                var targetLocation = new int[2];
                targetView.GetLocationOnScreen(targetLocation);
                var pageLocation = new int[2];
                pageView.GetLocationOnScreen(pageLocation);

                var top = targetLocation[1] - pageLocation[1];
                SetPageScroll(pageIndex, top);
            }

            /// <summary>
            /// FindViewWithTag compares tags with equals, so the match depends on how
            /// InputTemplateHolder defines equality for a template.
            /// </summary>
            public View FindTemplateView(View view, InputTemplate inputTemplate)
            {
                var holder = view?.Tag as EFormViewHolder;
                var holderView = holder.ScrollView;
                var templateHolder = new InputTemplateHolder(inputTemplate);

                return holderView.FindViewWithTag(templateHolder);
            }

            /// <summary>
            /// Only hides the label; the text stays until the next SetPageErrorMessageAsync or
            /// rebuild.
            /// </summary>
            public async Task ClearPageErrorMessageAsync(int pPosition)
            {
                if (mPages.ContainsKey(pPosition) && mPages[pPosition].Tag != null)
                {
                    var holder = (EFormViewHolder)mPages[pPosition].Tag;
                    holder.ErrorTextView.Visibility = ViewStates.Gone;
                }
            }

            /// <summary>
            /// Get Page View from its index in the pages array
            /// </summary>
            public View GetPageView(int pos)
            {
                if (mPages.ContainsKey(pos))
                    return mPages[pos];
                else
                    return null;
            }


            /// <summary>
            /// Get Page InputGroup object from its index
            /// </summary>
            public InputGroup GetItem(int position)
            {
                // Returns null for positions at or past Count.
                if (Count > position)
                    return _viewModel.InputGroups[position];
                else
                    return null;
            }



            /// <summary>
            /// Removing the position from the map makes the helpers treat the page as not
            /// instantiated.
            /// </summary>
            public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
            {
                // Delete page stored in hash map
                if (mPages.ContainsKey(position))
                    mPages.Remove(position);

                container.RemoveView((View)@object);
            }


            /// <summary>
            /// Pages are the view objects themselves, so identity decides the match.
            /// </summary>
            public override bool IsViewFromObject(View view, Java.Lang.Object @object)
            {
                return view == (View)@object;
            }

            /// <summary>
            /// Unlike GetItem, this indexes InputGroups directly, with no range check.
            /// </summary>
            public string GetTitle(int pos)
            {

                return _viewModel.InputGroups[pos].Title;
            }

            /// <summary>
            /// Read live from the view model, so it follows the current InputGroups list.
            /// </summary>
            public override int Count
            {
                get
                {
                    return _viewModel.InputGroups.Count;
                }
            }
        }
    }
}
