// Stand-in for Android's AppCompat AlertDialog and its Builder (Mono.Android / Xamarin.Android.Support.v7.AppCompat):
// a Dialog that keeps its title, message, items and buttons with their handlers. Show() registers it in
// ActivityThread.Dialogs (through Android.App.Dialog) and the device reads Title/Message/Items and presses buttons or
// items (PerformButton/PerformItem), which call the app's handlers and dismiss it as Android does.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Runtime;

namespace Android.Support.V7.App
{
    using View = Android.Views.View;

    [Register("android/support/v7/app/AppCompatDialog", DoNotGenerateAcw = true)]
    public class AppCompatDialog : Dialog
    {
        public AppCompatDialog(Context context) : base(context) { }
        public AppCompatDialog(Context context, int theme) : base(context, theme) { }
        protected AppCompatDialog(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("android/support/v7/app/AlertDialog", DoNotGenerateAcw = true)]
    public class AlertDialog : AppCompatDialog, IDialogInterface
    {
        string mMessage;
        string[] mItems;
        View mView;
        EventHandler<DialogClickEventArgs> mItemHandler;
        readonly Dictionary<DialogButtonType, (string Text, EventHandler<DialogClickEventArgs> Handler)> mButtons
            = new Dictionary<DialogButtonType, (string, EventHandler<DialogClickEventArgs>)>();

        protected AlertDialog(Context context) : base(context) { }
        protected AlertDialog(Context context, int themeResId) : base(context, themeResId) { }
        protected AlertDialog(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public override string Message => mMessage;
        public override string[] Items => mItems?.ToArray();
        public override View ContentView => base.ContentView ?? mView;

        public void SetMessage(string message) => mMessage = message;
        public void SetView(View view) => mView = view;

        public void SetButton(int whichButton, string text, EventHandler<DialogClickEventArgs> handler)
            => mButtons[(DialogButtonType)whichButton] = (text, handler);

        public override string GetButtonText(DialogButtonType which) => mButtons.TryGetValue(which, out var b) ? b.Text : null;

        public override bool PerformButton(DialogButtonType which)
        {
            if (!mButtons.TryGetValue(which, out var b))
                return false;
            b.Handler?.Invoke(this, new DialogClickEventArgs((int)which));
            Dismiss();
            return true;
        }

        public override bool PerformItem(int index)
        {
            if (mItems == null || index < 0 || index >= mItems.Length)
                return false;
            // Android sets no item click listener when the items' handler is null, so a tap there
            // neither calls back nor dismisses; this stub dismisses in that case too.
            mItemHandler?.Invoke(this, new DialogClickEventArgs(index));
            Dismiss();
            return true;
        }

        [Register("android/support/v7/app/AlertDialog$Builder", DoNotGenerateAcw = true)]
        public class Builder : Java.Lang.Object
        {
            readonly Context mContext;
            readonly int mTheme;
            string mTitle, mMessage;
            View mView;
            string[] mItems;
            EventHandler<DialogClickEventArgs> mItemHandler;
            bool mCancelable = true;
            readonly Dictionary<DialogButtonType, (string, EventHandler<DialogClickEventArgs>)> mButtons
                = new Dictionary<DialogButtonType, (string, EventHandler<DialogClickEventArgs>)>();

            public Builder(Context context) : this(context, 0) { }
            public Builder(Context context, int themeResId) { mContext = context; mTheme = themeResId; }

            public Context Context => mContext;

            string Str(int id) => mContext.Resources.GetString(id);

            public Builder SetTitle(string title) { mTitle = title; return this; }
            public Builder SetTitle(int titleId) { mTitle = Str(titleId); return this; }
            public Builder SetMessage(string message) { mMessage = message; return this; }
            public Builder SetMessage(int messageId) { mMessage = Str(messageId); return this; }
            public Builder SetView(View view) { mView = view; return this; }
            public Builder SetCancelable(bool cancelable) { mCancelable = cancelable; return this; }
            public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler) { mItems = items; mItemHandler = handler; return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { mButtons[DialogButtonType.Positive] = (text, handler); return this; }
            public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetPositiveButton(Str(textId), handler);
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { mButtons[DialogButtonType.Negative] = (text, handler); return this; }
            public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetNegativeButton(Str(textId), handler);
            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { mButtons[DialogButtonType.Neutral] = (text, handler); return this; }
            public Builder SetNeutralButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetNeutralButton(Str(textId), handler);

            public AlertDialog Create()
            {
                var d = new AlertDialog(mContext, mTheme);
                d.SetTitle(mTitle);
                d.mMessage = mMessage;
                d.mView = mView;
                d.mItems = mItems?.ToArray();
                d.mItemHandler = mItemHandler;
                foreach (var kv in mButtons)
                    d.mButtons[kv.Key] = kv.Value;
                // Android's Create also turns on cancel-on-touch-outside for a cancelable dialog;
                // this stub passes only the cancelable flag.
                d.SetCancelable(mCancelable);
                return d;
            }

            public AlertDialog Show()
            {
                var d = Create();
                d.Show();
                return d;
            }
        }
    }
}
