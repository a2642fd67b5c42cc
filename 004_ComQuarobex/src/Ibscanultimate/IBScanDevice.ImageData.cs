/*
 * Exposes the Java ImageData class's three toBitmapScaled overloads to managed code through JNI,
 * each returning an Android Bitmap built for a requested width and height with rolling-state
 * arguments. Every public overload resolves its Java method ID once, packs its arguments into a
 * stack-allocated JValue array in signature order, and then calls Java either virtually or
 * non-virtually depending on whether the instance is a managed subclass. The static handler and n_
 * callback pairs work in the other direction. Java invokes the n_ method, which wraps the raw
 * handles and forwards to the managed virtual overload, so managed overrides of the 7- and
 * 8-argument versions are reached from Java.
 */
using Android.Graphics;
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Quarobex.Ibscanultimate
{
    public partial class IBScanDevice
    {
        public partial class ImageData : Java.Lang.Object
        {
#pragma warning disable 1591
            /// <summary>
            /// The Register attribute binds this overload to the Java descriptor (II, RollingState,
            /// I) returning Bitmap, and names the handler the runtime uses when a managed subclass
            /// overrides it.
            /// </summary>
            [Register(
                "toBitmapScaled", "(IILcom/quarobex/ibscanultimate/IBScanDevice$RollingState;I)Landroid/graphics/Bitmap;", "GetToBitmapScaled_IILcom_quarobex_ibscanultimate_IBScanDevice_RollingState_IHandler"
            )]
            public unsafe virtual global::Android.Graphics.Bitmap ToBitmapScaled(int dstWidth, int dstHeight, global::Com.Quarobex.Ibscanultimate.IBScanDevice.RollingState rollingState, int rollingLineX)
            {
                // The method ID is looked up once and kept in a static field. IntPtr.Zero means it
                // is not resolved yet, so the first call pays for GetMethodID and later calls
                // reuse the cached ID.
                if (id_toBitmapScaled_IILcom_quarobex_ibscanultimate_IBScanDevice_RollingState_I == IntPtr.Zero)
                    id_toBitmapScaled_IILcom_quarobex_ibscanultimate_IBScanDevice_RollingState_I = JNIEnv.GetMethodID(class_ref, "toBitmapScaled", "(IILcom/quarobex/ibscanultimate/IBScanDevice$RollingState;I)Landroid/graphics/Bitmap;");
                // There are four slots, one per Java parameter in descriptor order: I, I, object,
                // I. JNI reads them by position, so the order must match the descriptor exactly.
                JValue* __args = stackalloc JValue[4];
                __args[0] = new JValue(dstWidth);
                __args[1] = new JValue(dstHeight);
                __args[2] = new JValue(rollingState);
                __args[3] = new JValue(rollingLineX);
                global::Android.Graphics.Bitmap __ret;
                // When the runtime type is exactly this binding class, a normal virtual call lets
                // Java dispatch the method. When it is a managed subclass, the Java peer's
                // override would call back into managed code and loop, so the call is made
                // non-virtually against ThresholdClass to reach the Java implementation. That
                // branch looks up the method ID on every call instead of using the cache.
                if (GetType() == ThresholdType)
                    __ret = Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap>(JNIEnv.CallObjectMethod(Handle, id_toBitmapScaled_IILcom_quarobex_ibscanultimate_IBScanDevice_RollingState_I, __args), JniHandleOwnership.TransferLocalRef);
                else
                    __ret = Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "toBitmapScaled", "(IILcom/quarobex/ibscanultimate/IBScanDevice$RollingState;I)Landroid/graphics/Bitmap;"), __args), JniHandleOwnership.TransferLocalRef);
                // TransferLocalRef above hands the local reference returned by Java to the Bitmap
                // wrapper, so nothing is deleted here.
                return __ret;
            }

            /// <summary>
            /// Creates the JNI-callable delegate for the 7-argument overload once and caches it.
            /// The Func type lists the JNIEnv pointer, the Java this handle, and the seven Java
            /// arguments with the RollingState as an IntPtr, followed by an IntPtr return.
            /// </summary>
            static Delegate GetToBitmapScaled_IILcom_quarobex_ibscanultimate_IBScanDevice_RollingState_IZZZHandler()
            {
                if (cb_toBitmapScaled_IILcom_quarobex_ibscanultimate_IBScanDevice_RollingState_IZZZ == null)
                    cb_toBitmapScaled_IILcom_quarobex_ibscanultimate_IBScanDevice_RollingState_IZZZ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int, int, IntPtr, int, bool, bool, bool, IntPtr>)n_ToBitmapScaled_IILcom_quarobex_ibscanultimate_IBScanDevice_RollingState_IZZZ);
                return cb_toBitmapScaled_IILcom_quarobex_ibscanultimate_IBScanDevice_RollingState_IZZZ;
            }

            /// <summary>
            /// Runs when Java calls toBitmapScaled with descriptor (II, RollingState, IZZZ) on an
            /// object whose managed type overrides it. Both handles are wrapped with DoNotTransfer
            /// because the references belong to the Java caller. The Bitmap is handed back as a new
            /// local reference for Java to own.
            /// </summary>
            static IntPtr n_ToBitmapScaled_IILcom_quarobex_ibscanultimate_IBScanDevice_RollingState_IZZZ(IntPtr jnienv, IntPtr native__this, int dstWidth, int dstHeight, IntPtr native_rollingState, int rollingLineX, bool top, bool left, bool right)
            {
                global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                global::Com.Quarobex.Ibscanultimate.IBScanDevice.RollingState rollingState = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.RollingState>(native_rollingState, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle(__this.ToBitmapScaled(dstWidth, dstHeight, rollingState, rollingLineX, top, left, right));
            }

            [Register(
                "toBitmapScaled", "(IILcom/quarobex/ibscanultimate/IBScanDevice$RollingState;IZZZ)Landroid/graphics/Bitmap;", "GetToBitmapScaled_IILcom_quarobex_ibscanultimate_IBScanDevice_RollingState_IZZZHandler"
            )]
            public unsafe virtual global::Android.Graphics.Bitmap ToBitmapScaled(int dstWidth, int dstHeight, global::Com.Quarobex.Ibscanultimate.IBScanDevice.RollingState rollingState, int rollingLineX, bool top, bool left, bool right)
            {
                // This uses the same lazy caching as the 4-argument overload but keeps its own
                // static field, because the descriptor differs by the three trailing Z (boolean)
                // parameters.
                if (id_toBitmapScaled_IILcom_quarobex_ibscanultimate_IBScanDevice_RollingState_IZZZ == IntPtr.Zero)
                    id_toBitmapScaled_IILcom_quarobex_ibscanultimate_IBScanDevice_RollingState_IZZZ = JNIEnv.GetMethodID(class_ref, "toBitmapScaled", "(IILcom/quarobex/ibscanultimate/IBScanDevice$RollingState;IZZZ)Landroid/graphics/Bitmap;");
                // The descriptor (II, RollingState, IZZZ) expands to I, I, L, I, Z, Z, Z. That
                // gives seven slots, with top, left and right at indexes 4, 5 and 6.
                JValue* __args = stackalloc JValue[7];
                __args[0] = new JValue(dstWidth);
                __args[1] = new JValue(dstHeight);
                __args[2] = new JValue(rollingState);
                __args[3] = new JValue(rollingLineX);
                __args[4] = new JValue(top);
                __args[5] = new JValue(left);
                __args[6] = new JValue(right);
                global::Android.Graphics.Bitmap __ret;
                // This makes the same virtual or non-virtual choice as the first overload; the
                // non-virtual branch looks up the 7-argument descriptor.
                if (GetType() == ThresholdType)
                    __ret = Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap>(JNIEnv.CallObjectMethod(Handle, id_toBitmapScaled_IILcom_quarobex_ibscanultimate_IBScanDevice_RollingState_IZZZ, __args), JniHandleOwnership.TransferLocalRef);
                else
                    __ret = Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "toBitmapScaled", "(IILcom/quarobex/ibscanultimate/IBScanDevice$RollingState;IZZZ)Landroid/graphics/Bitmap;"), __args), JniHandleOwnership.TransferLocalRef);
                return __ret;
            }

            /// <summary>
            /// Handler for the 8-argument overload. Its Func has one more int than the 7-argument
            /// handler, for rollingLineWidth, placed between rollingLineX and the three booleans.
            /// </summary>
            static Delegate GetToBitmapScaled_IILcom_quarobex_ibscanultimate_IBScanDevice_RollingState_IIZZZHandler()
            {
                if (cb_toBitmapScaled_IILcom_quarobex_ibscanultimate_IBScanDevice_RollingState_IIZZZ == null)
                    cb_toBitmapScaled_IILcom_quarobex_ibscanultimate_IBScanDevice_RollingState_IIZZZ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int, int, IntPtr, int, int, bool, bool, bool, IntPtr>)n_ToBitmapScaled_IILcom_quarobex_ibscanultimate_IBScanDevice_RollingState_IIZZZ);
                return cb_toBitmapScaled_IILcom_quarobex_ibscanultimate_IBScanDevice_RollingState_IIZZZ;
            }

            /// <summary>
            /// Forwards Java calls with descriptor (II, RollingState, IIZZZ) to the managed
            /// 8-argument overload. It uses the same DoNotTransfer wrapping and local-handle return
            /// as the 7-argument callback.
            /// </summary>
            static IntPtr n_ToBitmapScaled_IILcom_quarobex_ibscanultimate_IBScanDevice_RollingState_IIZZZ(IntPtr jnienv, IntPtr native__this, int dstWidth, int dstHeight, IntPtr native_rollingState, int rollingLineX, int rollingLineWidth, bool top, bool left, bool right)
            {
                global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData __this = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.ImageData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                global::Com.Quarobex.Ibscanultimate.IBScanDevice.RollingState rollingState = global::Java.Lang.Object.GetObject<global::Com.Quarobex.Ibscanultimate.IBScanDevice.RollingState>(native_rollingState, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle(__this.ToBitmapScaled(dstWidth, dstHeight, rollingState, rollingLineX, rollingLineWidth, top, left, right));
            }

            [Register(
                "toBitmapScaled", "(IILcom/quarobex/ibscanultimate/IBScanDevice$RollingState;IIZZZ)Landroid/graphics/Bitmap;", "GetToBitmapScaled_IILcom_quarobex_ibscanultimate_IBScanDevice_RollingState_IIZZZHandler"
            )]
            public unsafe virtual global::Android.Graphics.Bitmap ToBitmapScaled(int dstWidth, int dstHeight, global::Com.Quarobex.Ibscanultimate.IBScanDevice.RollingState rollingState, int rollingLineX, int rollingLineWidth, bool top, bool left, bool right)
            {
                if (id_toBitmapScaled_IILcom_quarobex_ibscanultimate_IBScanDevice_RollingState_IIZZZ == IntPtr.Zero)
                    id_toBitmapScaled_IILcom_quarobex_ibscanultimate_IBScanDevice_RollingState_IIZZZ = JNIEnv.GetMethodID(class_ref, "toBitmapScaled", "(IILcom/quarobex/ibscanultimate/IBScanDevice$RollingState;IIZZZ)Landroid/graphics/Bitmap;");
                // There are eight slots. rollingLineWidth at index 4 shifts top, left and right to
                // indexes 5, 6 and 7, compared with the 7-argument overload.
                JValue* __args = stackalloc JValue[8];
                __args[0] = new JValue(dstWidth);
                __args[1] = new JValue(dstHeight);
                __args[2] = new JValue(rollingState);
                __args[3] = new JValue(rollingLineX);
                __args[4] = new JValue(rollingLineWidth);
                __args[5] = new JValue(top);
                __args[6] = new JValue(left);
                __args[7] = new JValue(right);
                global::Android.Graphics.Bitmap __ret;
                // The dispatch choice and ownership transfer match the other two overloads; only
                // the cached ID and descriptor differ.
                if (GetType() == ThresholdType)
                    __ret = Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap>(JNIEnv.CallObjectMethod(Handle, id_toBitmapScaled_IILcom_quarobex_ibscanultimate_IBScanDevice_RollingState_IIZZZ, __args), JniHandleOwnership.TransferLocalRef);
                else
                    __ret = Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "toBitmapScaled", "(IILcom/quarobex/ibscanultimate/IBScanDevice$RollingState;IIZZZ)Landroid/graphics/Bitmap;"), __args), JniHandleOwnership.TransferLocalRef);
                return __ret;
            }
#pragma warning restore 1591
        }
    }
}
