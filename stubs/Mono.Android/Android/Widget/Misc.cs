// Stand-in for Android's Android.Widget AutoCompleteTextView, Toast, PopupWindow, PopupMenu, DatePicker, TimePicker,
// NumberPicker and CalendarView (Mono.Android). Toast.Show records the text with the host (ActivityThread.Toasts);
// AutoCompleteTextView filters its adapter as the user types and keeps the drop-down's item views to tap; popups
// go through the window manager and are listed while showing; the pickers keep their date/time and raise changes.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Java.Lang;

namespace Android.Widget
{
    /// <summary>
    /// Runs these widgets in process and draws nothing on a device. Showing a PopupWindow wraps its
    /// content view in a new FrameLayout and adds that through WindowManagerImpl. PopupWindow and
    /// PopupMenu each keep a static, locked list of instances that are showing, which Show adds to
    /// and Dismiss removes from. AutoCompleteTextView runs its adapter's Filter on each text change
    /// that is long enough, and the filter's OnFilterComplete callback decides whether the
    /// drop-down opens or closes. The date, time and number pickers clamp (or, for NumberPicker,
    /// wrap) values they are given and raise their change events only when the stored value
    /// differs.
    /// </summary>
    public enum ToastLength { Short = 0, Long = 1 }

    [Register("android/widget/Toast", DoNotGenerateAcw = true)]
    public class Toast : Java.Lang.Object
    {
        readonly Context mContext;
        string mText;

        public Toast(Context context) { mContext = context; }
        protected Toast(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(context) { mText = text, Duration = duration };
        public static Toast MakeText(Context context, ICharSequence text, ToastLength duration) => MakeText(context, text?.ToString(), duration);
        public static Toast MakeText(Context context, int resId, ToastLength duration) => MakeText(context, ResourceTable.GetString(resId), duration);

        public ToastLength Duration { get; set; }
        public View View { get; set; }
        public GravityFlags Gravity { get; private set; } = GravityFlags.Bottom | GravityFlags.CenterHorizontal;
        public int XOffset { get; private set; }
        public int YOffset { get; private set; }
        public float HorizontalMargin { get; private set; }
        public float VerticalMargin { get; private set; }

        /// <summary>The toast's text (or the first text of its custom view).</summary>
        public string Text => mText ?? FirstText(View);

        static string FirstText(View v)
        {
            if (v is TextView t && !string.IsNullOrEmpty(t.Text)) return t.Text;
            if (v is ViewGroup g)
                for (int i = 0; i < g.ChildCount; i++) { var s = FirstText(g.GetChildAt(i)); if (s != null) return s; }
            return null;
        }

        public void SetText(string s) => mText = s;
        public void SetText(ICharSequence s) => mText = s?.ToString();
        public void SetText(int resId) => mText = ResourceTable.GetString(resId);
        public void SetGravity(GravityFlags gravity, int xOffset, int yOffset) { Gravity = gravity; XOffset = xOffset; YOffset = yOffset; }
        public void SetMargin(float horizontalMargin, float verticalMargin) { HorizontalMargin = horizontalMargin; VerticalMargin = verticalMargin; }

        /// <summary>Shows the toast: the host records its text (the device screen lists toasts).</summary>
        public virtual void Show()
        {
            if (mText == null && View == null) throw new RuntimeException("setView must have been called");
            Android.App.ActivityThread.RecordToast(Text ?? "");
        }

        /// <summary>
        /// Does nothing in this stub, whereas Android's cancel hides a toast that is showing or
        /// drops one that is still waiting to show.
        /// </summary>
        public virtual void Cancel() { }
    }

    [Register("android/widget/PopupWindow", DoNotGenerateAcw = true)]
    public class PopupWindow : Java.Lang.Object
    {
        public interface IOnDismissListener : IJavaObject { void OnDismiss(); }

        static readonly List<PopupWindow> sShowing = new List<PopupWindow>();
        /// <summary>Popups showing now, oldest first.</summary>
        public static IReadOnlyList<PopupWindow> Showing { get { lock (sShowing) return sShowing.ToArray(); } }

