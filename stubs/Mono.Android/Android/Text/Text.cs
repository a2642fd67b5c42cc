// Stand-in for Android's Android.Text (Mono.Android): InputTypes, ITextWatcher and Xamarin's text event args,
// ICharSequence-based spans (ISpanned/ISpannable/IEditable with SpannableString(Builder)), Html.FromHtml (tags
// stripped to plain text, entities decoded, <br>/<p> to new lines), TextUtils and input filters.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Android.Runtime;
using Java.Lang;

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        Null = 0,
        ClassText = 1,
        ClassNumber = 2,
        ClassPhone = 3,
        ClassDatetime = 4,
        MaskClass = 15,
        MaskVariation = 4080,
        MaskFlags = 16773120,
        TextVariationNormal = 0,
        TextVariationUri = 16,
        TextVariationEmailAddress = 32,
        TextVariationEmailSubject = 48,
        TextVariationShortMessage = 64,
        TextVariationLongMessage = 80,
        TextVariationPersonName = 96,
        TextVariationPostalAddress = 112,
        TextVariationPassword = 128,
        TextVariationVisiblePassword = 144,
        TextVariationWebEditText = 160,
        TextVariationFilter = 176,
        TextVariationPhonetic = 192,
        TextVariationWebEmailAddress = 208,
        TextVariationWebPassword = 224,
        NumberVariationNormal = 0,
        NumberVariationPassword = 16,
        DatetimeVariationNormal = 0,
        DatetimeVariationDate = 16,
        DatetimeVariationTime = 32,
        TextFlagCapCharacters = 4096,
        TextFlagCapWords = 8192,
        TextFlagCapSentences = 16384,
        TextFlagAutoCorrect = 32768,
        TextFlagAutoComplete = 65536,
        TextFlagMultiLine = 131072,
        TextFlagImeMultiLine = 262144,
        TextFlagNoSuggestions = 524288,
        NumberFlagSigned = 4096,
        NumberFlagDecimal = 8192,
    }

    [Flags]
    public enum SpanTypes
    {
        ExclusiveExclusive = 33,
        ExclusiveInclusive = 34,
        InclusiveExclusive = 17,
        InclusiveInclusive = 18,
        Composing = 256,
        Intermediate = 512,
        Paragraph = 51,
        MarkMark = 17,
        MarkPoint = 18,
        PointMark = 33,
        PointPoint = 34,
        PointMarkMask = 51,
        Priority = 16711680,
        UserShift = 24,
        User = -16777216,
    }

    public enum FromHtmlOptions { ModeLegacy = 0, ModeCompact = 63, OptionUseCssColors = 256 }

    public interface ITextWatcher : Android.Runtime.IJavaObject
    {
        void AfterTextChanged(IEditable s);
        void BeforeTextChanged(ICharSequence s, int start, int count, int after);
        void OnTextChanged(ICharSequence s, int start, int before, int count);
    }

    public interface INoCopySpan : Android.Runtime.IJavaObject { }

    /// <summary>Xamarin's args for TextChanged and BeforeTextChanged: Text is the whole text (an ICharSequence).</summary>
    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int before, int after)
        {
            Text = text; Start = start; BeforeCount = before; AfterCount = after;
        }
        public IEnumerable<char> Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(IEditable editable) { Editable = editable; }
        public IEditable Editable { get; }
    }

    public interface IGetChars : ICharSequence
    {
        void GetChars(int start, int end, char[] dest, int destoff);
    }

    public interface ISpanned : ICharSequence
    {
        int GetSpanEnd(Java.Lang.Object tag);
        SpanTypes GetSpanFlags(Java.Lang.Object tag);
        Java.Lang.Object[] GetSpans(int start, int end, Java.Lang.Class type);
        int GetSpanStart(Java.Lang.Object tag);
        int NextSpanTransition(int start, int limit, Java.Lang.Class type);
    }

    public interface ISpannable : ISpanned
    {
        void RemoveSpan(Java.Lang.Object what);
        void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags);
    }

    public interface IEditable : IGetChars, ISpannable, IAppendable
    {
        IEditable Append(char text);
        IEditable Append(ICharSequence text);
        IEditable Append(string text);
        IEditable Append(ICharSequence text, int start, int end);
        void Clear();
        void ClearSpans();
        IEditable Delete(int st, int en);
        IInputFilter[] GetFilters();
        IEditable Insert(int where, ICharSequence text);
        IEditable Insert(int where, string text);
        IEditable Replace(int st, int en, ICharSequence text);
        IEditable Replace(int st, int en, string text);
        IEditable Replace(int st, int en, ICharSequence source, int start, int end);
        void SetFilters(IInputFilter[] filters);
    }

    /// <summary>Text with spans (the spans are kept; they don't change the characters).</summary>
    [Register("android/text/SpannableString", DoNotGenerateAcw = true)]
    public class SpannableString : Java.Lang.Object, ISpannable
    {
        protected string mText;
        protected readonly List<(Java.Lang.Object What, int Start, int End, SpanTypes Flags)> mSpans = new List<(Java.Lang.Object, int, int, SpanTypes)>();

        public SpannableString(ICharSequence source) : this(source?.ToString()) { }
        public SpannableString(string source) { mText = source ?? ""; if (source == null) throw new NullPointerException(); }

        public static SpannableString ValueOf(ICharSequence source) => source as SpannableString ?? new SpannableString(source);

        public char CharAt(int index) => mText[index];
        public int Length() => mText.Length;
        /// <summary>
        /// Gives a plain Java.Lang.String without spans, while Android's
        /// SpannableString.subSequence returns a SpannableString carrying the spans in range.
        /// </summary>
        public ICharSequence SubSequenceFormatted(int start, int end) => new Java.Lang.String(mText.Substring(start, end - start));
        public string SubSequence(int start, int end) => mText.Substring(start, end - start);
        public IEnumerator<char> GetEnumerator() => mText.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public override string ToString() => mText;
        public override bool Equals(object o) => o is ICharSequence c && c.ToString() == mText;
        public override int GetHashCode() => mText.GetHashCode();

        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
            if (start < 0 || end > mText.Length || start > end) throw new IndexOutOfBoundsException("setSpan (" + start + " ... " + end + ") ends beyond length " + mText.Length);
            RemoveSpan(what);
            mSpans.Add((what, start, end, flags));
        }
        public void RemoveSpan(Java.Lang.Object what) => mSpans.RemoveAll(s => ReferenceEquals(s.What, what));
        public int GetSpanStart(Java.Lang.Object tag) { foreach (var s in mSpans) if (ReferenceEquals(s.What, tag)) return s.Start; return -1; }
        public int GetSpanEnd(Java.Lang.Object tag) { foreach (var s in mSpans) if (ReferenceEquals(s.What, tag)) return s.End; return -1; }
        public SpanTypes GetSpanFlags(Java.Lang.Object tag) { foreach (var s in mSpans) if (ReferenceEquals(s.What, tag)) return s.Flags; return 0; }
        public Java.Lang.Object[] GetSpans(int start, int end, Java.Lang.Class type)
            => mSpans.Where(s => s.Start <= end && s.End >= start && (type == null || type.Type.IsInstanceOfType(s.What))).Select(s => s.What).ToArray();
        public int NextSpanTransition(int start, int limit, Java.Lang.Class type)
        {
            int next = limit;
            foreach (var s in mSpans)
            {
                if (type != null && !type.Type.IsInstanceOfType(s.What)) continue;
                if (s.Start > start && s.Start < next) next = s.Start;
                if (s.End > start && s.End < next) next = s.End;
            }
            return next;
        }
    }

    [Register("android/text/SpannedString", DoNotGenerateAcw = true)]
    public sealed class SpannedString : SpannableString
    {
        public SpannedString(ICharSequence source) : base(source) { }
        public SpannedString(string source) : base(source) { }
    }

    /// <summary>Mutable text with spans and filters (Android's Editable implementation).</summary>
    [Register("android/text/SpannableStringBuilder", DoNotGenerateAcw = true)]
    public class SpannableStringBuilder : Java.Lang.Object, IEditable
    {
        readonly System.Text.StringBuilder mText = new System.Text.StringBuilder();
        readonly List<(Java.Lang.Object What, int Start, int End, SpanTypes Flags)> mSpans = new List<(Java.Lang.Object, int, int, SpanTypes)>();
        IInputFilter[] mFilters = new IInputFilter[0];

        public SpannableStringBuilder() { }
        /// <summary>
        /// Null text gives an empty builder in this stub; Android throws a NullPointerException for
        /// a null CharSequence.
        /// </summary>
        public SpannableStringBuilder(string text) { mText.Append(text ?? ""); }
        public SpannableStringBuilder(ICharSequence text) : this(text?.ToString()) { }
        public SpannableStringBuilder(ICharSequence text, int start, int end) : this(text?.ToString().Substring(start, end - start)) { }

        /// <summary>Called after each change with (start, before, after): the owning TextView uses it to raise its events.</summary>
        internal Action<string, int, int, int> BeforeChange;
        internal Action<int, int, int> AfterChange;

        public char CharAt(int index) => mText[index];
        public int Length() => mText.Length;
        /// <summary>
        /// The copy carries no spans, unlike Android's, which copies the spans lying in the range.
        /// </summary>
        public ICharSequence SubSequenceFormatted(int start, int end) => new SpannableStringBuilder(mText.ToString(start, end - start));
        public string SubSequence(int start, int end) => mText.ToString(start, end - start);
        public IEnumerator<char> GetEnumerator() => mText.ToString().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public override string ToString() => mText.ToString();
        public override bool Equals(object o) => o is ICharSequence c && c.ToString() == mText.ToString();
        public override int GetHashCode() => mText.ToString().GetHashCode();
        public void GetChars(int start, int end, char[] dest, int destoff) => mText.CopyTo(start, dest, destoff, end - start);

        /// <summary>Android's replace(): filters apply, then the text changes (with the owner's watchers around it).</summary>
        public IEditable Replace(int st, int en, ICharSequence source, int start, int end)
        {
            if (st < 0 || en > mText.Length || st > en) throw new IndexOutOfBoundsException("replace (" + st + " ... " + en + ") ends beyond length " + mText.Length);
            ICharSequence src = source == null ? new Java.Lang.String("") : source;
            foreach (var f in mFilters)
            {
                var repl = f.FilterFormatted(src, start, end, this, st, en);
                if (repl != null) { src = repl; start = 0; end = repl.Length(); }
            }
            var insert = src.ToString().Substring(start, end - start);
            var old = mText.ToString();
            BeforeChange?.Invoke(old, st, en - st, insert.Length);
            mText.Remove(st, en - st);
            mText.Insert(st, insert);
            var delta = insert.Length - (en - st);
            for (int i = 0; i < mSpans.Count; i++)
            {
                var s = mSpans[i];
                // Span flags are ignored here: a start or end at or after en moves by delta, and
                // one inside the replaced range snaps to its edges. Inserting 3 chars at 5 into a
                // span [0,5] gives [0,8] even for SpanTypes.ExclusiveExclusive, which Android
                // leaves at [0,5]; Android also drops exclusive spans that shrink to empty, which
                // this stub keeps.
                int ns = s.Start >= en ? s.Start + delta : s.Start > st ? st : s.Start;
                int ne = s.End >= en ? s.End + delta : s.End > st ? st + insert.Length : s.End;
                mSpans[i] = (s.What, ns, ne, s.Flags);
            }
            AfterChange?.Invoke(st, en - st, insert.Length);
            return this;
        }

        public IEditable Replace(int st, int en, ICharSequence text) => Replace(st, en, text, 0, text?.Length() ?? 0);
        public IEditable Replace(int st, int en, string text) => Replace(st, en, (ICharSequence)new Java.Lang.String(text ?? ""));
        public IEditable Insert(int where, ICharSequence text) => Replace(where, where, text);
        public IEditable Insert(int where, string text) => Replace(where, where, text);
        public IEditable Delete(int st, int en) => Replace(st, en, "");
        public IEditable Append(char text) => Replace(mText.Length, mText.Length, text.ToString());
        public IEditable Append(ICharSequence text) => Replace(mText.Length, mText.Length, text);
        public IEditable Append(string text) => Replace(mText.Length, mText.Length, text);
        public IEditable Append(ICharSequence text, int start, int end) => Replace(mText.Length, mText.Length, text, start, end);
        public void Clear() => Replace(0, mText.Length, "");
        public void ClearSpans() => mSpans.Clear();
        public IInputFilter[] GetFilters() => mFilters;
        public void SetFilters(IInputFilter[] filters) => mFilters = filters ?? throw new IllegalArgumentException();

        /// <summary>Sets the whole text without running filters or watchers (used by the owning view).</summary>
        internal void SetRaw(string text) { mText.Clear(); mText.Append(text ?? ""); mSpans.Clear(); }

        /// <summary>
        /// No range check here, unlike Android's setSpan, which throws IndexOutOfBoundsException
        /// for a span outside the text or with start after end.
        /// </summary>
        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
            RemoveSpan(what);
            mSpans.Add((what, start, end, flags));
        }
        public void RemoveSpan(Java.Lang.Object what) => mSpans.RemoveAll(s => ReferenceEquals(s.What, what));
        public int GetSpanStart(Java.Lang.Object tag) { foreach (var s in mSpans) if (ReferenceEquals(s.What, tag)) return s.Start; return -1; }
        public int GetSpanEnd(Java.Lang.Object tag) { foreach (var s in mSpans) if (ReferenceEquals(s.What, tag)) return s.End; return -1; }
        public SpanTypes GetSpanFlags(Java.Lang.Object tag) { foreach (var s in mSpans) if (ReferenceEquals(s.What, tag)) return s.Flags; return 0; }
        public Java.Lang.Object[] GetSpans(int start, int end, Java.Lang.Class type)
            => mSpans.Where(s => s.Start <= end && s.End >= start && (type == null || type.Type.IsInstanceOfType(s.What))).Select(s => s.What).ToArray();
        /// <summary>
        /// Always returns limit in this stub; Android returns the first span start or end after
        /// start that comes before limit.
        /// </summary>
        public int NextSpanTransition(int start, int limit, Java.Lang.Class type) => limit;
    }

    public static class EditableFactory
    {
        public static IEditable NewEditable(ICharSequence source) => new SpannableStringBuilder(source);
    }

    public interface IInputFilter : Android.Runtime.IJavaObject
    {
        ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend);
    }

    /// <summary>android.text.InputFilter.LengthFilter: keeps the text at most Max characters.</summary>
    [Register("android/text/InputFilter$LengthFilter", DoNotGenerateAcw = true)]
    public class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
    {
        public InputFilterLengthFilter(int max) { Max = max; }
        public int Max { get; }
        public virtual ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            int keep = Max - (dest.Length() - (dend - dstart));
            if (keep <= 0) return new Java.Lang.String("");
            if (keep >= end - start) return null;
            keep += start;
            if (char.IsHighSurrogate(source.CharAt(keep - 1)))
            {
                --keep;
                if (keep == start) return new Java.Lang.String("");
            }
            return new Java.Lang.String(source.ToString().Substring(start, keep - start));
        }
    }

    [Register("android/text/InputFilter$AllCaps", DoNotGenerateAcw = true)]
    public class InputFilterAllCaps : Java.Lang.Object, IInputFilter
    {
        public virtual ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            var s = source.ToString().Substring(start, end - start);
            var up = s.ToUpperInvariant();
            return up == s ? null : new Java.Lang.String(up);
        }
    }

    /// <summary>Html.FromHtml: the markup becomes plain text (tags stripped, entities decoded, line breaks kept).</summary>
    public static class Html
    {
        public const int FromHtmlModeLegacy = 0;
        public const int FromHtmlModeCompact = 63;

        /// <summary>
        /// The result carries no spans: "&lt;b&gt;Hi&lt;/b&gt;&lt;br&gt;there" gives plain
        /// "Hi\nthere", where Android would put a StyleSpan on "Hi" and make URLSpan and other
        /// spans from tags.
        /// </summary>
        public static ISpanned FromHtml(string source) => new SpannedString(ToPlainText(source));
        /// <summary>
        /// Both flag overloads ignore their flags, so every mode yields the same plain text.
        /// </summary>
        public static ISpanned FromHtml(string source, FromHtmlOptions flags) => FromHtml(source);
        public static ISpanned FromHtml(string source, int flags) => FromHtml(source);

        public static string ToPlainText(string html)
        {
            if (string.IsNullOrEmpty(html)) return "";
            var s = Regex.Replace(html, @"<(script|style)[^>]*>.*?</\1>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            s = Regex.Replace(s, @"\s+", " ");
            s = Regex.Replace(s, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"</(p|div|h[1-6]|blockquote)\s*>", "\n\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<(p|div|h[1-6]|blockquote)(\s[^>]*)?>", "\n\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<li(\s[^>]*)?>", "\n• ", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<[^>]+>", "");
            s = WebUtility.HtmlDecode(s);
            s = Regex.Replace(s, @"[ \t]*\n[ \t]*", "\n");
            s = Regex.Replace(s, @"\n{3,}", "\n\n");
            return s.Trim('\n', ' ');
        }

        /// <summary>
        /// Spans are not written as tags here, unlike Android's toHtml; the text is escaped, each
        /// newline becomes &lt;br&gt;, the whole goes into one paragraph, and the option overload
        /// ignores its option.
        /// </summary>
        public static string ToHtml(ISpanned text) => "<p dir=\"ltr\">" + WebUtility.HtmlEncode(text?.ToString() ?? "").Replace("\n", "<br>\n") + "</p>\n";
        public static string ToHtml(ISpanned text, int option) => ToHtml(text);
        public static string EscapeHtml(ICharSequence text) => WebUtility.HtmlEncode(text?.ToString() ?? "");

        public interface IImageGetter : Android.Runtime.IJavaObject
        {
            Android.Graphics.Drawables.Drawable GetDrawable(string source);
        }
    }

    public static class TextUtils
    {
        [Register("android/text/TextUtils$TruncateAt", DoNotGenerateAcw = true)]
        public sealed class TruncateAt : Java.Lang.Enum
        {
            readonly string mName;
            TruncateAt(string n) { mName = n; }
            public static TruncateAt Start { get; } = new TruncateAt("START");
            public static TruncateAt Middle { get; } = new TruncateAt("MIDDLE");
            public static TruncateAt End { get; } = new TruncateAt("END");
            public static TruncateAt Marquee { get; } = new TruncateAt("MARQUEE");
            public override string Name() => mName;
            public override string ToString() => mName;
        }

        public static bool IsEmpty(string str) => string.IsNullOrEmpty(str);
        public static bool IsEmpty(ICharSequence str) => str == null || str.Length() == 0;
        public static bool Equals(string a, string b) => a == b;
        public static bool Equals(ICharSequence a, ICharSequence b) => a?.ToString() == b?.ToString();
        public static string Join(string delimiter, IEnumerable tokens) => string.Join(delimiter, tokens.Cast<object>());
        public static string Join(ICharSequence delimiter, IEnumerable tokens) => Join(delimiter?.ToString(), tokens);
        public static string Join(string delimiter, Java.Lang.Object[] tokens) => string.Join(delimiter, tokens.Select(t => t?.ToString()));
        public static string[] Split(string text, string expression) => text.Length == 0 ? new string[0] : Regex.Split(text, expression);
        /// <summary>
        /// Null gives false here; Android's isDigitsOnly throws a NullPointerException on null.
        /// </summary>
        public static bool IsDigitsOnly(string str) => str != null && str.All(char.IsDigit);
        public static bool IsDigitsOnly(ICharSequence str) => IsDigitsOnly(str?.ToString());
        public static bool IsGraphic(string str) => str != null && str.Any(c => !char.IsWhiteSpace(c) && !char.IsControl(c));
        public static string HtmlEncode(string s) => WebUtility.HtmlEncode(s);
        public static int GetTrimmedLength(string s) => s?.Trim().Length ?? 0;
        public static string Concat(params string[] text) => string.Concat(text);
        public static ICharSequence ConcatFormatted(params ICharSequence[] text) => new Java.Lang.String(string.Concat(text.Select(t => t?.ToString())));
        public static int IndexOf(string s, char ch) => s.IndexOf(ch);
        public static string Substring(string source, int start, int end) => source.Substring(start, end - start);
    }
}
