using Android.Text.Method;
using Android.Views;
using Java.Lang;

namespace PrideFen.Droid
{
    /// <summary>
    /// Masks a password field with asterisks instead of the platform's dots, so every password
    /// box in the app looks the same on every Android version.
    /// </summary>
    public class MyPasswordTransformationMethod : PasswordTransformationMethod
    {
        public const char MaskChar = '*';

        public MyPasswordTransformationMethod()
        {
        }

        public override ICharSequence GetTransformationFormatted(ICharSequence source, View view)
        {
            int length = source == null ? 0 : source.Length();
            return new String(new string(MaskChar, length));
        }
    }
}
