// Stand-in for Android's Android.App.Dialog, AlertDialog (+Builder), ProgressDialog, DatePickerDialog and
// Android.Content.IDialogInterface (Mono.Android). Show() puts the dialog in ActivityThread.Dialogs and Dismiss() takes
// it out; AlertDialog keeps its title, message, items and buttons so the device can read and press them.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Content
{
    /// <summary>
    /// In this stub, dialogs open no window. Show and Dismiss only move a dialog in and out of
    /// ActivityThread's list. AlertDialog.Builder.Create copies the builder's fields into a new
    /// AlertDialog through Apply. PerformButton and PerformItem run the stored handlers and
    /// listeners, as a tap would in Android.
    /// </summary>
    public interface IDialogInterface : IJavaObject
    {
        void Cancel();
        void Dismiss();
    }

    public interface IDialogInterfaceOnClickListener : IJavaObject
    {
        void OnClick(IDialogInterface dialog, int which);
    }

    public interface IDialogInterfaceOnMultiChoiceClickListener : IJavaObject
    {
        void OnClick(IDialogInterface dialog, int which, bool isChecked);
    }

    public interface IDialogInterfaceOnDismissListener : IJavaObject
    {
        void OnDismiss(IDialogInterface dialog);
    }

    public interface IDialogInterfaceOnCancelListener : IJavaObject
    {
        void OnCancel(IDialogInterface dialog);
    }

    public interface IDialogInterfaceOnShowListener : IJavaObject
    {
        void OnShow(IDialogInterface dialog);
    }

    public interface IDialogInterfaceOnKeyListener : IJavaObject
    {
        bool OnKey(IDialogInterface dialog, [GeneratedEnum] Keycode keyCode, KeyEvent e);
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }

    public class DialogMultiChoiceClickEventArgs : EventArgs
    {
        public DialogMultiChoiceClickEventArgs(int which, bool isChecked) { Which = which; IsChecked = isChecked; }
        public int Which { get; }
        public bool IsChecked { get; }
    }

    public enum DialogButtonType { Positive = -1, Negative = -2, Neutral = -3 }

    public static class DialogInterface
    {
        public const int ButtonPositive = -1;
        public const int ButtonNegative = -2;
        public const int ButtonNeutral = -3;
    }
}

namespace Android.App
{
    [Register("android/app/Dialog", DoNotGenerateAcw = true)]
    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        readonly Context mContext;
        Window mWindow;
        View mContentView;
        bool mCreated;
        string mTitle;

