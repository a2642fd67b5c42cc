// Stand-in for Android's AppCompat widgets that 006 uses (Mono.Android / Xamarin.Android.Support.v7.AppCompat and
// .CardView): AppCompatButton and SwitchCompat are the framework Button and CompoundButton (their state, text and
// events), CardView is a FrameLayout, and SearchView keeps its query and raises QueryTextChange / QueryTextSubmit when
// the query is typed or submitted (SetQuery, the device's typing).
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Android.Support.V7.Widget
{
    [Register("android/support/v7/widget/AppCompatButton", DoNotGenerateAcw = true)]
    public class AppCompatButton : Button
    {
        public AppCompatButton(Context context) : base(context) { }
        public AppCompatButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AppCompatButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("android/support/v7/widget/SwitchCompat", DoNotGenerateAcw = true)]
    public class SwitchCompat : CompoundButton
    {
        public SwitchCompat(Context context) : base(context) { }
        public SwitchCompat(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected SwitchCompat(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("android/support/v7/widget/CardView", DoNotGenerateAcw = true)]
    public class CardView : FrameLayout
    {
        public CardView(Context context) : base(context) { }
        public CardView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected CardView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("android/support/v7/widget/SearchView", DoNotGenerateAcw = true)]
    public class SearchView : LinearLayout
    {
        public class QueryTextChangeEventArgs : EventArgs
        {
            public QueryTextChangeEventArgs(bool handled, string newText) { Handled = handled; NewText = newText; }
            public bool Handled { get; set; }
            public string NewText { get; }
        }

        public class QueryTextSubmitEventArgs : EventArgs
        {
            public QueryTextSubmitEventArgs(bool handled, string query) { Handled = handled; Query = query; }
            public bool Handled { get; set; }
            public string Query { get; }
        }

        string mQuery = "";

        public SearchView(Context context) : base(context) { }
        public SearchView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected SearchView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler<QueryTextChangeEventArgs> QueryTextChange;
        public event EventHandler<QueryTextSubmitEventArgs> QueryTextSubmit;

        public bool IconifiedByDefault { get; private set; } = true;
        public SearchableInfo SearchableInfo { get; private set; }

        public void SetIconifiedByDefault(bool iconified) => IconifiedByDefault = iconified;
        public void SetSearchableInfo(SearchableInfo searchable) => SearchableInfo = searchable;

        public string Query => mQuery;

        /// <summary>Sets the query text (QueryTextChange) and, when asked, submits it (QueryTextSubmit).</summary>
        public void SetQuery(string query, bool submit)
        {
            query ??= "";
            if (query != mQuery)
            {
                mQuery = query;
                QueryTextChange?.Invoke(this, new QueryTextChangeEventArgs(false, query));
            }
            // Handled is never read after the handlers run, so nothing else follows a submit. On
            // Android, a submit that no listener handles launches a search through the
            // SearchableInfo when one is set, then hides the keyboard.
            if (submit && query.Length > 0)
                QueryTextSubmit?.Invoke(this, new QueryTextSubmitEventArgs(false, query));
        }
    }
}
