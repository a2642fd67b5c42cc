// Stand-in for Android's Android.Widget.TextView and EditText (Mono.Android): text kept in an editable buffer with
// Android's setText semantics (filters, then BeforeTextChanged / OnTextChanged / TextChanged / AfterTextChanged and
// the ITextWatchers, even when the text is the same), hint, error, input type (a password variation installs the
// password transformation), transformation method (TransformedText is what the screen shows), selection, IME
// actions (EditorAction, then Next moves focus / Done hides the keyboard), text size/colour/typeface/gravity, and
// layout attributes (text, hint, inputType, maxLength, singleLine, maxLines, gravity, textSize, textColor, imeOptions).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Java.Lang;

namespace Android.Widget
{
    [Register("android/widget/TextView", DoNotGenerateAcw = true)]
    public class TextView : View
    {
        [Register("android/widget/TextView$BufferType", DoNotGenerateAcw = true)]
        public sealed class BufferType : Java.Lang.Enum
        {
            readonly string mName;
            BufferType(string n) { mName = n; }
            public static BufferType Normal { get; } = new BufferType("NORMAL");
            public static BufferType Spannable { get; } = new BufferType("SPANNABLE");
            public static BufferType Editable { get; } = new BufferType("EDITABLE");
            public override string Name() => mName;
            public override string ToString() => mName;
        }

