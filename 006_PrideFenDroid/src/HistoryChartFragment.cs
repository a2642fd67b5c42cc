/*
 * Shows performance history charts for a chosen process, with a tap-to-open list standing in for a
 * combo box. OnCreateView looks up the views and gives the RecyclerView a linear layout manager.
 * OnResume binds four view model properties to the chart list, the process list, the last-update
 * text and the selected-process caption, and listens to PropertyChanged for the busy state.
 * OnPause detaches all of these and clears the view model, so each resume starts its wiring again.
 * Choosing a process runs the view model's ProcessSelectedCommand, and the back action goes
 * through LeaveCommand.
 */
using System;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Support.V4.Widget;
using GalaSoft.MvvmLight.Helpers;
using PrideFen.Core.Models;
using PrideFen.Core.ViewModels;
using PrideFen.Droid.Activities;
using PrideFen.Droid.Adapters;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Views.Animations;
using Android.App;
using Android.Content;
using PrideFen.Core.Services;
using PrideFen.Imaging;
using Android.Text;
using PrideFen.Droid.Helpers;
using Android.Support.V7.Widget;
using Java.Interop;
using ZXing.QrCode.Internal;

namespace PrideFen.Droid
{
    public class HistoryChartFragment : XFragment, AdapterView.IOnItemClickListener, IBackableFragment
    {
        private SwipeRefreshLayout _refresher;
        private ListView ListView;
        public RelativeLayout ChartsComboBox;
        public TextView ChartsComboBoxText;
        public RecyclerView ChartsRecyclerListView;
        private Binding _chartListBinding;
        public ProgressBar ProgressBar;
        public ListView ChartsComboBoxList;
        private Binding _chartComboListBinding;
        public TextView ChartsLastUpdate;
        private Binding _chartLastUpdateBinding;
        private Binding _chartComboTextBinding;
        
        public MainActivity MainActivity;
        private MyPerformanceListAdapter _myPerformanceListAdapter;
        /// <summary>
        /// Resolved from the locator on each access; _viewModel casts it with `as`, so it is null
        /// if the locator returns another view model type.
        /// </summary>
        internal override XViewModel __viewModel__ => App.Locator.HistoryChart;

        private HistoryChartViewModel _viewModel => __viewModel__ as HistoryChartViewModel;
        private Drawable UserPhotoIcon { get; set; }
        
        private Android.Support.V7.Widget.RecyclerView.LayoutManager LayoutManager;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            
            HasOptionsMenu = true;
        }

        public override View OnCreateView(LayoutInflater pInflater, ViewGroup pContainer, Bundle pSavedInstanceState)
        {
            // attachToRoot is false because the fragment manager attaches the returned view
            // itself.
            View rootView = pInflater.Inflate(Resource.Layout.HistoryChart, pContainer, false);

            ProgressBar = rootView.FindViewById<ProgressBar>(Resource.Id.progress_bar);

            ChartsRecyclerListView = rootView.FindViewById(Resource.Id.charts_list_view) as RecyclerView;

            ChartsComboBoxText = rootView.FindViewById(Resource.Id.charts_combo_box_text) as TextView;
            ChartsLastUpdate = rootView.FindViewById(Resource.Id.charts_last_update_text) as TextView;
            ChartsComboBox = rootView.FindViewById(Resource.Id.charts_combo_box_layout) as RelativeLayout;
            ChartsComboBoxList = rootView.FindViewById(Resource.Id.charts_combo_box_list) as ListView;

            // Stored without a null check, yet OnResume and OnDestroyView dereference it, so the
            // host activity must be a MainActivity.
            MainActivity = Activity as MainActivity;
            

            // A RecyclerView lays out no items until it has a layout manager, so this must happen
            // before the adapter is set in OnResume.
            LayoutManager = new Android.Support.V7.Widget.LinearLayoutManager(Activity);
            ChartsRecyclerListView.SetLayoutManager(LayoutManager);
            

            MainActivity.Toolbar.SetNavigationIcon(Resource.Drawable.back);
            return rootView;
        }

