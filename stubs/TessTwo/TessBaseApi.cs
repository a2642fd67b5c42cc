// Stand-in for the Java side of tess-two's TessBaseAPI (com.googlecode.tesseract.android.TessBaseAPI), the class the
// 009_ComGooglecode binding calls through JNIEnv. Register() is what installing the app's Java libraries does: the
// device calls it at start. The OCR hands on to Debian's tesseract command (tesseract-ocr, tesseract-ocr-eng): init
// takes the folder holding tessdata/<lang>.traineddata, setImage the picture (written to a PNG), getUTF8Text runs
// tesseract on it as the library's API does (one block of text, page segmentation mode 6) with the variables set.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Android.Graphics;
using Android.Runtime;

namespace Com.Googlecode.Tesseract.Android.StandIn
{
    public static class TessBaseApi
    {
        private const string JavaClass = "com/googlecode/tesseract/android/TessBaseAPI";

        public static void Register()
        {
            JNIEnv.RegisterClass(JavaClass)
                .Method("init", "(Ljava/lang/String;Ljava/lang/String;)Z", c =>
                {
                    string tessdata = System.IO.Path.Combine(c.String(0), "tessdata");
                    if (!Directory.Exists(tessdata))
                    {
                        throw new Java.Lang.IllegalArgumentException("Data path must contain subfolder tessdata!");
                    }
                    c.State["tessdata"] = tessdata;
                    c.State["language"] = c.String(1);
                    return File.Exists(System.IO.Path.Combine(tessdata, c.String(1) + ".traineddata"));
                })
                .Method("setVariable", "(Ljava/lang/String;Ljava/lang/String;)Z", c =>
                {
                    Variables(c.State)[c.String(0)] = c.String(1);
                    return true;
                })
                .Method("setImage", "(Landroid/graphics/Bitmap;)V", c =>
                {
                    string picture = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "tess-" + c.Self.ToInt64() + ".png");
                    using (var file = File.Create(picture))
                    {
                        c.Object<Bitmap>(0).Compress(Bitmap.CompressFormat.Png, 100, file);
                    }
                    c.State["picture"] = picture;
                })
                .Method("getUTF8Text", "()Ljava/lang/String;", c => Recognize(c.State))
                .Method("clear", "()V", c => c.State.Remove("picture"))
                .Method("end", "()V", c => c.State.Clear());
        }

        private static Dictionary<string, string> Variables(IDictionary<string, object> pState)
        {
            if (!pState.TryGetValue("variables", out object variables))
            {
                pState["variables"] = variables = new Dictionary<string, string>();
            }
            return (Dictionary<string, string>)variables;
        }

        private static string Recognize(IDictionary<string, object> pState)
        {
            if (!pState.TryGetValue("picture", out object picture) || !pState.ContainsKey("tessdata"))
            {
                return null;
            }
            var start = new ProcessStartInfo("tesseract") { RedirectStandardOutput = true, RedirectStandardError = true };
            foreach (string argument in new[] { (string)picture, "stdout", "--tessdata-dir", (string)pState["tessdata"], "-l", (string)pState["language"], "--psm", "6" })
            {
                start.ArgumentList.Add(argument);
            }
            foreach (var variable in Variables(pState))
            {
                start.ArgumentList.Add("-c");
                start.ArgumentList.Add(variable.Key + "=" + variable.Value);
            }
            using (var tesseract = Process.Start(start))
            {
                tesseract.StandardError.ReadToEndAsync();
                string text = tesseract.StandardOutput.ReadToEnd();
                tesseract.WaitForExit();
                return tesseract.ExitCode == 0 ? text.Trim() : null;
            }
        }
    }
}
