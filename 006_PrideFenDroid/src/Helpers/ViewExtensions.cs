/*
 * Extension methods that start one-shot rotation or fade animations on Android views, which keep
 * their final state after the animation ends.
 */
using System;
using Android.Views;
using Android.Views.Animations;

namespace PrideFen.Droid.Helpers
{
    public static class ViewExtensions
    {
        public static void RotateDegrees(this View view, int fromDegrees, int toDegrees, long duration)
        {
            // The int division runs before the conversion to float, so a width of 101 gives a
            // pivot of 50, not 50.5.
            float pivotX = (view.Width / 2);
            float pivotY = (view.Height / 2);
            // The pivot values are pixel offsets from the view's left and top edges.
            var rotateAnimation = new RotateAnimation(fromDegrees, toDegrees, pivotX, pivotY);
            rotateAnimation.Duration = duration;
            rotateAnimation.RepeatCount = 0;
            // With FillAfter set, the view keeps its final angle after the animation ends.
            rotateAnimation.FillAfter = true;

            view.StartAnimation(rotateAnimation);
        }

        public static void RotateDegrees(this View view, float fromDegrees, float toDegrees, long duration, float pivotX, float pivotY, EventHandler<Animation.AnimationEndEventArgs> completed)
        {
            var rotateAnimation = new RotateAnimation(fromDegrees, toDegrees, pivotX, pivotY);
            rotateAnimation.Duration = duration;
            rotateAnimation.RepeatCount = 0;
            rotateAnimation.FillAfter = true;
            // The completion handler is attached only when one is passed.
            if (completed != null)
                rotateAnimation.AnimationEnd += completed;

            view.StartAnimation(rotateAnimation);
        }

        public static void SetAlpha(this View view, int fromAlpha, int toAlpha, long duration)
        {
            // Alpha runs from 0 (transparent) to 1 (opaque), so the only int values in that range
            // are 0 and 1.
            var alphaAnimation = new AlphaAnimation(fromAlpha, toAlpha);
            alphaAnimation.Duration = duration;
            alphaAnimation.RepeatCount = 0;
            alphaAnimation.FillAfter = true;

            view.StartAnimation(alphaAnimation);
        }
    }
}