        public Dialog(Context context) : this(context, 0) { }
        public Dialog(Context context, int themeResId) { mContext = context; ThemeResId = themeResId; }
        protected Dialog(Context context, bool cancelable, IDialogInterfaceOnCancelListener cancelListener) : this(context)
        {
            Cancelable = cancelable;
            if (cancelListener != null) SetOnCancelListener(cancelListener);
        }
        protected Dialog(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public int ThemeResId { get; }
        public Context Context => mContext;
        public Activity OwnerActivity { get; set; }
        public bool IsShowing { get; private set; }
        public bool Cancelable { get; private set; } = true;
        public bool CanceledOnTouchOutside { get; private set; } = true;
        public virtual Window Window => mWindow ??= new Window(mContext);
        public LayoutInflater LayoutInflater => LayoutInflater.From(mContext);
        public View CurrentFocus => mContentView?.FindFocus();

        /// <summary>The view set by SetContentView (custom dialogs), or the view an AlertDialog shows.</summary>
        public virtual View ContentView => mContentView;

        public event EventHandler CancelEvent;
        public event EventHandler DismissEvent;
        public event EventHandler ShowEvent;
        public event EventHandler<DialogKeyEventArgs> KeyPress;

        IDialogInterfaceOnDismissListener mDismissListener;
        IDialogInterfaceOnCancelListener mCancelListener;
        IDialogInterfaceOnShowListener mShowListener;

        public void SetOnDismissListener(IDialogInterfaceOnDismissListener listener) => mDismissListener = listener;
        public void SetOnCancelListener(IDialogInterfaceOnCancelListener listener) => mCancelListener = listener;
        public void SetOnShowListener(IDialogInterfaceOnShowListener listener) => mShowListener = listener;

        public virtual void SetCancelable(bool flag) => Cancelable = flag;
        public virtual void SetCanceledOnTouchOutside(bool cancel) { if (cancel) Cancelable = true; CanceledOnTouchOutside = cancel; }

        public bool RequestWindowFeature(int featureId) => Window.RequestFeature((WindowFeatures)featureId);
        public bool RequestWindowFeature(WindowFeatures featureId) => Window.RequestFeature(featureId);

        public virtual void SetTitle(string title) { mTitle = title; }
        public virtual void SetTitle(Java.Lang.ICharSequence title) => SetTitle(title?.ToString());
        public virtual void SetTitle(int titleId) => SetTitle(mContext.Resources.GetString(titleId));

        public virtual void SetContentView(int layoutResID) => SetContentView(LayoutInflater.From(mContext).Inflate(layoutResID, null));
        public virtual void SetContentView(View view) { mContentView = view; Window.SetContentView(view); }
        public virtual void SetContentView(View view, ViewGroup.LayoutParams @params) { if (view != null && @params != null) view.LayoutParameters = @params; SetContentView(view); }

        public virtual View FindViewById(int id)
        {
            EnsureCreated();
            var v = ContentView;
            return v == null ? null : (v.Id == id ? v : v.FindViewById(id));
        }
        public T FindViewById<T>(int id) where T : View => FindViewById(id) as T;

        // ---- the texts and actions the device reads and presses (AlertDialog and the support AlertDialog fill these) ----
        public virtual string Title => mTitle;
        public virtual string Message => null;
        public virtual string[] Items => null;
        public virtual string GetButtonText(DialogButtonType which) => null;
        public virtual bool PerformButton(DialogButtonType which) => false;
        public virtual bool PerformItem(int index) => false;

        // ---- lifecycle ----
        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnStop() { }
        public virtual void OnBackPressed() { if (Cancelable) Cancel(); }
        public virtual bool OnKeyDown([GeneratedEnum] Keycode keyCode, KeyEvent e) => false;
        public virtual void OnAttachedToWindow() { }
        public virtual void OnDetachedFromWindow() { }

        protected void EnsureCreated()
        {
            if (mCreated) return;
            mCreated = true;
            OnCreate(null);
        }

        public virtual void Create() => EnsureCreated();

        public virtual void Show()
        {
            if (IsShowing) return;
            EnsureCreated();
            OnStart();
            IsShowing = true;
            ActivityThread.AddDialog(this);
            ShowEvent?.Invoke(this, EventArgs.Empty);
            mShowListener?.OnShow(this);
        }

        /// <summary>
        /// Hide only takes the dialog out of ActivityThread's list and leaves IsShowing true, so a
        /// later Show returns at once and the dialog is not put back. In Android, calling show
        /// after hide makes the same window visible again.
        /// </summary>
        public virtual void Hide() { ActivityThread.RemoveDialog(this); }

        public virtual void Dismiss()
        {
            if (!IsShowing) return;
            IsShowing = false;
            ActivityThread.RemoveDialog(this);
            OnStop();
            DismissEvent?.Invoke(this, EventArgs.Empty);
            mDismissListener?.OnDismiss(this);
        }

        public virtual void Cancel()
        {
            CancelEvent?.Invoke(this, EventArgs.Empty);
            mCancelListener?.OnCancel(this);
            Dismiss();
        }

        public void DismissInternal() => Dismiss();
    }

    public class DialogKeyEventArgs : EventArgs
    {
        public DialogKeyEventArgs(bool handled, Keycode keyCode, KeyEvent e) { Handled = handled; KeyCode = keyCode; Event = e; }
        public bool Handled { get; set; }
        public Keycode KeyCode { get; }
        public KeyEvent Event { get; }
    }

