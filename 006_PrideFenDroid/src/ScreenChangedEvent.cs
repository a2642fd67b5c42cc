/*
 * Declares the delegate for screen-change events; Preserve keeps its members from being removed by
 * the linker.
 */
using Android.OS;
using Android.Runtime;
using Android.Content;
using Android.Content.PM;
using Android.Views;
using Android.Support.Design.Widget;

namespace PrideFen.Droid
{
    [Preserve(AllMembers = true)]
    public delegate void ScreenChangedEventHandler (object sender, ScreenChangedEventArgs e);
}
