// Stand-in for Android's design-library TextInputLayout (Mono.Android / Xamarin.Android.Support.Design): a LinearLayout
// around one EditText (its EditText) with a hint and an error text. Setting a non-empty Error turns the error on, as
// Android does; turning ErrorEnabled off clears it.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Support.Design.Widget
{
    using View = Android.Views.View;

    [Register("android/support/design/widget/TextInputLayout", DoNotGenerateAcw = true)]
    public class TextInputLayout : LinearLayout
    {
        EditText mEditText;
        string mHint;
        string mError;
        bool mErrorEnabled;

        public TextInputLayout(Context context) : base(context) { }

        public TextInputLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var hint = attrs?.GetAttributeValue(ResourceTable.AndroidNs, "hint");
            if (hint != null)
                mHint = ResourceTable.ResolveText(hint);
        }

        protected TextInputLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>The EditText inside (the first one added).</summary>
        public EditText EditText => mEditText;

        public override void OnViewAdded(View child)
        {
            base.OnViewAdded(child);
            if (mEditText == null && child is EditText e)
            {
                mEditText = e;
                // the layout shows the hint: the EditText's own hint moves up to it
                if (string.IsNullOrEmpty(mHint))
                    mHint = e.Hint;
                e.Hint = null;
            }
        }

        public string Hint
        {
            get => mHint;
            set => mHint = value;
        }

        public bool ErrorEnabled
        {
            get => mErrorEnabled;
            set
            {
                if (mErrorEnabled == value)
                    return;
                mErrorEnabled = value;
                if (!value)
                    mError = null;
            }
        }

        /// <summary>The error text shown under the EditText (null when there is none).</summary>
        public string Error
        {
            get => mErrorEnabled ? mError : null;
            set
            {
                if (!mErrorEnabled)
                {
                    if (string.IsNullOrEmpty(value))
                        return;
                    ErrorEnabled = true;
                }
                mError = string.IsNullOrEmpty(value) ? null : value;
            }
        }
    }
}
