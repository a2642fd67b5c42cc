// Stand-in for Android's Android.Text.Method (Mono.Android): transformation methods (password masking with '•',
// hide-returns, single-line), movement methods and key listeners. A TextView shows TransformedText: its text passed
// through its transformation method, which is what the device screen prints for a password field.
using System;
using Android.Runtime;
using Android.Views;
using Java.Lang;

namespace Android.Text.Method
{
    public interface ITransformationMethod : IJavaObject
    {
        ICharSequence GetTransformationFormatted(ICharSequence source, View view);
        void OnFocusChanged(View view, ICharSequence sourceText, bool focused, FocusSearchDirection direction, Android.Graphics.Rect previouslyFocusedRect);
    }

    public static class TransformationMethodExtensions
    {
        public static string GetTransformation(this ITransformationMethod self, string source, View view)
            => self.GetTransformationFormatted(source == null ? null : new Java.Lang.String(source), view)?.ToString();
    }

    [Register("android/text/method/ReplacementTransformationMethod", DoNotGenerateAcw = true)]
    public abstract class ReplacementTransformationMethod : Java.Lang.Object, ITransformationMethod
    {
        protected abstract char[] GetOriginal();
        protected abstract char[] GetReplacement();
        public virtual ICharSequence GetTransformationFormatted(ICharSequence source, View view)
        {
            if (source == null) return null;
            var o = GetOriginal(); var r = GetReplacement();
            var chars = source.ToString().ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                var k = Array.IndexOf(o, chars[i]);
                if (k >= 0) chars[i] = r[k];
            }
            return new Java.Lang.String(new string(chars));
        }
        public virtual void OnFocusChanged(View view, ICharSequence sourceText, bool focused, FocusSearchDirection direction, Android.Graphics.Rect previouslyFocusedRect) { }
    }

    [Register("android/text/method/PasswordTransformationMethod", DoNotGenerateAcw = true)]
    public class PasswordTransformationMethod : Java.Lang.Object, ITransformationMethod, ITextWatcher
    {
        const char Dot = '\u2022';
        static PasswordTransformationMethod sInstance;
        public PasswordTransformationMethod() { }
        protected PasswordTransformationMethod(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public static PasswordTransformationMethod Instance => sInstance ??= new PasswordTransformationMethod();
        public static PasswordTransformationMethod GetInstance() => Instance;

        /// <summary>
        /// Every character is masked at once. Android's version can briefly show the last typed
        /// character when the user's show-passwords setting is on, work it does through the
        /// text-watcher methods that are left empty here.
        /// </summary>
        public virtual ICharSequence GetTransformationFormatted(ICharSequence source, View view)
            => source == null ? null : new Java.Lang.String(new string(Dot, source.Length()));
        public virtual void OnFocusChanged(View view, ICharSequence sourceText, bool focused, FocusSearchDirection direction, Android.Graphics.Rect previouslyFocusedRect) { }
        public virtual void AfterTextChanged(IEditable s) { }
        public virtual void BeforeTextChanged(ICharSequence s, int start, int count, int after) { }
        public virtual void OnTextChanged(ICharSequence s, int start, int before, int count) { }
    }

    [Register("android/text/method/HideReturnsTransformationMethod", DoNotGenerateAcw = true)]
    public class HideReturnsTransformationMethod : ReplacementTransformationMethod
    {
        static HideReturnsTransformationMethod sInstance;
        public static HideReturnsTransformationMethod Instance => sInstance ??= new HideReturnsTransformationMethod();
        public static HideReturnsTransformationMethod GetInstance() => Instance;
        protected override char[] GetOriginal() => new[] { '\r' };
        protected override char[] GetReplacement() => new[] { '\uFEFF' };
    }

    [Register("android/text/method/SingleLineTransformationMethod", DoNotGenerateAcw = true)]
    public class SingleLineTransformationMethod : ReplacementTransformationMethod
    {
        static SingleLineTransformationMethod sInstance;
        public static SingleLineTransformationMethod Instance => sInstance ??= new SingleLineTransformationMethod();
        public static SingleLineTransformationMethod GetInstance() => Instance;
        protected override char[] GetOriginal() => new[] { '\n', '\r' };
        protected override char[] GetReplacement() => new[] { ' ', '\uFEFF' };
    }

    [Register("android/text/method/AllCapsTransformationMethod", DoNotGenerateAcw = true)]
    public class AllCapsTransformationMethod : Java.Lang.Object, ITransformationMethod
    {
        /// <summary>
        /// The context is ignored: the text is upper-cased by invariant-culture rules. Android
        /// upper-cases by the locale of the context's configuration, so a language such as Turkish
        /// can give different capitals.
        /// </summary>
        public AllCapsTransformationMethod(Android.Content.Context context) { }
        public ICharSequence GetTransformationFormatted(ICharSequence source, View view) => source == null ? null : new Java.Lang.String(source.ToString().ToUpperInvariant());
        public void OnFocusChanged(View view, ICharSequence sourceText, bool focused, FocusSearchDirection direction, Android.Graphics.Rect previouslyFocusedRect) { }
    }

    public interface IMovementMethod : IJavaObject
    {
        bool CanSelectArbitrarily();
    }

    [Register("android/text/method/BaseMovementMethod", DoNotGenerateAcw = true)]
    public class BaseMovementMethod : Java.Lang.Object, IMovementMethod
    {
        public virtual bool CanSelectArbitrarily() => false;
    }

    [Register("android/text/method/ScrollingMovementMethod", DoNotGenerateAcw = true)]
    public class ScrollingMovementMethod : BaseMovementMethod
    {
        static ScrollingMovementMethod sInstance;
        public ScrollingMovementMethod() { }
        public static IMovementMethod Instance => sInstance ??= new ScrollingMovementMethod();
        public static IMovementMethod GetInstance() => Instance;
    }

    [Register("android/text/method/ArrowKeyMovementMethod", DoNotGenerateAcw = true)]
    public class ArrowKeyMovementMethod : BaseMovementMethod
    {
        static ArrowKeyMovementMethod sInstance;
        public static IMovementMethod Instance => sInstance ??= new ArrowKeyMovementMethod();
        public override bool CanSelectArbitrarily() => true;
    }

    /// <summary>
    /// The movement-method interface here only answers CanSelectArbitrarily, so tapping a link span
    /// does nothing. Android's LinkMovementMethod handles touches and calls a tapped ClickableSpan.
    /// </summary>
    [Register("android/text/method/LinkMovementMethod", DoNotGenerateAcw = true)]
    public class LinkMovementMethod : ScrollingMovementMethod
    {
        static LinkMovementMethod sInstance;
        public static new IMovementMethod Instance => sInstance ??= new LinkMovementMethod();
        public static new IMovementMethod GetInstance() => Instance;
    }

    public interface IKeyListener : IJavaObject
    {
        Android.Text.InputTypes InputType { get; }
    }

    [Register("android/text/method/DigitsKeyListener", DoNotGenerateAcw = true)]
    public class DigitsKeyListener : Java.Lang.Object, IKeyListener, IInputFilter
    {
        readonly string mAccepted;
        readonly bool mSigned, mDecimal;

        public DigitsKeyListener() : this(false, false) { }
        public DigitsKeyListener(bool sign, bool @decimal)
        {
            mSigned = sign; mDecimal = @decimal;
            mAccepted = "0123456789" + (sign ? "-+" : "") + (@decimal ? "." : "");
        }
        DigitsKeyListener(string accepted) { mAccepted = accepted; }

        public static DigitsKeyListener GetInstance() => new DigitsKeyListener();
        public static DigitsKeyListener GetInstance(bool sign, bool @decimal) => new DigitsKeyListener(sign, @decimal);
        public static DigitsKeyListener GetInstance(string accepted) => new DigitsKeyListener(accepted);

        public Android.Text.InputTypes InputType
            => Android.Text.InputTypes.ClassNumber | (mSigned ? Android.Text.InputTypes.NumberFlagSigned : 0) | (mDecimal ? Android.Text.InputTypes.NumberFlagDecimal : 0);

        /// <summary>
        /// Each character is kept only if it is in the accepted set, so signs and points may repeat
        /// or sit anywhere. Android's signed and decimal listeners also allow a sign only at the
        /// start and only one decimal point.
        /// </summary>
        public ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            var s = source.ToString().Substring(start, end - start);
            var kept = new string(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Where(s, c => mAccepted.IndexOf(c) >= 0)));
            return kept == s ? null : new Java.Lang.String(kept);
        }
    }

    [Register("android/text/method/TextKeyListener", DoNotGenerateAcw = true)]
    public class TextKeyListener : Java.Lang.Object, IKeyListener
    {
        public enum Capitalize { None = 0, Sentences = 1, Words = 2, Characters = 3 }
        /// <summary>
        /// Capitalization and autotext are ignored, so InputType is always plain text. Android adds
        /// the matching capitalization and auto-correct flags to the input type.
        /// </summary>
        public TextKeyListener(Capitalize cap, bool autotext) { }
        public static TextKeyListener GetInstance() => new TextKeyListener(Capitalize.None, false);
        public Android.Text.InputTypes InputType => Android.Text.InputTypes.ClassText;
    }
}
