/*
 * Signature pad that ignores touch input while disabled: OnTouchEvent returns true, consuming the
 * event, without passing it to the base drawing logic. The three constructors forward to the base
 * ones, including the attribute-set forms used by layout inflation.
 */
using Android.Content;
using Android.Net;
using Android.Util;
using Android.Views;
using PrideFen.Core;
using Xamarin.Controls;

namespace PrideFen.Droid
{
    public class XSignaturePadView : SignaturePadView
    {
        public XSignaturePadView(Context context) : base(context)
        {
        }

        public XSignaturePadView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public XSignaturePadView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        public override bool OnTouchEvent(MotionEvent e)
        {

            if (!Enabled)
            {
                return true;
            }

            return base.OnTouchEvent(e);
        }
    }
}