        public override void OnResume()
        {
            base.OnResume();

            (Activity as XActivity)?.SetLocale(ServiceManager.NewLocalizationService.CurrentLanguage);

            // Hides the drawer toggle and locks the drawer closed while this screen is shown, so
            // the toolbar icon acts only as a back arrow.
            if (Activity is MainActivity activity)
            {
                activity.Toggle.DrawerIndicatorEnabled = false;
                activity.DrawerMenu.SetDrawerLockMode(Android.Support.V4.Widget.DrawerLayout.LockModeLockedClosed);
            }

            MainActivity.Toolbar.SetNavigationIcon(Resource.Drawable.backblue);
            _viewModel.PropertyChanged += ViewModelOnPropertyChanged;
            
            // The first change creates the adapter and attaches it. Later changes reuse that
            // adapter through ReplaceAll. The adapter is filled from PerformanceCollection while
            // the binding watches ChartsCollection. OnDestroyView nulls the field so a recreated
            // view gets a new adapter.
            _chartListBinding = this.SetBinding(() => _viewModel.ChartsCollection).WhenSourceChanges(() => 
            {
                if (_myPerformanceListAdapter == null)
                {
                    _myPerformanceListAdapter = new MyPerformanceListAdapter(_viewModel.PerformanceCollection, _viewModel, this);
                    ChartsRecyclerListView.SetAdapter(_myPerformanceListAdapter);
                }
                else
                {
                    _myPerformanceListAdapter.ReplaceAll(_viewModel.PerformanceCollection);
                }
                ChartsRecyclerListView.Invalidate();
            });
            // Each change builds a new adapter over the whole collection, with ComboBoxAdapter as
            // the row template.
            _chartComboListBinding = this.SetBinding(() => _viewModel.ProcessCollection).WhenSourceChanges(() => 
            {
                ChartsComboBoxList.Adapter = _viewModel.ProcessCollection.GetAdapter(ComboBoxAdapter);
            });
            _chartLastUpdateBinding = this.SetBinding(() => _viewModel.LastHistoryUpdate).WhenSourceChanges(() => 
            {
                ChartsLastUpdate.Text = _viewModel.LastHistoryUpdate;
            });
            _chartComboTextBinding = this.SetBinding(() => _viewModel.SelectedProcessName).WhenSourceChanges(() => 
            {
                ChartsComboBoxText.Text = _viewModel.SelectedProcessName;
            });

            // Attached here and removed in OnPause, so repeated resume/pause cycles don't stack
            // click handlers.
            ChartsComboBox.Click += ChartsComboBoxOnClick;
            ChartsComboBoxList.OnItemClickListener = this;
        }

