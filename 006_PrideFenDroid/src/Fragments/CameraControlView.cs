/*
 * Extends OpenCV's JavaCameraView so callers can list the camera's preview sizes, switch the
 * preview resolution and request autofocus. The view is also its own autofocus callback. Changing
 * the resolution disconnects the camera, stores new size limits and reconnects. A failed focus
 * pass resets the focus mode to auto.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Hardware;
using Android.Util;
using Org.Opencv.Android;
using Android.Runtime;
using Log = Android.Util.Log;
using Camera = Android.Hardware.Camera;

namespace PrideFen.Droid.Fragments
{
    public class CameraControlView : JavaCameraView, Camera.IAutoFocusCallback
    {
        private const string TAG = "CameraControlView";


        public CameraControlView(Context context, IAttributeSet attrs) : base(context, attrs)
        {

        }

        public List<Camera.Size> getResolutionList()
        {
            return MCamera.GetParameters().SupportedPreviewSizes.ToList();
        }

        /// <summary>
        /// The new limits are set between disconnect and reconnect because the base view applies
        /// MMaxWidth and MMaxHeight only when it connects. The reconnect uses the view's current
        /// on-screen Width and Height.
        /// </summary>
        public void setResolution(Camera.Size resolution)
        {
            DisconnectCamera(); //Disconnect the camera
            MMaxHeight = resolution.Height;
            MMaxWidth = resolution.Width;
            ConnectCamera(Width, Height); //reconnect the camera.
        }

        public void SetFocusMode(int type)
        {
            // Starts a single autofocus pass and passes this view as the callback, so the outcome
            // arrives in OnAutoFocus.
            MCamera.AutoFocus(this);
        }

        public Camera.Size getResolution()
        {
            return MCamera.GetParameters().PreviewSize;
        }

        /// <summary>
        /// When focus fails, the camera parameters are read, changed to FocusModeAuto and written
        /// back. Exceptions are only logged.
        /// </summary>
        public void OnAutoFocus(bool success, Camera camera)
        {
            try
            {
                if (!success)
                {
                    Camera.Parameters parameters = MCamera.GetParameters();
                    parameters.FocusMode = Camera.Parameters.FocusModeAuto;
                    MCamera.SetParameters(parameters);
                }
                
            }
            catch (System.Exception e)
            {
                Android.Util.Log.Debug("Pridefen", "OnAutoFocus Exception:\n" + e.Message);
                
            }
        }

        
    }
}
