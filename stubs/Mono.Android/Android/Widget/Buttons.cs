// Stand-in for Android's Android.Widget Button, CompoundButton (CheckBox, RadioButton, Switch, ToggleButton),
// CheckedTextView and ICheckable (Mono.Android). A compound button keeps Checked; setting it raises CheckedChange
// (and the listener) only when it changes; PerformClick toggles first, as Android does (a RadioButton only checks).
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public interface ICheckable : IJavaObject
    {
        bool Checked { get; set; }
        void Toggle();
    }

    [Register("android/widget/Button", DoNotGenerateAcw = true)]
    public class Button : TextView
    {
        public Button(Context context) : base(context) { InitButton(); }
        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { InitButton(); }
        public Button(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { InitButton(); }
        public Button(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { InitButton(); }
        protected Button(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { InitButton(); }

        bool mClickableXml;
        void InitButton()
        {
            // Widget.Button's minimum touch size (48dp high, 88dp wide) unless the layout set one
            if (MinimumHeight == 0 && !(this is CompoundButton)) SetMinimumHeight((int)(48 * ResourceTable.Density));
            if (MinimumWidth == 0 && !(this is CompoundButton)) SetMinimumWidth((int)(88 * ResourceTable.Density));
            if (!mClickableXml) Clickable = true;
            if (!Focusable) Focusable = true;   // focusable, but not in touch mode
            if (Gravity == (GravityFlags.Top | GravityFlags.Start)) Gravity = GravityFlags.Center;
        }

        internal override void ApplyAttributes(IAttributeSet attrs)
        {
            base.ApplyAttributes(attrs);
            mClickableXml = attrs.GetAttributeValue(ResourceTable.AndroidNs, "clickable") != null;
            if (attrs.GetAttributeValue(ResourceTable.AndroidNs, "gravity") == null) Gravity = GravityFlags.Center;
        }

        /// <summary>Some app code treats a Button like an image button; the resource is kept as the button's background.</summary>
        public void SetImageResource(int resId) => SetBackgroundResource(resId);
    }

    [Register("android/widget/CompoundButton", DoNotGenerateAcw = true)]
    public abstract class CompoundButton : Button, ICheckable
    {
        public interface IOnCheckedChangeListener : IJavaObject
        {
            void OnCheckedChanged(CompoundButton buttonView, bool isChecked);
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }
            public bool IsChecked { get; }
        }

        bool mChecked;
        bool mBroadcasting;
        IOnCheckedChangeListener mListener;
        internal IOnCheckedChangeListener mGroupListener;   // RadioGroup's hook
        Drawable mButtonDrawable;

        protected CompoundButton(Context context) : base(context) { }
        protected CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected CompoundButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected CompoundButton(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected CompoundButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal override void ApplyAttributes(IAttributeSet attrs)
        {
            base.ApplyAttributes(attrs);
            if (attrs.GetAttributeValue(ResourceTable.AndroidNs, "checked") == "true") mChecked = true;
            if (attrs.GetAttributeValue(ResourceTable.AndroidNs, "gravity") == null) Gravity = GravityFlags.CenterVertical | GravityFlags.Start;
        }

        public virtual bool Checked
        {
            get => mChecked;
            set
            {
                if (mChecked == value) return;
                mChecked = value;
                RefreshDrawableState();
                if (mBroadcasting) return;
                mBroadcasting = true;
                try
                {
                    mListener?.OnCheckedChanged(this, mChecked);
                    CheckedChange?.Invoke(this, new CheckedChangeEventArgs(mChecked));
                    mGroupListener?.OnCheckedChanged(this, mChecked);
                }
                finally { mBroadcasting = false; }
            }
        }

        public virtual void Toggle() => Checked = !mChecked;

        public override bool PerformClick()
        {
            Toggle();
            var handled = base.PerformClick();
            if (!handled) PlaySoundEffect(SoundEffects.Click);
            return handled;
        }

        public void SetOnCheckedChangeListener(IOnCheckedChangeListener listener) => mListener = listener;
        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public Drawable ButtonDrawable => mButtonDrawable;
        public virtual void SetButtonDrawable(Drawable d) { mButtonDrawable = d; RequestLayout(); }
        public virtual void SetButtonDrawable(int resId) => SetButtonDrawable(resId == 0 ? null : Drawable.FromResource(resId));
        public Android.Content.Res.ColorStateList ButtonTintList { get; set; }

        internal override void OnAddDrawableStates(System.Collections.Generic.List<int> states)
        {
            if (mChecked) states.Add(StateChecked);
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            // A fixed 32dp box stands for the button drawable, whatever ButtonDrawable holds and
            // even when it is null; Android sizes a compound button from its drawable's own size
            // and padding.
            var box = (int)(32 * ResourceTable.Density);
            var w = MeasureSpec.GetMode(widthMeasureSpec) == MeasureSpecMode.Exactly ? MeasuredWidth : Math.Min(MeasuredWidth + box, MeasureSpec.GetMode(widthMeasureSpec) == MeasureSpecMode.AtMost ? MeasureSpec.GetSize(widthMeasureSpec) : int.MaxValue);
            SetMeasuredDimension(w, Math.Max(MeasuredHeight, box));
        }

        public override string ToString() => base.ToString() + (mChecked ? " [x]" : " [ ]");
    }

    [Register("android/widget/CheckBox", DoNotGenerateAcw = true)]
    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public CheckBox(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public CheckBox(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected CheckBox(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("android/widget/RadioButton", DoNotGenerateAcw = true)]
    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }
        public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public RadioButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public RadioButton(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected RadioButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>A radio button can be checked by the user but not unchecked (Android's RadioButton.toggle()).</summary>
        public override void Toggle()
        {
            if (!Checked) base.Toggle();
        }
    }

    [Register("android/widget/ToggleButton", DoNotGenerateAcw = true)]
    public class ToggleButton : CompoundButton
    {
        public ToggleButton(Context context) : base(context) { }
        public ToggleButton(Context context, IAttributeSet attrs) : base(context, attrs) { ReadOnOff(attrs); }
        public ToggleButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { ReadOnOff(attrs); }
        protected ToggleButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        void ReadOnOff(IAttributeSet attrs)
        {
            TextOn = ResourceTable.ResolveText(attrs.GetAttributeValue(ResourceTable.AndroidNs, "textOn")) ?? "ON";
            TextOff = ResourceTable.ResolveText(attrs.GetAttributeValue(ResourceTable.AndroidNs, "textOff")) ?? "OFF";
            SyncText();
        }

        string mOn = "ON", mOff = "OFF";
        public string TextOn { get => mOn; set { mOn = value; SyncText(); } }
        public string TextOff { get => mOff; set { mOff = value; SyncText(); } }
        public Java.Lang.ICharSequence TextOnFormatted { get => new Java.Lang.String(mOn ?? ""); set => TextOn = value?.ToString(); }
        public Java.Lang.ICharSequence TextOffFormatted { get => new Java.Lang.String(mOff ?? ""); set => TextOff = value?.ToString(); }

        public override bool Checked
        {
            get => base.Checked;
            set { base.Checked = value; SyncText(); }
        }

        void SyncText() => Text = Checked ? (mOn ?? "") : (mOff ?? "");
    }

    [Register("android/widget/Switch", DoNotGenerateAcw = true)]
    public class Switch : CompoundButton
    {
        public Switch(Context context) : base(context) { }
        public Switch(Context context, IAttributeSet attrs) : base(context, attrs) { ReadOnOff(attrs); }
        public Switch(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { ReadOnOff(attrs); }
        public Switch(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { ReadOnOff(attrs); }
        protected Switch(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        void ReadOnOff(IAttributeSet attrs)
        {
            TextOn = ResourceTable.ResolveText(attrs.GetAttributeValue(ResourceTable.AndroidNs, "textOn"));
            TextOff = ResourceTable.ResolveText(attrs.GetAttributeValue(ResourceTable.AndroidNs, "textOff"));
            ShowText = attrs.GetAttributeValue(ResourceTable.AndroidNs, "showText") == "true";
        }

        public string TextOn { get; set; }
        public string TextOff { get; set; }
        public Java.Lang.ICharSequence TextOnFormatted { get => TextOn == null ? null : new Java.Lang.String(TextOn); set => TextOn = value?.ToString(); }
        public Java.Lang.ICharSequence TextOffFormatted { get => TextOff == null ? null : new Java.Lang.String(TextOff); set => TextOff = value?.ToString(); }
        public bool ShowText { get; set; }
        /// <summary>
        /// These switch settings are only stored; nothing here measures or draws with them, while
        /// Android sizes and draws the thumb and track from them.
        /// </summary>
        public bool SplitTrack { get; set; }
        public int SwitchMinWidth { get; set; }
        public int SwitchPadding { get; set; }
        public int ThumbTextPadding { get; set; }
        public Drawable ThumbDrawable { get; set; }
        public Drawable TrackDrawable { get; set; }
        public void SetThumbResource(int resId) => ThumbDrawable = Drawable.FromResource(resId);
        public void SetTrackResource(int resId) => TrackDrawable = Drawable.FromResource(resId);
        /// <summary>
        /// Does nothing here; Android applies the text appearance to the on/off text drawn on the
        /// thumb.
        /// </summary>
        public void SetSwitchTextAppearance(Context context, int resid) { }
        public Android.Content.Res.ColorStateList ThumbTintList { get; set; }
        public Android.Content.Res.ColorStateList TrackTintList { get; set; }
    }

    [Register("android/widget/CheckedTextView", DoNotGenerateAcw = true)]
    public class CheckedTextView : TextView, ICheckable
    {
        bool mChecked;
        public CheckedTextView(Context context) : base(context) { }
        public CheckedTextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public CheckedTextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected CheckedTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal override void ApplyAttributes(IAttributeSet attrs)
        {
            base.ApplyAttributes(attrs);
            if (attrs.GetAttributeValue(ResourceTable.AndroidNs, "checked") == "true") mChecked = true;
        }

        public virtual bool Checked { get => mChecked; set { mChecked = value; RefreshDrawableState(); } }
        public virtual void Toggle() => Checked = !mChecked;
        public Drawable CheckMarkDrawable { get; private set; }
        public void SetCheckMarkDrawable(Drawable d) => CheckMarkDrawable = d;
        public void SetCheckMarkDrawable(int resId) => CheckMarkDrawable = resId == 0 ? null : Drawable.FromResource(resId);
        internal override void OnAddDrawableStates(System.Collections.Generic.List<int> states) { if (mChecked) states.Add(StateChecked); }
    }
}