        public interface IOnEditorActionListener : IJavaObject
        {
            bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e);
        }

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, ImeAction actionId, KeyEvent e) { Handled = handled; ActionId = actionId; Event = e; }
            public bool Handled { get; set; }
            public ImeAction ActionId { get; }
            public KeyEvent Event { get; }
        }

        internal readonly SpannableStringBuilder mBuffer = new SpannableStringBuilder();
        ICharSequence mFormatted;                  // what TextFormatted returns for a non-editable TextView
        string mHint;
        string mError;
        readonly List<ITextWatcher> mWatchers = new List<ITextWatcher>();
        IOnEditorActionListener mEditorActionListener;
        InputTypes mInputType = InputTypes.ClassText;
        ITransformationMethod mTransformation;
        IMovementMethod mMovement;
        IKeyListener mKeyListener;
        float mTextSizePx;
        /// <summary>
        /// Default text and hint colours here are fixed values, while in Android the defaults come
        /// from the theme's text appearance, so a themed app can get other colours than these.
        /// </summary>
        Color mTextColor = new Color(unchecked((int)0xDE000000));
        ColorStateList mTextColors;
        Color mHintColor = new Color(unchecked((int)0x61000000));
        GravityFlags mGravity = GravityFlags.Top | GravityFlags.Start;
        Typeface mTypeface;
        int mSelStart, mSelEnd;
        bool mSingleLine;
        int mMaxLines = int.MaxValue, mMinLines, mMaxLength = -1;
        bool mAllCaps;
        bool mInSetText;
        readonly Drawable[] mCompound = new Drawable[4];

        public TextView(Context context) : base(context) { Init(); }
        public TextView(Context context, IAttributeSet attrs) : base(context, attrs) { Init(); }
        public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { Init(); }
        public TextView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { Init(); }
        protected TextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { Init(); }

        void Init()
        {
            if (mTextSizePx == 0) mTextSizePx = 14 * ResourceTable.ScaledDensity;
            mBuffer.BeforeChange = OnBufferBeforeChange;
            mBuffer.AfterChange = OnBufferAfterChange;
        }

        internal override void ApplyAttributes(IAttributeSet attrs)
        {
            base.ApplyAttributes(attrs);
            if (mTextSizePx == 0) mTextSizePx = 14 * ResourceTable.ScaledDensity;
            string A(string n) => attrs.GetAttributeValue(ResourceTable.AndroidNs, n);
            if (A("textSize") is string ts) { var px = ResourceTable.ParseDimensionF(ts, -1); if (px > 0) mTextSizePx = px; }
            if (A("textColor") is string tc) mTextColor = ResourceTable.ParseColor(tc);
            if (A("textColorHint") is string hc) mHintColor = ResourceTable.ParseColor(hc);
            if (A("gravity") is string g) mGravity = ParseGravity(g);
            if (A("textStyle") is string st)
                mTypeface = Typeface.Create((Typeface)null, st.Contains("bold") && st.Contains("italic") ? TypefaceStyle.BoldItalic : st.Contains("bold") ? TypefaceStyle.Bold : st.Contains("italic") ? TypefaceStyle.Italic : TypefaceStyle.Normal);
            if (A("singleLine") == "true") { mSingleLine = true; mMaxLines = 1; }
            if (A("maxLines") is string ml && int.TryParse(ml, out var mli)) mMaxLines = mli;
            if (A("lines") is string ln && int.TryParse(ln, out var lni)) { mMaxLines = mMinLines = lni; }
            if (A("minLines") is string mnl && int.TryParse(mnl, out var mnli)) mMinLines = mnli;
            if (A("textAllCaps") == "true") mAllCaps = true;
            if (A("ellipsize") is string el)
                Ellipsize = el == "end" ? TextUtils.TruncateAt.End : el == "start" ? TextUtils.TruncateAt.Start : el == "middle" ? TextUtils.TruncateAt.Middle : el == "marquee" ? TextUtils.TruncateAt.Marquee : null;
            if (A("imeOptions") is string io) ImeOptions = ParseImeOptions(io);
            if (A("inputType") is string it) SetInputTypeInternal(ParseInputType(it), true);
            if (A("password") == "true") mTransformation = PasswordTransformationMethod.Instance;
            if (A("digits") is string digits) mKeyListener = DigitsKeyListener.GetInstance(digits);
            if (A("maxLength") is string mlen && int.TryParse(mlen, out var maxLen))
            {
                mMaxLength = maxLen;
                mBuffer.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(maxLen) });
            }
            if (A("hint") is string hint) mHint = ResourceTable.ResolveText(hint);
            if (A("text") is string text) mBuffer.SetRaw(ApplyFilters(ResourceTable.ResolveText(text)));
            mFormatted = null;
        }

        internal static GravityFlags ParseGravity(string s)
        {
            GravityFlags g = 0;
            foreach (var part in s.Split('|'))
            {
                switch (part.Trim())
                {
                    case "top": g |= GravityFlags.Top; break;
                    case "bottom": g |= GravityFlags.Bottom; break;
                    case "left": g |= GravityFlags.Left; break;
                    case "right": g |= GravityFlags.Right; break;
                    case "start": g |= GravityFlags.Start; break;
                    case "end": g |= GravityFlags.End; break;
                    case "center": g |= GravityFlags.Center; break;
                    case "center_vertical": g |= GravityFlags.CenterVertical; break;
                    case "center_horizontal": g |= GravityFlags.CenterHorizontal; break;
                    case "fill": g |= GravityFlags.Fill; break;
                    case "fill_vertical": g |= GravityFlags.FillVertical; break;
                    case "fill_horizontal": g |= GravityFlags.FillHorizontal; break;
                    case "clip_vertical": g |= GravityFlags.ClipVertical; break;
                    case "clip_horizontal": g |= GravityFlags.ClipHorizontal; break;
                }
            }
            return g;
        }

        /// <summary>
        /// Only the first action name found is returned, and every flag part (such as
        /// flagNoExtractUi) is dropped, whereas Android combines the action and the flags into one
        /// value.
        /// </summary>
        static ImeAction ParseImeOptions(string s)
        {
            foreach (var part in s.Split('|'))
                switch (part.Trim())
                {
                    case "actionDone": return ImeAction.Done;
                    case "actionNext": return ImeAction.Next;
                    case "actionGo": return ImeAction.Go;
                    case "actionSearch": return ImeAction.Search;
                    case "actionSend": return ImeAction.Send;
                    case "actionPrevious": return ImeAction.Previous;
                    case "actionNone": return ImeAction.None;
                }
            return ImeAction.Unspecified;
        }

        internal static InputTypes ParseInputType(string s)
        {
            InputTypes t = 0;
            foreach (var part in s.Split('|'))
            {
                switch (part.Trim())
                {
                    case "none": break;
                    case "text": t |= InputTypes.ClassText; break;
                    case "textCapCharacters": t |= InputTypes.ClassText | InputTypes.TextFlagCapCharacters; break;
                    case "textCapWords": t |= InputTypes.ClassText | InputTypes.TextFlagCapWords; break;
                    case "textCapSentences": t |= InputTypes.ClassText | InputTypes.TextFlagCapSentences; break;
                    case "textAutoCorrect": t |= InputTypes.ClassText | InputTypes.TextFlagAutoCorrect; break;
                    case "textAutoComplete": t |= InputTypes.ClassText | InputTypes.TextFlagAutoComplete; break;
                    case "textMultiLine": t |= InputTypes.ClassText | InputTypes.TextFlagMultiLine; break;
                    case "textImeMultiLine": t |= InputTypes.ClassText | InputTypes.TextFlagImeMultiLine; break;
                    case "textNoSuggestions": t |= InputTypes.ClassText | InputTypes.TextFlagNoSuggestions; break;
                    case "textUri": t |= InputTypes.ClassText | InputTypes.TextVariationUri; break;
                    case "textEmailAddress": t |= InputTypes.ClassText | InputTypes.TextVariationEmailAddress; break;
                    case "textEmailSubject": t |= InputTypes.ClassText | InputTypes.TextVariationEmailSubject; break;
                    case "textShortMessage": t |= InputTypes.ClassText | InputTypes.TextVariationShortMessage; break;
                    case "textLongMessage": t |= InputTypes.ClassText | InputTypes.TextVariationLongMessage; break;
                    case "textPersonName": t |= InputTypes.ClassText | InputTypes.TextVariationPersonName; break;
                    case "textPostalAddress": t |= InputTypes.ClassText | InputTypes.TextVariationPostalAddress; break;
                    case "textPassword": t |= InputTypes.ClassText | InputTypes.TextVariationPassword; break;
                    case "textVisiblePassword": t |= InputTypes.ClassText | InputTypes.TextVariationVisiblePassword; break;
                    case "textWebEditText": t |= InputTypes.ClassText | InputTypes.TextVariationWebEditText; break;
                    case "textFilter": t |= InputTypes.ClassText | InputTypes.TextVariationFilter; break;
                    case "textPhonetic": t |= InputTypes.ClassText | InputTypes.TextVariationPhonetic; break;
                    case "textWebEmailAddress": t |= InputTypes.ClassText | InputTypes.TextVariationWebEmailAddress; break;
                    case "textWebPassword": t |= InputTypes.ClassText | InputTypes.TextVariationWebPassword; break;
                    case "number": t |= InputTypes.ClassNumber; break;
                    case "numberSigned": t |= InputTypes.ClassNumber | InputTypes.NumberFlagSigned; break;
                    case "numberDecimal": t |= InputTypes.ClassNumber | InputTypes.NumberFlagDecimal; break;
                    case "numberPassword": t |= InputTypes.ClassNumber | InputTypes.NumberVariationPassword; break;
                    case "phone": t |= InputTypes.ClassPhone; break;
                    case "datetime": t |= InputTypes.ClassDatetime; break;
                    case "date": t |= InputTypes.ClassDatetime | InputTypes.DatetimeVariationDate; break;
                    case "time": t |= InputTypes.ClassDatetime | InputTypes.DatetimeVariationTime; break;
                }
            }
            return t;
        }

        // ---- text ----
        /// <summary>The text (Xamarin's string property over getText/setText).</summary>
        public string Text
        {
            get => mBuffer.ToString();
            set => SetText(value, BufferType.Normal);
        }

        public ICharSequence TextFormatted
        {
            get => IsEditableBuffer ? (ICharSequence)mBuffer : (mFormatted ?? new Java.Lang.String(mBuffer.ToString()));
            set => SetText(value, BufferType.Normal);
        }

        /// <summary>The text after the transformation method (e.g. password dots): what the screen shows.</summary>
        public string TransformedText
        {
            get
            {
                var t = Text;
                if (mTransformation != null) t = mTransformation.GetTransformationFormatted(new Java.Lang.String(t), this)?.ToString() ?? "";
                if (mAllCaps) t = t.ToUpperInvariant();
                return t;
            }
        }

        protected internal virtual bool IsEditableBuffer => false;

        public IEditable EditableText => IsEditableBuffer ? mBuffer : null;

        public void SetText(string text) => SetText(text, BufferType.Normal);
        public void SetText(ICharSequence text) => SetText(text, BufferType.Normal);
        public void SetText(int resid) => SetText(ResourceTable.GetString(resid) ?? "", BufferType.Normal);
        public void SetText(int resid, BufferType type) => SetText(ResourceTable.GetString(resid) ?? "", type);
        public void SetText(char[] text, int start, int len) => SetText(new string(text, start, len), BufferType.Normal);
        public void SetText(string text, BufferType type) => SetText(text == null ? null : (ICharSequence)new Java.Lang.String(text), type);

        public virtual void SetText(ICharSequence text, BufferType type)
        {
            var newText = text?.ToString() ?? "";
            newText = ApplyFilters(newText);
            var old = mBuffer.ToString();
            mInSetText = true;
            try
            {
                SendBeforeTextChanged(old, 0, old.Length, newText.Length);
                mBuffer.SetRaw(newText);
                mFormatted = IsEditableBuffer || text == null || text is Java.Lang.String ? null : text;
                if (mFormatted != null && mFormatted.ToString() != newText) mFormatted = null;
                if (IsEditableBuffer) { mSelStart = mSelEnd = 0; }
                SendOnTextChanged(newText, 0, old.Length, newText.Length);
                SendAfterTextChanged();
            }
            finally { mInSetText = false; }
            RequestLayout();
            Invalidate();
        }

        string ApplyFilters(string text)
        {
            var filters = mBuffer.GetFilters();
            if (filters.Length == 0) return text;
            ICharSequence src = new Java.Lang.String(text);
            var empty = new SpannedString("");
            foreach (var f in filters)
            {
                var r = f.FilterFormatted(src, 0, src.Length(), empty, 0, 0);
                if (r != null) src = r;
            }
            return src.ToString();
        }

        // edits through the Editable (typing, Append, Replace...) go through the watchers like Android's SpannableStringBuilder
        void OnBufferBeforeChange(string old, int start, int before, int after)
        {
            if (mInSetText) return;
            SendBeforeTextChanged(old, start, before, after);
        }

        void OnBufferAfterChange(int start, int before, int after)
        {
            if (mInSetText) return;
            var len = mBuffer.Length();
            if (mSelStart > len) mSelStart = len;
            if (mSelEnd > len) mSelEnd = len;
            SendOnTextChanged(mBuffer.ToString(), start, before, after);
            SendAfterTextChanged();
            RequestLayout();
        }

        void SendBeforeTextChanged(string old, int start, int before, int after)
        {
            var cs = new Java.Lang.String(old);
            foreach (var w in mWatchers.ToArray()) w.BeforeTextChanged(cs, start, before, after);
            BeforeTextChanged?.Invoke(this, new TextChangedEventArgs(cs, start, before, after));
        }

        void SendOnTextChanged(string text, int start, int before, int after)
        {
            var cs = new Java.Lang.String(text);
            OnTextChanged(cs, start, before, after);
            foreach (var w in mWatchers.ToArray()) w.OnTextChanged(cs, start, before, after);
            TextChanged?.Invoke(this, new TextChangedEventArgs(cs, start, before, after));
        }

        void SendAfterTextChanged()
        {
            foreach (var w in mWatchers.ToArray()) w.AfterTextChanged(mBuffer);
            AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(mBuffer));
        }

        protected virtual void OnTextChanged(ICharSequence text, int start, int lengthBefore, int lengthAfter) { }

        public event EventHandler<TextChangedEventArgs> BeforeTextChanged;
        public event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

        public void AddTextChangedListener(ITextWatcher watcher) { if (watcher != null) mWatchers.Add(watcher); }
        public void RemoveTextChangedListener(ITextWatcher watcher) => mWatchers.Remove(watcher);

        public void Append(string text) => Append((ICharSequence)new Java.Lang.String(text ?? ""));
        public void Append(ICharSequence text) => Append(text, 0, text?.Length() ?? 0);
        public virtual void Append(ICharSequence text, int start, int end)
        {
            // A non-editable TextView has its text replaced through SetText, so watchers see a
            // full replacement from index 0 and the buffer stays non-editable, whereas Android
            // first converts the text to an editable buffer and then appends to it.
            if (IsEditableBuffer) mBuffer.Append(text, start, end);
            else SetText(Text + text.ToString().Substring(start, end - start));
        }

        public int Length() => mBuffer.Length();

        // ---- hint / error ----
        public string Hint { get => mHint; set { mHint = value; Invalidate(); } }
        public ICharSequence HintFormatted { get => mHint == null ? null : new Java.Lang.String(mHint); set => Hint = value?.ToString(); }
        public void SetHint(int resid) => Hint = ResourceTable.GetString(resid);

        public string Error { get => mError; set => SetError(value); }
        public ICharSequence ErrorFormatted { get => mError == null ? null : new Java.Lang.String(mError); set => SetError(value?.ToString()); }
        public virtual void SetError(string error) { mError = string.IsNullOrEmpty(error) ? null : error; Invalidate(); }
        /// <summary>
        /// The icon is ignored here, whereas Android shows the given drawable as the error icon.
        /// </summary>
        public virtual void SetError(string error, Drawable icon) => SetError(error);
        public virtual void SetError(ICharSequence error) => SetError(error?.ToString());
        public virtual void SetError(ICharSequence error, Drawable icon) => SetError(error?.ToString());

        // ---- input ----
        public virtual InputTypes InputType
        {
            get => mInputType;
            set => SetInputTypeInternal(value, true);
        }

        public void SetRawInputType(InputTypes type) => SetInputTypeInternal(type, false);

        void SetInputTypeInternal(InputTypes type, bool sideEffects)
        {
            mInputType = type;
            if (!sideEffects) return;
            var cls = type & InputTypes.MaskClass;
            var variation = type & InputTypes.MaskVariation;
            bool password = (cls == InputTypes.ClassText && (variation == InputTypes.TextVariationPassword || variation == InputTypes.TextVariationWebPassword))
                            || (cls == InputTypes.ClassNumber && variation == InputTypes.NumberVariationPassword);
            if (password) mTransformation = PasswordTransformationMethod.Instance;
            else if (mTransformation is PasswordTransformationMethod && mTransformation.GetType() == typeof(PasswordTransformationMethod)) mTransformation = null;
            // Single-line mode keeps its previous value whatever the flags are, whereas Android's
            // setInputType turns single-line on or off from the multi-line flag.
            mSingleLine = (type & InputTypes.TextFlagMultiLine) == 0 && cls == InputTypes.ClassText ? mSingleLine : mSingleLine;
            Invalidate();
        }

        public ITransformationMethod TransformationMethod { get => mTransformation; set { mTransformation = value; Invalidate(); } }
        public IMovementMethod MovementMethod { get => mMovement; set => mMovement = value; }
        public IKeyListener KeyListener { get => mKeyListener; set { mKeyListener = value; if (value != null) mInputType = value.InputType; } }
        public ImeAction ImeOptions { get; set; }
        public string ImeActionLabel { get; private set; }
        public ImeAction ImeActionId { get; private set; }
        public void SetImeActionLabel(ICharSequence label, ImeAction actionId) { ImeActionLabel = label?.ToString(); ImeActionId = actionId; }
        public void SetImeActionLabel(string label, ImeAction actionId) { ImeActionLabel = label; ImeActionId = actionId; }
        public string PrivateImeOptions { get; set; }

        public void SetFilters(IInputFilter[] filters)
        {
            mBuffer.SetFilters(filters ?? throw new IllegalArgumentException());
            var lf = filters.OfType<InputFilterLengthFilter>().FirstOrDefault();
            mMaxLength = lf?.Max ?? -1;
        }
        public IInputFilter[] GetFilters() => mBuffer.GetFilters();
        public int MaxLength => mMaxLength;

        // ---- selection ----
        public int SelectionStart => IsEditableBuffer ? Math.Min(mSelStart, mSelEnd) : -1;
        public int SelectionEnd => IsEditableBuffer ? Math.Max(mSelStart, mSelEnd) : -1;
        public bool HasSelection => SelectionStart >= 0 && SelectionStart != SelectionEnd;
        internal void SetSelectionInternal(int start, int stop)
        {
            var len = mBuffer.Length();
            if (start < 0 || start > len || stop < 0 || stop > len)
                throw new IndexOutOfBoundsException("setSelection(" + start + ", " + stop + ") out of range for length " + len);
            mSelStart = start; mSelEnd = stop;
        }

        // ---- editor actions ----
        public void SetOnEditorActionListener(IOnEditorActionListener l) => mEditorActionListener = l;
        public event EventHandler<EditorActionEventArgs> EditorAction;

        /// <summary>Android's onEditorAction: the listener/event first; unhandled Next/Previous move focus, Done hides the keyboard.</summary>
        public virtual void OnEditorAction(ImeAction actionCode)
        {
            if (mEditorActionListener != null && mEditorActionListener.OnEditorAction(this, actionCode, null)) return;
            if (EditorAction != null)
            {
                var args = new EditorActionEventArgs(true, actionCode, null);
                EditorAction(this, args);
                if (args.Handled) return;
            }
            if (actionCode == ImeAction.Next || actionCode == ImeAction.Previous)
            {
                var next = FocusSearch(actionCode == ImeAction.Next ? FocusSearchDirection.Forward : FocusSearchDirection.Backward);
                if (next != null) next.RequestFocus(actionCode == ImeAction.Next ? FocusSearchDirection.Forward : FocusSearchDirection.Backward);
                return;
            }
            if (actionCode == ImeAction.Done)
                InputMethodManager.Default.HideSoftInputFromWindow(WindowToken, HideSoftInputFlags.None);
        }

        // ---- appearance ----
        public float TextSize
        {
            get => mTextSizePx;
            set => SetTextSize(ComplexUnitType.Sp, value);
        }
        public void SetTextSize(ComplexUnitType unit, float size)
        {
            var m = new DisplayMetrics { Density = ResourceTable.Density, ScaledDensity = ResourceTable.ScaledDensity, Xdpi = 160 * ResourceTable.Density };
            mTextSizePx = TypedValue.ApplyDimension(unit, size, m);
            RequestLayout();
        }
        public float TextScaleX { get; set; } = 1f;
        public float LetterSpacing { get; set; }
        public float LineSpacingExtra { get; private set; }
        public float LineSpacingMultiplier { get; private set; } = 1f;
        public void SetLineSpacing(float add, float mult) { LineSpacingExtra = add; LineSpacingMultiplier = mult; RequestLayout(); }
        /// <summary>
        /// Line height is estimated from the text size and the spacing values only, whereas Android
        /// takes it from the font metrics of the paint.
        /// </summary>
        public int LineHeight => (int)Math.Round(mTextSizePx * 1.17f * LineSpacingMultiplier + LineSpacingExtra);

        public virtual void SetTextColor(Color color) { mTextColor = color; mTextColors = null; Invalidate(); }
        public virtual void SetTextColor(ColorStateList colors) { mTextColors = colors; if (colors != null) mTextColor = new Color(colors.DefaultColor); Invalidate(); }
        public int CurrentTextColor => mTextColors != null ? mTextColors.GetColorForState(GetDrawableState(), mTextColor.ToArgb()) : mTextColor.ToArgb();
        public ColorStateList TextColors => mTextColors ?? ColorStateList.ValueOf(mTextColor);
        public void SetHintTextColor(Color color) => mHintColor = color;
        public void SetHintTextColor(ColorStateList colors) { if (colors != null) mHintColor = new Color(colors.DefaultColor); }
        public int CurrentHintTextColor => mHintColor.ToArgb();
        /// <summary>
        /// These appearance setters do nothing here, so link colour, highlight colour, text
        /// appearance resources and shadows change nothing, whereas Android's setTextAppearance
        /// applies the style's size, colour and typeface.
        /// </summary>
        public void SetLinkTextColor(Color color) { }
        public void SetHighlightColor(Color color) { }
        public void SetTextAppearance(int resId) { }
        public void SetTextAppearance(Context context, int resId) { }
        public void SetShadowLayer(float radius, float dx, float dy, Color color) { }

        public GravityFlags Gravity { get => mGravity; set { mGravity = value; RequestLayout(); } }
        public void SetGravity(GravityFlags gravity) => Gravity = gravity;

        public Typeface Typeface { get => mTypeface; set { mTypeface = value; RequestLayout(); } }
        public void SetTypeface(Typeface tf) => Typeface = tf;
        public void SetTypeface(Typeface tf, TypefaceStyle style) => Typeface = Typeface.Create(tf, style);

        public TextUtils.TruncateAt Ellipsize { get; set; }
        public void SetSingleLine() => SetSingleLine(true);
        public void SetSingleLine(bool singleLine)
        {
            mSingleLine = singleLine;
            if (singleLine) { mMaxLines = 1; mMinLines = 1; }
            else mMaxLines = int.MaxValue;
            RequestLayout();
        }
        public bool IsSingleLine => mSingleLine;
        public int MaxLines => mMaxLines;
        public int MinLines => mMinLines;
        public void SetMaxLines(int maxLines) { mMaxLines = maxLines; RequestLayout(); }
        public void SetMinLines(int minLines) { mMinLines = minLines; RequestLayout(); }
        public void SetLines(int lines) { mMaxLines = mMinLines = lines; RequestLayout(); }
        /// <summary>
        /// Ems sizing is ignored here, whereas Android sets the view's width from that many ems.
        /// </summary>
        public void SetEms(int ems) { }
        public void SetMaxEms(int maxems) { }
        public void SetMinEms(int minems) { }
        public int MaxWidth { get; set; } = int.MaxValue;
        public int MaxHeight { get; set; } = int.MaxValue;
        public void SetMaxWidth(int maxPixels) { MaxWidth = maxPixels; RequestLayout(); }
        public void SetMaxHeight(int maxPixels) { MaxHeight = maxPixels; RequestLayout(); }
        public void SetWidth(int pixels) { SetMinimumWidth(pixels); MaxWidth = pixels; }
        public void SetHeight(int pixels) { SetMinimumHeight(pixels); MaxHeight = pixels; }
        public void SetAllCaps(bool allCaps) { mAllCaps = allCaps; Invalidate(); }
        public bool IsAllCaps => mAllCaps;
        /// <summary>
        /// This is ignored here, whereas in Android it lets a line run past the view's width
        /// instead of wrapping.
        /// </summary>
        public void SetHorizontallyScrolling(bool whether) { }
        public void SetTextIsSelectable(bool selectable) { TextIsSelectable = selectable; if (selectable) { Focusable = true; FocusableInTouchMode = true; } }
        public bool TextIsSelectable { get; private set; }
        public bool LinksClickable { get; set; } = true;
        public Android.Text.Util.MatchOptions AutoLinkMask { get; set; }
        public void SetCursorVisible(bool visible) => CursorVisible = visible;
        public bool CursorVisible { get; private set; } = true;
        public PaintFlags PaintFlags { get; set; } = PaintFlags.AntiAlias;
        /// <summary>
        /// Each read builds a new paint from the current size, colour and flags, so changes made to
        /// the returned paint do not reach the view, whereas Android returns the view's own paint.
        /// </summary>
        public TextPaint Paint => new TextPaint { TextSize = mTextSizePx, Color = mTextColor, Flags = PaintFlags };
        /// <summary>
        /// The count is estimated by wrapping at a fixed character width and is never below 1,
        /// whereas Android counts the lines of the laid-out text and gives 0 before layout.
        /// </summary>
        public int LineCount => Math.Max(1, Math.Min(mMaxLines, WrapLines(Text, Math.Max(1, Width - PaddingLeft - PaddingRight)).Count));
        public bool FreezesText { get; set; }
        public int CompoundDrawablePadding { get; set; }

        public void SetCompoundDrawablesWithIntrinsicBounds(Drawable left, Drawable top, Drawable right, Drawable bottom)
        {
            mCompound[0] = left; mCompound[1] = top; mCompound[2] = right; mCompound[3] = bottom;
            RequestLayout();
        }
        public void SetCompoundDrawablesWithIntrinsicBounds(int left, int top, int right, int bottom)
            => SetCompoundDrawablesWithIntrinsicBounds(D(left), D(top), D(right), D(bottom));
        static Drawable D(int id) => id == 0 ? null : Drawable.FromResource(id);
        /// <summary>
        /// This setter and the relative variants all go to the intrinsic-bounds setter, so start
        /// and end land on left and right even in right-to-left layouts, where Android swaps them,
        /// and Android's setCompoundDrawables uses the caller's bounds rather than the intrinsic
        /// ones.
        /// </summary>
        public void SetCompoundDrawables(Drawable left, Drawable top, Drawable right, Drawable bottom) => SetCompoundDrawablesWithIntrinsicBounds(left, top, right, bottom);
        public void SetCompoundDrawablesRelativeWithIntrinsicBounds(Drawable start, Drawable top, Drawable end, Drawable bottom) => SetCompoundDrawablesWithIntrinsicBounds(start, top, end, bottom);
        public void SetCompoundDrawablesRelativeWithIntrinsicBounds(int start, int top, int end, int bottom) => SetCompoundDrawablesWithIntrinsicBounds(start, top, end, bottom);
        public Drawable[] GetCompoundDrawables() => (Drawable[])mCompound.Clone();

        // ---- measure / draw ----
        internal float CharWidth => mTextSizePx * 0.55f;

        internal List<string> WrapLines(string text, int availWidth)
        {
            var lines = new List<string>();
            foreach (var para in (text ?? "").Split('\n'))
            {
                if (mSingleLine || availWidth <= 0) { lines.Add(para); continue; }
                var maxChars = Math.Max(1, (int)(availWidth / CharWidth));
                var rest = para;
                if (rest.Length == 0) { lines.Add(""); continue; }
                while (rest.Length > maxChars)
                {
                    var cut = rest.LastIndexOf(' ', maxChars);
                    if (cut <= 0) cut = maxChars;
                    lines.Add(rest.Substring(0, cut));
                    rest = rest.Substring(cut).TrimStart(' ');
                }
                lines.Add(rest);
            }
            return lines;
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            var shown = TransformedText;
            if (shown.Length == 0 && mHint != null) shown = mHint;
            var wMode = MeasureSpec.GetMode(widthMeasureSpec);
            var wSize = MeasureSpec.GetSize(widthMeasureSpec);
            int hpad = PaddingLeft + PaddingRight, vpad = PaddingTop + PaddingBottom;
            int cw = 0;
            for (int i = 0; i < 4; i += 2) if (mCompound[i] != null) cw += Math.Max(0, mCompound[i].IntrinsicWidth) + CompoundDrawablePadding;
            int desiredW = (int)Math.Ceiling((shown.Split('\n').Max(l => l.Length)) * CharWidth) + hpad + cw;
            desiredW = Math.Max(desiredW, SuggestedMinimumWidth);
            desiredW = Math.Min(desiredW, MaxWidth);
            int width = wMode == MeasureSpecMode.Exactly ? wSize : wMode == MeasureSpecMode.AtMost ? Math.Min(desiredW, wSize) : desiredW;
            var lines = WrapLines(shown, width - hpad - cw).Count;
            lines = Math.Min(Math.Max(lines, mMinLines), mMaxLines);
            int desiredH = Math.Max(lines, 1) * LineHeight + vpad;
            for (int i = 1; i < 4; i += 2) if (mCompound[i] != null) desiredH += Math.Max(0, mCompound[i].IntrinsicHeight) + CompoundDrawablePadding;
            desiredH = Math.Max(desiredH, SuggestedMinimumHeight);
            desiredH = Math.Min(desiredH, MaxHeight);
            SetMeasuredDimension(width, ResolveSize(desiredH, heightMeasureSpec));
        }

        protected override void OnDraw(Canvas canvas)
        {
            var shown = TransformedText;
            var paint = Paint;
            if (shown.Length == 0 && mHint != null) { shown = mHint; paint.Color = mHintColor; }
            var y = PaddingTop + mTextSizePx;
            // Drawing ignores gravity, typeface and compound drawables, which Android's TextView
            // applies when it renders.
            foreach (var line in WrapLines(shown, Width - PaddingLeft - PaddingRight).Take(mMaxLines))
            {
                canvas.DrawText(line, PaddingLeft, y, paint);
                y += LineHeight;
            }
        }

        public override string ToString() => base.ToString() + " \"" + Text + "\"";
    }

    [Register("android/text/TextPaint", DoNotGenerateAcw = true)]
    public class TextPaint : Paint
    {
        public TextPaint() { }
        public TextPaint(PaintFlags flags) : base(flags) { }
        public int LinkColor;
        public int BgColor;
        public float Density = 1f;
    }

    [Register("android/widget/EditText", DoNotGenerateAcw = true)]
    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { Init(); }
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { Init(); }
        public EditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { Init(); }
        public EditText(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { Init(); }
        protected EditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { Init(); }

        bool mInitDone;
        void Init()
        {
            if (mInitDone) return;
            mInitDone = true;
            // EditText is focusable in touch mode and clickable unless the layout says otherwise
            if (!mFocusableSetByXml) { Focusable = true; FocusableInTouchMode = true; }
            if (!mClickableSetByXml) Clickable = true;
            LongClickable = true;
        }

        bool mFocusableSetByXml, mClickableSetByXml;
        internal override void ApplyAttributes(IAttributeSet attrs)
        {
            base.ApplyAttributes(attrs);
            mFocusableSetByXml = attrs.GetAttributeValue(ResourceTable.AndroidNs, "focusable") != null
                                 || attrs.GetAttributeValue(ResourceTable.AndroidNs, "focusableInTouchMode") != null;
            mClickableSetByXml = attrs.GetAttributeValue(ResourceTable.AndroidNs, "clickable") != null;
        }

        protected internal override bool IsEditableBuffer => true;
        public override bool OnCheckIsTextEditor() => true;

        /// <summary>As TextView does for editable text: a tap focuses the field and shows the soft keyboard.</summary>
        public override bool OnTouchEvent(MotionEvent e)
        {
            var handled = base.OnTouchEvent(e);
            if (e.ActionMasked == MotionEventActions.Up && Enabled && IsFocused && InputType != InputTypes.Null && ShowSoftInputOnFocus)
                InputMethodManager.Default.ShowSoftInput(this, ShowFlags.Implicit);
            return handled;
        }

        public bool ShowSoftInputOnFocus { get; set; } = true;

        public void SetSelection(int index) => SetSelectionInternal(index, index);
        public void SetSelection(int start, int stop) => SetSelectionInternal(start, stop);
        public void SelectAll() => SetSelectionInternal(0, Length());
        public void ExtendSelection(int index) => SetSelectionInternal(SelectionStart, index);

        /// <summary>Types text as the soft keyboard does: focuses the field, puts the cursor at the end, then commits
        /// each character into the selection (filters such as maxLength apply; watchers and TextChanged run per
        /// character). False if the field doesn't accept typing (disabled, not shown, InputType Null, not focusable).</summary>
        public virtual bool TypeText(string text)
        {
            if (!Enabled || !IsShown || InputType == InputTypes.Null) return false;
            if (!IsFocused && !RequestFocus()) return false;
            if (ShowSoftInputOnFocus && InputMethodManager.KeyboardTarget != this) InputMethodManager.Default.ShowSoftInput(this, ShowFlags.Implicit);
            if (SelectionStart < 0 || (SelectionStart == 0 && SelectionEnd == 0 && Length() > 0)) SetSelection(Length());
            foreach (var ch in text ?? "")
            {
                if (ch == '\n' && IsSingleLine) { OnEditorAction(ImeOptions == ImeAction.Unspecified ? ImeAction.Done : ImeOptions); continue; }
                var s = SelectionStart; var e = SelectionEnd;
                var before = Length();
                mBuffer.Replace(s, e, ch.ToString());
                var inserted = Length() - (before - (e - s));
                var pos = Math.Min(Length(), s + Math.Max(0, inserted));
                SetSelectionInternal(pos, pos);
            }
            return true;
        }

        /// <summary>Deletes characters before the cursor (the keyboard's backspace), count times.</summary>
        public virtual void Backspace(int count = 1)
        {
            for (int i = 0; i < count; i++)
            {
                var s = SelectionStart; var e = SelectionEnd;
                if (s != e) { mBuffer.Delete(s, e); SetSelectionInternal(s, s); continue; }
                if (s <= 0) return;
                mBuffer.Delete(s - 1, s);
                SetSelectionInternal(s - 1, s - 1);
            }
        }

        /// <summary>Replaces the whole text as a user does (select all, type): focus, filters, watchers.</summary>
        public bool ReplaceText(string text)
        {
            if (!Enabled || !IsShown || InputType == InputTypes.Null) return false;
            if (!IsFocused && !RequestFocus()) return false;
            if (Length() > 0) { SelectAll(); mBuffer.Delete(0, Length()); SetSelectionInternal(0, 0); }
            return TypeText(text);
        }
    }
}

namespace Android.Text.Util
{
    [System.Flags]
    public enum MatchOptions { None = 0, WebUrls = 1, EmailAddresses = 2, PhoneNumbers = 4, MapAddresses = 8, All = 15 }
}
