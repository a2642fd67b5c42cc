/*
 * Declares a class with only an empty parameterless constructor, so creating one holds no state
 * and has no effect.
 */
using Android.Content;
using Android.Graphics;
using Android.Hardware;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using PrideFen.Core.Forms.FormInputs;
using PrideFen.Core.Forms.FormInputs.FormComponents;
using Java.Lang;

namespace PrideFen.Droid
{
    public class CameraPreview
    {
        public CameraPreview()
        {
        }
    }
}
