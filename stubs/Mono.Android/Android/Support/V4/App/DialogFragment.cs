// Stand-in for Android's support-library DialogFragment (Mono.Android / Xamarin.Android.Support.Fragment): a fragment
// that shows a Dialog. Show() adds it through a transaction; when it comes up the dialog is made (OnCreateDialog, which
// the app overrides), gets the fragment's view if it made one, and is shown in OnStart, so it is registered in
// ActivityThread.Dialogs like any Android.App.Dialog. Dismiss() (or the dialog being dismissed or cancelled by the
// device) removes the fragment; stopping the fragment hides the dialog, destroying its view dismisses it.
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Support.V4.App
{
    using View = Android.Views.View;

    [Register("android/support/v4/app/DialogFragment", DoNotGenerateAcw = true)]
    public class DialogFragment : Fragment, IDialogInterfaceOnCancelListener, IDialogInterfaceOnDismissListener
    {
        public const int StyleNormal = 0;
        public const int StyleNoTitle = 1;
        public const int StyleNoFrame = 2;
        public const int StyleNoInput = 3;

        int mStyle = StyleNormal;
        int mTheme;
        bool mCancelable = true;
        bool mShowsDialog = true;
        int mBackStackId = -1;
        Dialog mDialog;
        bool mViewDestroyed;
        bool mDismissed = true;
        bool mShownByMe;

        public DialogFragment() { }
        protected DialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Dialog Dialog => mDialog;
        public int Theme => mTheme;

        public bool Cancelable
        {
            get => mCancelable;
            set
            {
                mCancelable = value;
                mDialog?.SetCancelable(value);
            }
        }

        public bool ShowsDialog { get => mShowsDialog; set => mShowsDialog = value; }

        public void SetStyle(int style, int theme)
        {
            mStyle = style;
            // For StyleNoFrame and StyleNoInput this stub sets the theme to 0, unlike Android,
            // which sets it to the framework's Theme_Panel; a non-zero theme argument still wins
            // in both.
            if (mStyle == StyleNoFrame || mStyle == StyleNoInput)
                mTheme = 0;
            if (theme != 0)
                mTheme = theme;
        }

        public virtual void Show(FragmentManager manager, string tag)
        {
            mDismissed = false;
            mShownByMe = true;
            var ft = manager.BeginTransaction();
            ft.Add(this, tag);
            ft.Commit();
        }

        public virtual int Show(FragmentTransaction transaction, string tag)
        {
            mDismissed = false;
            mShownByMe = true;
            transaction.Add(this, tag);
            mViewDestroyed = false;
            mBackStackId = transaction.Commit();
            return mBackStackId;
        }

        public virtual void ShowNow(FragmentManager manager, string tag)
        {
            mDismissed = false;
            mShownByMe = true;
            var ft = manager.BeginTransaction();
            ft.Add(this, tag);
            ft.CommitNow();
        }

        public virtual void Dismiss() => DismissInternal(false);

        public virtual void DismissAllowingStateLoss() => DismissInternal(true);

        void DismissInternal(bool allowStateLoss)
        {
            if (mDismissed)
                return;
            mDismissed = true;
            mShownByMe = false;
            if (mDialog != null)
                mDialog.Dismiss();
            mViewDestroyed = true;
            if (mFragmentManager == null)
                return;
            if (mBackStackId >= 0)
            {
                mFragmentManager.PopBackStack(mBackStackId, FragmentManager.PopBackStackInclusive);
                mBackStackId = -1;
            }
            else
            {
                var ft = mFragmentManager.BeginTransaction();
                ft.Remove(this);
                if (allowStateLoss)
                    ft.CommitAllowingStateLoss();
                else
                    ft.Commit();
            }
        }

        /// <summary>Makes the dialog (the default is a plain Dialog with the fragment's theme).</summary>
        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity, mTheme);

        public virtual void SetupDialog(Dialog dialog, int style)
        {
            // For StyleNoInput Android also marks the window not focusable and not touchable
            // before removing the title; this stub only removes the title.
            if (style == StyleNoInput || style == StyleNoFrame || style == StyleNoTitle)
                dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);
        }

        public virtual void OnCancel(IDialogInterface dialog) { }

        public virtual void OnDismiss(IDialogInterface dialog)
        {
            if (!mViewDestroyed)
                DismissInternal(true);
        }

        // ---- lifecycle ----
        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            if (!mShownByMe)
                mDismissed = false;
        }

        public override void OnDetach()
        {
            base.OnDetach();
            if (!mShownByMe && !mDismissed)
                mDismissed = true;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Android also reads back the style, theme, cancelable, showsDialog and back stack id
            // from savedInstanceState here, and saves them in OnSaveInstanceState; this stub
            // restores none of them.
            mShowsDialog = mContainerId == 0;
        }

        public override LayoutInflater OnGetLayoutInflater(Bundle savedInstanceState)
        {
            if (!mShowsDialog)
                return base.OnGetLayoutInflater(savedInstanceState);
            mDialog = OnCreateDialog(savedInstanceState);
            if (mDialog != null)
            {
                SetupDialog(mDialog, mStyle);
                return LayoutInflater.From(mDialog.Context ?? Activity);
            }
            return LayoutInflater.From(Activity);
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            if (!mShowsDialog || mDialog == null)
                return;
            var view = View;
            if (view != null)
            {
                if (view.Parent != null)
                    throw new Java.Lang.IllegalStateException("DialogFragment can not be attached to a container view");
                mDialog.SetContentView(view);
            }
            if (Activity != null)
                mDialog.OwnerActivity = Activity;
            // Android also restores the dialog's own saved state from savedInstanceState at this
            // point; this stub ignores the bundle.
            mDialog.SetCancelable(mCancelable);
            mDialog.SetOnCancelListener(this);
            mDialog.SetOnDismissListener(this);
        }

        public override void OnStart()
        {
            base.OnStart();
            if (mDialog != null)
            {
                mViewDestroyed = false;
                mDialog.Show();
            }
        }

        public override void OnStop()
        {
            base.OnStop();
            mDialog?.Hide();
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            if (mDialog != null)
            {
                mViewDestroyed = true;
                mDialog.SetOnDismissListener(null);
                mDialog.Dismiss();
                mDialog = null;
            }
        }
    }
}