        /// <summary>
        /// Only IsBusy is acted on. Other property names are ignored because the bindings above
        /// cover them.
        /// </summary>
        private void ViewModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            switch (propertyChangedEventArgs.PropertyName)
            {
                case "IsBusy":
                    SetBusy(_viewModel.IsBusy);
                    break;
            }
        }

        private void ChartsComboBoxOnClick(object sender, EventArgs eventArgs)
        {
            ChartsComboBoxList.Visibility = ChartsComboBoxList.Visibility == ViewStates.Gone ? ViewStates.Visible : ViewStates.Gone;
        }

        public void OnItemClick(AdapterView pParent, View pView, int pPosition, long pId)
        {
            // The position indexes ProcessCollection directly, which holds because the list's
            // adapter is built from that same collection in the same order.
            HistoryProcessEntry nProcess = _viewModel.ProcessCollection[pPosition];
            _viewModel.ProcessSelectedCommand.Execute(nProcess);
            // The list must be visible to be tapped, so this toggle hides it after a choice.
            ChartsComboBoxList.Visibility = ChartsComboBoxList.Visibility == ViewStates.Gone ? ViewStates.Visible : ViewStates.Gone;
        }

        public override void OnPause()
        {
            // Detaching before CleanProperties means resetting the view model's properties no
            // longer pushes values into these views.
            _chartListBinding?.Detach();
            _chartComboListBinding?.Detach();
            _chartLastUpdateBinding?.Detach();
            _chartComboTextBinding?.Detach();
            _viewModel.CleanProperties();
            _viewModel.PropertyChanged -= ViewModelOnPropertyChanged;
            ChartsComboBox.Click -= ChartsComboBoxOnClick;
            base.OnPause();
        }

        /// <summary>
        /// Wraps the bitmap in a circular drawable with a white fill and two strokes. Any exception
        /// from the styling is swallowed, so the drawable is still returned without styling.
        /// </summary>
        private CircleDrawable CreateProfilePhoto(Bitmap bmp)
        {
            var ic = new CircleDrawable(bmp, true);
            try
            {
                ic
                    .SetBackgroundColor(Color.White)
                    .AddStroke(1.5f, Color.White)
                    .AddStroke(1f, Resources.GetColor(Resource.Color.grayprofilecircle));
            }
            catch (Exception) { /* Intentionally ignored */ }

            return ic;
        }

        /// <summary>
        /// Ignores any recycled view passed in and builds a new row each time: a vertically centred
        /// LinearLayout 50 units tall holding the process name in a fixed gray-brown colour.
        /// </summary>
        private View ComboBoxAdapter(int pPosition, HistoryProcessEntry pProcess, View pView)
        {
            pView = new LinearLayout(Activity);
            pView.LayoutParameters = new AbsListView.LayoutParams(ViewGroup.LayoutParams.MatchParent, ToDpi(50));
            (pView as LinearLayout).SetGravity(GravityFlags.CenterVertical);
            LinearLayout rootLayout = (pView as LinearLayout);
            TextView processDescriptionTextView = new TextView(Activity);
            processDescriptionTextView.Left = ToDpi(15);
            processDescriptionTextView.SetTextColor(Color.ParseColor("#7b7769"));
            processDescriptionTextView.Text = pProcess.Name;

            rootLayout.AddView(processDescriptionTextView);
            return pView;
        }

        /// <summary>
        /// Multiplies by the screen density and adds 0.5 so the int cast rounds to nearest. For
        /// example, 15 at density 1.5 gives 22.5 + 0.5 = 23.0, which becomes 23.
        /// </summary>
        private int ToDpi(float pixelValue)
        {
            return (int)((pixelValue) * (Resources.DisplayMetrics.Density) + 0.5f);
        }


        /// <summary>
        /// While busy, the progress bar shows and the content fades to 30% opacity. Only the combo
        /// box header stops taking clicks; the other views stay interactive.
        /// </summary>
        private void SetBusy(bool pIsBusy)
        {
            if (pIsBusy)
            {
                ProgressBar.Visibility = ViewStates.Visible;
                ChartsComboBox.Alpha = 0.3f;
                ChartsComboBox.Clickable = false;
                ChartsComboBoxList.Alpha = 0.3f;
                ChartsLastUpdate.Alpha = 0.3f;
                ChartsRecyclerListView.Alpha = 0.3f;
            }
            else
            {
                ProgressBar.Visibility = ViewStates.Gone;
                ChartsComboBox.Alpha = 1f;
                ChartsComboBox.Clickable = true;
                ChartsComboBoxList.Alpha = 1f;
                ChartsLastUpdate.Alpha = 1f;
                ChartsRecyclerListView.Alpha = 1f;
            }
        }

        /// <summary>
        /// Drops the adapter, which belongs to the destroyed RecyclerView, and restores the plain
        /// back icon that OnResume replaced with the blue one.
        /// </summary>
        public override void OnDestroyView()
        {
            base.OnDestroyView();
            _myPerformanceListAdapter = null;
            MainActivity.Toolbar.SetNavigationIcon(Resource.Drawable.back);
        }

        #region IBackableFragment implementation

        /// <summary>
        /// Back navigation is left entirely to the view model's LeaveCommand.
        /// </summary>
        public void BackAction()
        {
            _viewModel.LeaveCommand.Execute(null);
        }
        #endregion
    }
}