    [Register("android/app/AlertDialog", DoNotGenerateAcw = true)]
    public class AlertDialog : Dialog, IDialogInterface
    {
        string mMessage;
        string[] mItems;
        View mView;
        EventHandler<DialogClickEventArgs> mItemHandler;
        IDialogInterfaceOnClickListener mItemListener;
        int mCheckedItem = -1;
        bool mSingleChoice;
        bool[] mCheckedItems;
        EventHandler<DialogMultiChoiceClickEventArgs> mMultiHandler;
        readonly Dictionary<DialogButtonType, (string text, EventHandler<DialogClickEventArgs> handler, IDialogInterfaceOnClickListener listener)> mButtons
            = new Dictionary<DialogButtonType, (string, EventHandler<DialogClickEventArgs>, IDialogInterfaceOnClickListener)>();

        protected AlertDialog(Context context) : base(context) { }
        protected AlertDialog(Context context, int themeResId) : base(context, themeResId) { }
        protected AlertDialog(Context context, bool cancelable, IDialogInterfaceOnCancelListener cancelListener) : base(context, cancelable, cancelListener) { }
        protected AlertDialog(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public override string Message => mMessage;
        public override string[] Items => mItems?.ToArray();
        public override View ContentView => base.ContentView ?? mView;
        public int CheckedItem => mCheckedItem;
        public bool[] CheckedItems => mCheckedItems?.ToArray();
        public IReadOnlyList<DialogButtonType> Buttons => mButtons.Keys.OrderBy(k => k).ToList();

        public void SetMessage(string message) => mMessage = message;
        public void SetMessage(Java.Lang.ICharSequence message) => mMessage = message?.ToString();
        public void SetView(View view) => mView = view;
        /// <summary>
        /// Both SetIcon overloads ignore their argument in this stub; Android shows the icon in the
        /// dialog's title area.
        /// </summary>
        public void SetIcon(int resId) { }
        public void SetIcon(Android.Graphics.Drawables.Drawable icon) { }

        public void SetButton(int whichButton, string text, EventHandler<DialogClickEventArgs> handler) => SetButton((DialogButtonType)whichButton, text, handler);
        public void SetButton(DialogButtonType whichButton, string text, EventHandler<DialogClickEventArgs> handler) => mButtons[whichButton] = (text, handler, null);
        public void SetButton(DialogButtonType whichButton, string text, IDialogInterfaceOnClickListener listener) => mButtons[whichButton] = (text, null, listener);
        public void SetButton(string text, EventHandler<DialogClickEventArgs> handler) => SetButton(DialogButtonType.Positive, text, handler);
        public void SetButton2(string text, EventHandler<DialogClickEventArgs> handler) => SetButton(DialogButtonType.Negative, text, handler);
        public void SetButton3(string text, EventHandler<DialogClickEventArgs> handler) => SetButton(DialogButtonType.Neutral, text, handler);

        /// <summary>
        /// Builds a new Button on every call, with its Click wired to PerformButton, and gives null
        /// for a button that was never set. Android returns the one button inside the dialog's own
        /// layout, so in this stub text or enabled state set on the result never reaches the
        /// dialog.
        /// </summary>
        public Android.Widget.Button GetButton(int whichButton)
        {
            if (!mButtons.TryGetValue((DialogButtonType)whichButton, out var b))
                return null;
            var button = new Android.Widget.Button(Context) { Text = b.text };
            button.Click += (s, e) => PerformButton((DialogButtonType)whichButton);
            return button;
        }

        public override string GetButtonText(DialogButtonType which) => mButtons.TryGetValue(which, out var b) ? b.text : null;

        public override bool PerformButton(DialogButtonType which)
        {
            if (!mButtons.TryGetValue(which, out var b))
                return false;
            b.handler?.Invoke(this, new DialogClickEventArgs((int)which));
            b.listener?.OnClick(this, (int)which);
            Dismiss();
            return true;
        }

        public override bool PerformItem(int index)
        {
            if (mItems == null || index < 0 || index >= mItems.Length)
                return false;
            if (mCheckedItems != null)
            {
                mCheckedItems[index] = !mCheckedItems[index];
                mMultiHandler?.Invoke(this, new DialogMultiChoiceClickEventArgs(index, mCheckedItems[index]));
                return true;
            }
            if (mSingleChoice)
                mCheckedItem = index;
            mItemHandler?.Invoke(this, new DialogClickEventArgs(index));
            mItemListener?.OnClick(this, index);
            if (!mSingleChoice)
                Dismiss();
            return true;
        }

        internal void Apply(Builder b)
        {
            SetTitle(b.mTitle);
            mMessage = b.mMessage;
            mView = b.mView;
            if (b.mViewLayout != 0 && mView == null)
                mView = LayoutInflater.From(Context).Inflate(b.mViewLayout, null);
            mItems = b.mItems;
            mItemHandler = b.mItemHandler;
            mItemListener = b.mItemListener;
            mSingleChoice = b.mSingleChoice;
            mCheckedItem = b.mCheckedItem;
            mCheckedItems = b.mCheckedItems;
            mMultiHandler = b.mMultiHandler;
            foreach (var kv in b.mButtons) mButtons[kv.Key] = kv.Value;
            SetCancelable(b.mCancelable);
            if (b.mDismissListener != null) SetOnDismissListener(b.mDismissListener);
            if (b.mCancelListener != null) SetOnCancelListener(b.mCancelListener);
            if (b.mDismissHandler != null) DismissEvent += b.mDismissHandler;
            if (b.mCancelHandler != null) CancelEvent += b.mCancelHandler;
        }

        internal sealed class Plain : AlertDialog
        {
            public Plain(Context c, int theme) : base(c, theme) { }
        }

        [Register("android/app/AlertDialog$Builder", DoNotGenerateAcw = true)]
        public class Builder : Java.Lang.Object
        {
            readonly Context mContext;
            readonly int mTheme;
            internal string mTitle, mMessage;
            internal View mView;
            internal int mViewLayout;
            internal string[] mItems;
            internal EventHandler<DialogClickEventArgs> mItemHandler;
            internal IDialogInterfaceOnClickListener mItemListener;
            internal bool mSingleChoice;
            internal int mCheckedItem = -1;
            internal bool[] mCheckedItems;
            internal EventHandler<DialogMultiChoiceClickEventArgs> mMultiHandler;
            internal bool mCancelable = true;
            internal IDialogInterfaceOnDismissListener mDismissListener;
            internal IDialogInterfaceOnCancelListener mCancelListener;
            internal EventHandler mDismissHandler, mCancelHandler;
            internal readonly Dictionary<DialogButtonType, (string, EventHandler<DialogClickEventArgs>, IDialogInterfaceOnClickListener)> mButtons
                = new Dictionary<DialogButtonType, (string, EventHandler<DialogClickEventArgs>, IDialogInterfaceOnClickListener)>();

            public Builder(Context context) : this(context, 0) { }
            public Builder(Context context, int themeResId) { mContext = context; mTheme = themeResId; }
            protected Builder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

            public Context Context => mContext;

            string Str(int id) => mContext.Resources.GetString(id);

            public virtual Builder SetTitle(string title) { mTitle = title; return this; }
            public virtual Builder SetTitle(Java.Lang.ICharSequence title) { mTitle = title?.ToString(); return this; }
            public virtual Builder SetTitle(int titleId) { mTitle = Str(titleId); return this; }
            public virtual Builder SetMessage(string message) { mMessage = message; return this; }
            public virtual Builder SetMessage(Java.Lang.ICharSequence message) { mMessage = message?.ToString(); return this; }
            public virtual Builder SetMessage(int messageId) { mMessage = Str(messageId); return this; }
            public virtual Builder SetIcon(int iconId) => this;
            public virtual Builder SetIcon(Android.Graphics.Drawables.Drawable icon) => this;
            public virtual Builder SetView(View view) { mView = view; return this; }
            public virtual Builder SetView(int layoutResId) { mViewLayout = layoutResId; return this; }
            /// <summary>
            /// The custom title view is dropped in this stub; Android shows it in place of the
            /// title.
            /// </summary>
            public virtual Builder SetCustomTitle(View customTitleView) => this;
            public virtual Builder SetCancelable(bool cancelable) { mCancelable = cancelable; return this; }

            Builder Button(DialogButtonType t, string text, EventHandler<DialogClickEventArgs> h, IDialogInterfaceOnClickListener l) { mButtons[t] = (text, h, l); return this; }
            public virtual Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Positive, text, handler, null);
            public virtual Builder SetPositiveButton(Java.Lang.ICharSequence text, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Positive, text?.ToString(), handler, null);
            public virtual Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Positive, Str(textId), handler, null);
            public virtual Builder SetPositiveButton(string text, IDialogInterfaceOnClickListener listener) => Button(DialogButtonType.Positive, text, null, listener);
            public virtual Builder SetPositiveButton(int textId, IDialogInterfaceOnClickListener listener) => Button(DialogButtonType.Positive, Str(textId), null, listener);
            public virtual Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Negative, text, handler, null);
            public virtual Builder SetNegativeButton(Java.Lang.ICharSequence text, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Negative, text?.ToString(), handler, null);
            public virtual Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Negative, Str(textId), handler, null);
            public virtual Builder SetNegativeButton(string text, IDialogInterfaceOnClickListener listener) => Button(DialogButtonType.Negative, text, null, listener);
            public virtual Builder SetNegativeButton(int textId, IDialogInterfaceOnClickListener listener) => Button(DialogButtonType.Negative, Str(textId), null, listener);
            public virtual Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Neutral, text, handler, null);
            public virtual Builder SetNeutralButton(Java.Lang.ICharSequence text, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Neutral, text?.ToString(), handler, null);
            public virtual Builder SetNeutralButton(int textId, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Neutral, Str(textId), handler, null);
            public virtual Builder SetNeutralButton(string text, IDialogInterfaceOnClickListener listener) => Button(DialogButtonType.Neutral, text, null, listener);

            public virtual Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler) { mItems = items; mItemHandler = handler; return this; }
            public virtual Builder SetItems(Java.Lang.ICharSequence[] items, EventHandler<DialogClickEventArgs> handler) { mItems = items?.Select(i => i?.ToString()).ToArray(); mItemHandler = handler; return this; }
            public virtual Builder SetItems(int itemsId, EventHandler<DialogClickEventArgs> handler) { mItems = mContext.Resources.GetStringArray(itemsId); mItemHandler = handler; return this; }
            public virtual Builder SetItems(string[] items, IDialogInterfaceOnClickListener listener) { mItems = items; mItemListener = listener; return this; }
            public virtual Builder SetSingleChoiceItems(string[] items, int checkedItem, EventHandler<DialogClickEventArgs> handler)
            { mItems = items; mCheckedItem = checkedItem; mItemHandler = handler; mSingleChoice = true; return this; }
            /// <summary>
            /// Keeps a copy of checkedItems. As items are toggled, the caller's array is not
            /// updated; only CheckedItems shows the new states. Android writes them back into the
            /// array it was given. With a null checkedItems and three items, the copy is three
            /// false entries.
            /// </summary>
            public virtual Builder SetMultiChoiceItems(string[] items, bool[] checkedItems, EventHandler<DialogMultiChoiceClickEventArgs> handler)
            { mItems = items; mCheckedItems = checkedItems?.ToArray() ?? new bool[items?.Length ?? 0]; mMultiHandler = handler; return this; }
            public virtual Builder SetAdapter(Android.Widget.IListAdapter adapter, EventHandler<DialogClickEventArgs> handler)
            {
                var n = adapter?.Count ?? 0;
                mItems = Enumerable.Range(0, n).Select(i => adapter.GetItem(i)?.ToString()).ToArray();
                mItemHandler = handler;
                return this;
            }

            public virtual Builder SetOnDismissListener(IDialogInterfaceOnDismissListener listener) { mDismissListener = listener; return this; }
            public virtual Builder SetOnCancelListener(IDialogInterfaceOnCancelListener listener) { mCancelListener = listener; return this; }
            public virtual Builder SetOnDismissListener(EventHandler handler) { mDismissHandler = handler; return this; }

            public virtual AlertDialog Create()
            {
                var d = new Plain(mContext, mTheme);
                d.Apply(this);
                return d;
            }

            public virtual AlertDialog Show()
            {
                var d = Create();
                d.Show();
                return d;
            }
        }
    }

    public enum ProgressDialogStyle { Spinner = 0, Horizontal = 1 }

    [Register("android/app/ProgressDialog", DoNotGenerateAcw = true)]
    public class ProgressDialog : AlertDialog
    {
        string mFormat = "%1d/%2d";
        public ProgressDialog(Context context) : base(context) { }
        public ProgressDialog(Context context, int theme) : base(context, theme) { }
        protected ProgressDialog(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public int Max { get; set; } = 100;
        public int Progress { get; set; }
        public int SecondaryProgress { get; set; }
        public bool Indeterminate { get; set; }
        public ProgressDialogStyle Style { get; private set; }
        public void SetProgressStyle(ProgressDialogStyle style) => Style = style;
        /// <summary>
        /// ProgressText only replaces the literal text %1d and %2d. A format such as %1$d of %2$d
        /// stays as written here, while Android passes the format to String.format with the
        /// progress and max values.
        /// </summary>
        public void SetProgressNumberFormat(string format) => mFormat = format;
        public void IncrementProgressBy(int diff) => Progress += diff;
        public void SetIndeterminate(bool indeterminate) => Indeterminate = indeterminate;

        /// <summary>The progress text Android shows under the bar (%1d = progress, %2d = max).</summary>
        public string ProgressText => mFormat == null ? null : mFormat.Replace("%1d", Progress.ToString()).Replace("%2d", Max.ToString());

        public static ProgressDialog Show(Context context, string title, string message) => Show(context, title, message, false);
        /// <summary>
        /// Leaves the dialog cancelable, since every Dialog here starts that way. Android's
        /// ProgressDialog.show overloads that take no cancelable argument make the dialog not
        /// cancelable.
        /// </summary>
        public static ProgressDialog Show(Context context, string title, string message, bool indeterminate)
        {
            var d = new ProgressDialog(context);
            d.SetTitle(title);
            d.SetMessage(message);
            d.Indeterminate = indeterminate;
            d.Show();
            return d;
        }
    }

    [Register("android/app/DatePickerDialog", DoNotGenerateAcw = true)]
    public class DatePickerDialog : AlertDialog
    {
        public interface IOnDateSetListener : IJavaObject
        {
            void OnDateSet(Android.Widget.DatePicker view, int year, int month, int dayOfMonth);
        }

        public class DateSetEventArgs : EventArgs
        {
            public DateSetEventArgs(Android.Widget.DatePicker view, int year, int month, int dayOfMonth) { View = view; Year = year; Month = month; DayOfMonth = dayOfMonth; }
            public Android.Widget.DatePicker View { get; }
            public int Year { get; }
            public int Month { get; }
            public int DayOfMonth { get; }
            public DateTime Date => new DateTime(Year, Month + 1, DayOfMonth);
        }

        readonly IOnDateSetListener mListener;
        readonly EventHandler<DateSetEventArgs> mHandler;

        public DatePickerDialog(Context context, IOnDateSetListener listener, int year, int month, int dayOfMonth) : base(context)
        {
            mListener = listener;
            Init(year, month, dayOfMonth);
        }
        public DatePickerDialog(Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth) : base(context)
        {
            mHandler = callBack;
            Init(year, monthOfYear, dayOfMonth);
        }

        void Init(int year, int month, int day)
        {
            DatePicker = new Android.Widget.DatePicker(Context);
            DatePicker.UpdateDate(year, month, day);
            SetView(DatePicker);
            SetButton(DialogButtonType.Positive, Context.Resources.GetString(Android.Resource.String.Ok), (s, e) =>
            {
                mListener?.OnDateSet(DatePicker, DatePicker.Year, DatePicker.Month, DatePicker.DayOfMonth);
                mHandler?.Invoke(this, new DateSetEventArgs(DatePicker, DatePicker.Year, DatePicker.Month, DatePicker.DayOfMonth));
            });
            SetButton(DialogButtonType.Negative, Context.Resources.GetString(Android.Resource.String.Cancel), (s, e) => Cancel());
        }

        public Android.Widget.DatePicker DatePicker { get; private set; }
        public void UpdateDate(int year, int month, int dayOfMonth) => DatePicker.UpdateDate(year, month, dayOfMonth);
    }
}