        readonly Context mContext;
        View mContentView;
        FrameLayout mDecor;
        IOnDismissListener mDismissListener;

        public PopupWindow() { }
        public PopupWindow(Context context) { mContext = context; }
        public PopupWindow(Context context, IAttributeSet attrs) { mContext = context; }
        public PopupWindow(View contentView) : this(contentView, 0, 0, false) { }
        public PopupWindow(int width, int height) : this(null, width, height, false) { }
        public PopupWindow(View contentView, int width, int height) : this(contentView, width, height, false) { }
        public PopupWindow(View contentView, int width, int height, bool focusable)
        {
            mContext = contentView?.Context;
            mContentView = contentView;
            Width = width; Height = height; Focusable = focusable;
        }
        protected PopupWindow(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public View ContentView { get => mContentView; set { if (IsShowing) return; mContentView = value; } }
        public int Width { get; set; }
        public int Height { get; set; }
        public bool Focusable { get; set; }
        public bool Touchable { get; set; } = true;
        public bool OutsideTouchable { get; set; }
        public bool ClippingEnabled { get; set; } = true;
        public bool SplitTouchEnabled { get; set; }
        public bool IsShowing { get; private set; }
        public bool IsAboveAnchor { get; private set; }
        public int AnimationStyle { get; set; }
        public int InputMethodMode { get; set; }
        public SoftInput SoftInputMode { get; set; }
        public float Elevation { get; set; }
        public Drawable Background { get; private set; }
        public void SetBackgroundDrawable(Drawable background) => Background = background;
        public View Anchor { get; private set; }
        public GravityFlags ShownGravity { get; private set; }
        public int ShownX { get; private set; }
        public int ShownY { get; private set; }

        public void SetOnDismissListener(IOnDismissListener l) => mDismissListener = l;
        public event EventHandler DismissEvent;

        public void ShowAsDropDown(View anchor) => ShowAsDropDown(anchor, 0, 0, GravityFlags.Top | GravityFlags.Start);
        public void ShowAsDropDown(View anchor, int xoff, int yoff) => ShowAsDropDown(anchor, xoff, yoff, GravityFlags.Top | GravityFlags.Start);
        /// <summary>
        /// This stub always places the popup below the anchor, at the anchor's screen position plus
        /// its height, and never sets IsAboveAnchor. Android moves the popup above the anchor when
        /// there is not enough room below it.
        /// </summary>
        public void ShowAsDropDown(View anchor, int xoff, int yoff, GravityFlags gravity)
        {
            var loc = new int[2];
            anchor.GetLocationOnScreen(loc);
            Anchor = anchor;
            Show(anchor.Context, gravity, loc[0] + xoff, loc[1] + anchor.Height + yoff);
        }

        public void ShowAtLocation(View parent, GravityFlags gravity, int x, int y) => Show(parent?.Context, gravity, x, y);

        void Show(Context ctx, GravityFlags gravity, int x, int y)
        {
            if (IsShowing || mContentView == null) return;
            ShownGravity = gravity; ShownX = x; ShownY = y;
            var c = ctx ?? mContext ?? mContentView.Context;
            mDecor = new FrameLayout(c);
            if (mContentView.Parent is ViewGroup p) p.RemoveView(mContentView);
            mDecor.AddView(mContentView, new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
            var lp = new WindowManagerLayoutParams(Width == 0 ? ViewGroup.LayoutParams.WrapContent : Width, Height == 0 ? ViewGroup.LayoutParams.WrapContent : Height,
                WindowManagerTypes.ApplicationPanel, Focusable ? 0 : WindowManagerFlags.NotFocusable, Android.Graphics.Format.Translucent) { Gravity = gravity, X = x, Y = y };
            new WindowManagerImpl(c).AddView(mDecor, lp);
            IsShowing = true;
            lock (sShowing) sShowing.Add(this);
        }

        /// <summary>
        /// Empty in this stub, whereas Android's update() applies changed settings such as
        /// focusability and touchability to the popup that is showing.
        /// </summary>
        public void Update() { }
        public void Update(int width, int height) { Width = width; Height = height; mDecor?.RequestLayout(); }
        public void Update(int x, int y, int width, int height) { ShownX = x; ShownY = y; Update(width, height); }
        /// <summary>
        /// The anchor is ignored in this stub and only the size is applied, whereas Android
        /// positions the showing popup against the given anchor.
        /// </summary>
        public void Update(View anchor, int width, int height) => Update(width, height);

        public void Dismiss()
        {
            if (!IsShowing) return;
            IsShowing = false;
            lock (sShowing) sShowing.Remove(this);
            try { new WindowManagerImpl(mContext).RemoveView(mDecor); } catch (IllegalArgumentException) { }
            mDecor.RemoveView(mContentView);
            mDecor = null;
            mDismissListener?.OnDismiss();
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }
    }

    [Register("android/widget/PopupMenu", DoNotGenerateAcw = true)]
    public class PopupMenu : Java.Lang.Object
    {
        public interface IOnMenuItemClickListener : IJavaObject { bool OnMenuItemClick(IMenuItem item); }
        public interface IOnDismissListener : IJavaObject { void OnDismiss(PopupMenu menu); }

        public class MenuItemClickEventArgs : EventArgs
        {
            public MenuItemClickEventArgs(bool handled, IMenuItem item) { Handled = handled; Item = item; }
            public bool Handled { get; set; }
            public IMenuItem Item { get; }
        }

        public class DismissEventArgs : EventArgs
        {
            public DismissEventArgs(PopupMenu menu) { Menu = menu; }
            public PopupMenu Menu { get; }
        }

        static readonly List<PopupMenu> sShowing = new List<PopupMenu>();
        public static IReadOnlyList<PopupMenu> Showing { get { lock (sShowing) return sShowing.ToArray(); } }

        readonly Context mContext;
        readonly MenuBuilder mMenu;
        IOnMenuItemClickListener mListener;
        IOnDismissListener mDismiss;

        public PopupMenu(Context context, View anchor) : this(context, anchor, GravityFlags.NoGravity) { }
        public PopupMenu(Context context, View anchor, GravityFlags gravity)
        {
            mContext = context; Anchor = anchor; Gravity = gravity;
            mMenu = new MenuBuilder(context);
            mMenu.ItemInvoked = OnItemInvoked;
        }

        public View Anchor { get; }
        public GravityFlags Gravity { get; set; }
        public IMenu Menu => mMenu;
        public MenuInflater MenuInflater => new MenuInflater(mContext);
        public bool IsShowing { get; private set; }
        public void Inflate(int menuRes) => MenuInflater.Inflate(menuRes, mMenu);
        public void SetOnMenuItemClickListener(IOnMenuItemClickListener l) => mListener = l;
        public void SetOnDismissListener(IOnDismissListener l) => mDismiss = l;
        public event EventHandler<MenuItemClickEventArgs> MenuItemClick;
        public event EventHandler<DismissEventArgs> DismissEvent;

        /// <summary>
        /// In this stub Show only marks the menu as showing and adds it to Showing, with no window,
        /// whereas Android opens the menu in a popup at the anchor.
        /// </summary>
        public void Show()
        {
            if (IsShowing) return;
            IsShowing = true;
            lock (sShowing) sShowing.Add(this);
        }

        public void Dismiss()
        {
            if (!IsShowing) return;
            IsShowing = false;
            lock (sShowing) sShowing.Remove(this);
            mDismiss?.OnDismiss(this);
            DismissEvent?.Invoke(this, new DismissEventArgs(this));
        }

        bool OnItemInvoked(MenuItemImpl item)
        {
            bool handled = mListener != null && mListener.OnMenuItemClick(item);
            if (!handled && MenuItemClick != null)
            {
                var a = new MenuItemClickEventArgs(true, item);
                MenuItemClick(this, a);
                handled = a.Handled;
            }
            Dismiss();
            return handled;
        }

        /// <summary>The user taps the item with this id.</summary>
        public bool PerformItem(int itemId) => (mMenu.FindItem(itemId) as MenuItemImpl)?.Invoke() ?? false;
    }

    [Register("android/widget/AutoCompleteTextView", DoNotGenerateAcw = true)]
    public class AutoCompleteTextView : EditText, Filter.IFilterListener
    {
        public interface IValidator : IJavaObject
        {
            bool IsValid(ICharSequence text);
            ICharSequence FixTextFormatted(ICharSequence invalidText);
        }

        public interface IOnDismissListener : IJavaObject { void OnDismiss(); }

        IListAdapter mAdapter;
        Filter mFilter;
        bool mBlockCompletion;
        readonly List<View> mDropDownViews = new List<View>();
        ListView mDropDownList;

        public AutoCompleteTextView(Context context) : base(context) { }
        public AutoCompleteTextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public AutoCompleteTextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public AutoCompleteTextView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected AutoCompleteTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal override void ApplyAttributes(IAttributeSet attrs)
        {
            base.ApplyAttributes(attrs);
            var t = attrs.GetAttributeIntValue(ResourceTable.AndroidNs, "completionThreshold", 2);
            Threshold = t;
            if (attrs.GetAttributeValue(ResourceTable.AndroidNs, "completionHint") is string h) CompletionHint = ResourceTable.ResolveText(h);
        }

        int mThreshold = 2;
        public int Threshold { get => mThreshold; set => mThreshold = value <= 0 ? 1 : value; }
        public string CompletionHint { get; set; }
        public int DropDownWidth { get; set; } = ViewGroup.LayoutParams.WrapContent;
        public int DropDownHeight { get; set; } = ViewGroup.LayoutParams.WrapContent;
        public int DropDownAnchor { get; set; } = NoId;
        public int DropDownHorizontalOffset { get; set; }
        public int DropDownVerticalOffset { get; set; }
        public int ListSelection { get; set; } = AdapterView.InvalidPosition;
        public IValidator Validator { get; set; }
        public AdapterView.IOnItemClickListener OnItemClickListener { get; set; }
        public AdapterView.IOnItemSelectedListener OnItemSelectedListener { get; set; }
        public void SetOnDismissListener(IOnDismissListener l) => mDismissListener = l;
        IOnDismissListener mDismissListener;
        public event EventHandler<AdapterView.ItemClickEventArgs> ItemClick;
        public event EventHandler<AdapterView.ItemSelectedEventArgs> ItemSelected;
        public event EventHandler<AdapterView.NothingSelectedEventArgs> NothingSelected;
        public event EventHandler DismissEvent;
        /// <summary>
        /// Both drop-down background setters do nothing in this stub, whereas Android applies the
        /// resource or drawable as the background of the drop-down popup.
        /// </summary>
        public void SetDropDownBackgroundResource(int id) { }
        public void SetDropDownBackgroundDrawable(Drawable d) { }

        public IListAdapter Adapter
        {
            get => mAdapter;
            set
            {
                mAdapter = value;
                mFilter = (value as IFilterable)?.Filter;
                if (IsPopupShowing) ShowDropDown();
            }
        }

        public void SetAdapter<T>(T adapter) where T : IListAdapter, IFilterable => Adapter = adapter;

        public virtual bool EnoughToFilter() => Length() >= mThreshold;

        public void SetText(ICharSequence text, bool filter)
        {
            if (filter) { SetText(text); return; }
            mBlockCompletion = true;
            try { SetText(text); } finally { mBlockCompletion = false; }
        }

        protected override void OnTextChanged(ICharSequence text, int start, int lengthBefore, int lengthAfter)
        {
            base.OnTextChanged(text, start, lengthBefore, lengthAfter);
            if (mBlockCompletion || mFilter == null) return;
            if (EnoughToFilter()) mFilter.InvokeFilter(new Java.Lang.String(Text), this);
            else DismissDropDown();
        }

        public virtual void PerformFiltering(ICharSequence text, int keyCode) => mFilter?.InvokeFilter(text, this);

        public void OnFilterComplete(int count)
        {
            if (count > 0 && IsFocused && EnoughToFilter()) ShowDropDown();
            else DismissDropDown();
        }

        public bool IsPopupShowing { get; private set; }

        /// <summary>The drop-down's item views (from the adapter, after filtering), made when it opens.</summary>
        public IReadOnlyList<View> DropDownViews => mDropDownViews.ToArray();

        /// <summary>The drop-down's items as text, in order.</summary>
        public IReadOnlyList<string> DropDownItems
        {
            get
            {
                var a = mAdapter;
                if (a == null || !IsPopupShowing) return new string[0];
                return Enumerable.Range(0, a.Count).Select(i => ConvertSelectionToStringFormatted(a.GetItem(i))?.ToString() ?? "").ToList();
            }
        }

        public virtual void ShowDropDown()
        {
            mDropDownViews.Clear();
            var a = mAdapter;
            if (a == null) return;
            mDropDownList ??= new ListView(Context);
            for (int i = 0; i < a.Count; i++) mDropDownViews.Add(a.GetView(i, null, mDropDownList));
            IsPopupShowing = true;
        }

        public virtual void DismissDropDown()
        {
            if (!IsPopupShowing) return;
            IsPopupShowing = false;
            mDropDownViews.Clear();
            mDismissListener?.OnDismiss();
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }

        public void ClearListSelection() => ListSelection = AdapterView.InvalidPosition;

        protected virtual ICharSequence ConvertSelectionToStringFormatted(Java.Lang.Object selectedItem)
            => mFilter != null ? mFilter.ConvertResultToStringFormatted(selectedItem) : new Java.Lang.String(JavaConvert.ToText(selectedItem));

        /// <summary>The user taps drop-down item <paramref name="position"/>: the text becomes that item (without
        /// filtering again), the drop-down closes and ItemClick is raised, as Android's performCompletion does.</summary>
        public bool TapDropDownItem(int position)
        {
            var a = mAdapter;
            if (a == null || !IsPopupShowing || position < 0 || position >= a.Count) return false;
            var item = a.GetItem(position);
            var view = position < mDropDownViews.Count ? mDropDownViews[position] : null;
            var text = ConvertSelectionToStringFormatted(item);
            mBlockCompletion = true;
            try { SetText(text); } finally { mBlockCompletion = false; }
            if (Length() >= 0) SetSelection(Length());
            DismissDropDown();
            var id = a.GetItemId(position);
            OnItemClickListener?.OnItemClick(mDropDownList, view, position, id);
            ItemClick?.Invoke(this, new AdapterView.ItemClickEventArgs(mDropDownList, view, position, id));
            return true;
        }

        public void PerformCompletion()
        {
            if (IsPopupShowing && mAdapter != null && mAdapter.Count > 0)
                TapDropDownItem(ListSelection >= 0 ? ListSelection : 0);
        }

        public void PerformValidation()
        {
            if (Validator == null) return;
            var t = new Java.Lang.String(Text);
            if (!Validator.IsValid(t)) SetText(Validator.FixTextFormatted(t));
        }

        protected override void OnFocusChanged(bool gainFocus, FocusSearchDirection direction, Android.Graphics.Rect previouslyFocusedRect)
        {
            base.OnFocusChanged(gainFocus, direction, previouslyFocusedRect);
            if (!gainFocus) { PerformValidation(); DismissDropDown(); }
        }
    }

    [Register("android/widget/MultiAutoCompleteTextView", DoNotGenerateAcw = true)]
    public class MultiAutoCompleteTextView : AutoCompleteTextView
    {
        public MultiAutoCompleteTextView(Context context) : base(context) { }
        public MultiAutoCompleteTextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    [Register("android/widget/CalendarView", DoNotGenerateAcw = true)]
    public class CalendarView : FrameLayout
    {
        public class DateChangeEventArgs : EventArgs
        {
            public DateChangeEventArgs(CalendarView view, int year, int month, int dayOfMonth) { View = view; Year = year; Month = month; DayOfMonth = dayOfMonth; }
            public CalendarView View { get; }
            public int Year { get; }
            public int Month { get; }
            public int DayOfMonth { get; }
        }

        public CalendarView(Context context) : base(context) { }
        public CalendarView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        long mDate = DateTimeOffset.Now.ToUnixTimeMilliseconds();
        public long Date { get => mDate; set => SetDate(value); }
        public void SetDate(long date)
        {
            mDate = date;
            var d = DateTimeOffset.FromUnixTimeMilliseconds(date).LocalDateTime;
            DateChange?.Invoke(this, new DateChangeEventArgs(this, d.Year, d.Month - 1, d.Day));
        }
        public long MinDate { get; set; }
        public long MaxDate { get; set; }
        public int FirstDayOfWeek { get; set; } = 1;
        public event EventHandler<DateChangeEventArgs> DateChange;
    }

    [Register("android/widget/DatePicker", DoNotGenerateAcw = true)]
    public class DatePicker : FrameLayout
    {
        public interface IOnDateChangedListener : IJavaObject
        {
            void OnDateChanged(DatePicker view, int year, int monthOfYear, int dayOfMonth);
        }

        public class DateChangedEventArgs : EventArgs
        {
            public DateChangedEventArgs(int year, int monthOfYear, int dayOfMonth) { Year = year; MonthOfYear = monthOfYear; DayOfMonth = dayOfMonth; }
            public int Year { get; }
            public int MonthOfYear { get; }
            public int DayOfMonth { get; }
        }

        DateTime mDate = DateTime.Today;
        IOnDateChangedListener mListener;
        long mMin = new DateTimeOffset(1900, 1, 1, 0, 0, 0, TimeSpan.Zero).ToUnixTimeMilliseconds();
        long mMax = new DateTimeOffset(2100, 12, 31, 0, 0, 0, TimeSpan.Zero).ToUnixTimeMilliseconds();

        public DatePicker(Context context) : base(context) { }
        public DatePicker(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public DatePicker(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected DatePicker(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public int Year => mDate.Year;
        /// <summary>The month, 0-based like Android.</summary>
        public int Month => mDate.Month - 1;
        public int DayOfMonth => mDate.Day;

        /// <summary>Xamarin's DateTime property over the picker's year/month/day.</summary>
        public DateTime DateTime
        {
            get => mDate;
            set => UpdateDate(value.Year, value.Month - 1, value.Day);
        }

        public long MinDate { get => mMin; set { mMin = value; if (Millis(mDate) < value) DateTime = FromMillis(value); } }
        public long MaxDate { get => mMax; set { mMax = value; if (Millis(mDate) > value) DateTime = FromMillis(value); } }
        public bool CalendarViewShown { get; set; } = true;
        public bool SpinnersShown { get; set; } = true;
        public int FirstDayOfWeek { get; set; } = 1;
        /// <summary>
        /// Always null in this stub. Android's getCalendarView returns the picker's CalendarView,
        /// or throws UnsupportedOperationException when the picker is in calendar mode.
        /// </summary>
        public CalendarView CalendarView => null;

        static long Millis(DateTime d) => new DateTimeOffset(d.Date, TimeSpan.Zero).ToUnixTimeMilliseconds();
        static DateTime FromMillis(long ms) => DateTimeOffset.FromUnixTimeMilliseconds(ms).UtcDateTime.Date;

        public void Init(int year, int monthOfYear, int dayOfMonth, IOnDateChangedListener onDateChangedListener)
        {
            mDate = Make(year, monthOfYear, dayOfMonth);
            mListener = onDateChangedListener;
        }

        static DateTime Make(int year, int month0, int day)
        {
            var m = Math.Clamp(month0 + 1, 1, 12);
            var y = Math.Clamp(year, 1, 9999);
            return new DateTime(y, m, Math.Clamp(day, 1, DateTime.DaysInMonth(y, m)));
        }

        public void UpdateDate(int year, int month, int dayOfMonth)
        {
            var d = Make(year, month, dayOfMonth);
            var ms = Millis(d);
            if (ms < mMin) d = FromMillis(mMin);
            if (ms > mMax) d = FromMillis(mMax);
            if (d == mDate) return;
            mDate = d;
            mListener?.OnDateChanged(this, Year, Month, DayOfMonth);
            DateChanged?.Invoke(this, new DateChangedEventArgs(Year, Month, DayOfMonth));
        }

        public void SetOnDateChangedListener(IOnDateChangedListener listener) => mListener = listener;
        public event EventHandler<DateChangedEventArgs> DateChanged;

        public override string ToString() => base.ToString() + " " + mDate.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
    }

    [Register("android/widget/TimePicker", DoNotGenerateAcw = true)]
    public class TimePicker : FrameLayout
    {
        public interface IOnTimeChangedListener : IJavaObject
        {
            void OnTimeChanged(TimePicker view, int hourOfDay, int minute);
        }

        public class TimeChangedEventArgs : EventArgs
        {
            public TimeChangedEventArgs(int hourOfDay, int minute) { HourOfDay = hourOfDay; Minute = minute; }
            public int HourOfDay { get; }
            public int Minute { get; }
        }

        int mHour = DateTime.Now.Hour, mMinute = DateTime.Now.Minute;
        IOnTimeChangedListener mListener;

        public TimePicker(Context context) : base(context) { }
        public TimePicker(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public TimePicker(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected TimePicker(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public int Hour { get => mHour; set => Set(value, mMinute); }
        public int Minute { get => mMinute; set => Set(mHour, value); }
        public Integer CurrentHour { get => new Integer(mHour); set => Hour = value.IntValue(); }
        public Integer CurrentMinute { get => new Integer(mMinute); set => Minute = value.IntValue(); }
        public bool Is24HourView { get; private set; }
        public void SetIs24HourView(Java.Lang.Boolean is24HourView) => Is24HourView = is24HourView?.BooleanValue() ?? false;
        public void SetIs24HourView(bool is24HourView) => Is24HourView = is24HourView;

        void Set(int h, int m)
        {
            h = Math.Clamp(h, 0, 23); m = Math.Clamp(m, 0, 59);
            if (h == mHour && m == mMinute) return;
            mHour = h; mMinute = m;
            mListener?.OnTimeChanged(this, h, m);
            TimeChanged?.Invoke(this, new TimeChangedEventArgs(h, m));
        }

        public void SetOnTimeChangedListener(IOnTimeChangedListener l) => mListener = l;
        public event EventHandler<TimeChangedEventArgs> TimeChanged;
    }

    [Register("android/widget/NumberPicker", DoNotGenerateAcw = true)]
    public class NumberPicker : LinearLayout
    {
        public class ValueChangeEventArgs : EventArgs
        {
            public ValueChangeEventArgs(NumberPicker picker, int oldVal, int newVal) { Picker = picker; OldVal = oldVal; NewVal = newVal; }
            public NumberPicker Picker { get; }
            public int OldVal { get; }
            public int NewVal { get; }
        }

        int mValue, mMin, mMax;
        public NumberPicker(Context context) : base(context) { }
        public NumberPicker(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public int MinValue { get => mMin; set { mMin = value; if (mValue < value) mValue = value; } }
        public int MaxValue { get => mMax; set { mMax = value; if (mValue > value) mValue = value; } }
        public int Value
        {
            get => mValue;
            set
            {
                // Here, setting Value raises ValueChanged, whereas Android's setValue changes the
                // value without calling the value-change listener. With wrapping on, this stub
                // sends an out-of-range value to the opposite end however far it overshoots, so
                // max+2 gives min. Android wraps by the size of the overshoot, so max+2 gives
                // min+1.
                var v = WrapSelectorWheel && mMax > mMin ? (value > mMax ? mMin : value < mMin ? mMax : value) : Math.Clamp(value, mMin, mMax);
                if (v == mValue) return;
                var old = mValue;
                mValue = v;
                ValueChanged?.Invoke(this, new ValueChangeEventArgs(this, old, v));
            }
        }
        public bool WrapSelectorWheel { get; set; } = true;
        public string[] GetDisplayedValues() => mDisplayed;
        public void SetDisplayedValues(string[] displayedValues) => mDisplayed = displayedValues;
        string[] mDisplayed;
        public event EventHandler<ValueChangeEventArgs> ValueChanged;
    }
}
