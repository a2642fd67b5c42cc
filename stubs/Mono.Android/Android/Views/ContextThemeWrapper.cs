// Stand-in for Android's Android.Views.ContextThemeWrapper (Mono.Android): a ContextWrapper that carries a theme
// resource id (the base of Activity). Themes have no visual effect here; the id is kept so callers can read it back.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
    [Register("android/view/ContextThemeWrapper", DoNotGenerateAcw = true)]
    public class ContextThemeWrapper : ContextWrapper
    {
        Android.Content.Res.Configuration mOverrideConfiguration;

        public ContextThemeWrapper() { }
        public ContextThemeWrapper(Context @base, int themeResId) : base(@base) { ThemeResId = themeResId; }
        protected ContextThemeWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public override void SetTheme(int resid) { ThemeResId = resid; OnApplyThemeResource(Theme, resid, true); }

        protected virtual void OnApplyThemeResource(Android.Content.Res.Resources.Theme theme, int resid, bool first) { }

        public virtual void ApplyOverrideConfiguration(Android.Content.Res.Configuration overrideConfiguration)
        {
            if (mOverrideConfiguration != null)
                throw new Java.Lang.IllegalStateException("Override configuration has already been set");
            mOverrideConfiguration = overrideConfiguration;
        }
    }
}
