// Stand-in for the Java side of the fingerprint template SDK (com.aware.xm.XMJNI), the class the 001_Com binding calls
// through JNIEnv; Register() installs it with the stand-in JNIEnv. Its template format is its own (whichever Templ is
// asked for), made from the picture's pixels:
//   "XMS1", the picture's width and height (16 bits each, big-endian), the grid size N (8), then for each of the N*N
//   cells, row by row, the ridges' direction (0-255 for 0-180 degrees) and how clear it is (0-255), both from the
//   pixels' gradients.
// setImage decodes the picture (PNG, JPEG, BMP) to grey and keeps it with its size, getTemplate makes the template of
// the picture kept, matchTemplates scores two templates 0-100 by how well their directions agree in the cells clear in
// both (-1 when one is not a template). setImage returns 0 or the code of its error; the last call's error is what
// getErrorCode(0) and getErrorDescription(0) tell. Other members have no stand-in (UnsupportedOperationException).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.Runtime;

namespace Com.Aware.XM.StandIn
{
    public static class XmJni
    {
        private const string JavaClass = "com/aware/xm/XMJNI";
        private const int Grid = 8;
        private const int Header = 9;
        private const int Clear = 64;
        private static readonly string[] Descriptions = { "", "no image set", "not a picture it can read", "not a template of this SDK" };

        public static void Register()
        {
            JNIEnv.RegisterClass(JavaClass)
                .Method("setImage", "([B)I", c => Result(c.State, SetImage(c.State, c.Object<byte[]>(0))))
                .Method("getTemplate", "(Lcom/aware/xm/Templ;)[B", c =>
                {
                    bool kept = c.State.ContainsKey("image");
                    Result(c.State, kept ? 0 : 1);
                    return kept ? Template((byte[])c.State["image"], (int)c.State["width"], (int)c.State["height"]) : null;
                })
                .Method("matchTemplates", "([B[B)I", c =>
                {
                    byte[] first = c.Object<byte[]>(0), second = c.Object<byte[]>(1);
                    bool templates = IsTemplate(first) && IsTemplate(second);
                    Result(c.State, templates ? 0 : 3);
                    return templates ? Score(first, second) : -1;
                })
                .Method("getErrorCode", "(I)I", c => Errors(c.State)[c.Int(0)])
                .Method("getErrorDescription", "(I)Ljava/lang/String;", c => Descriptions[Errors(c.State)[c.Int(0)]]);
        }

        private static List<int> Errors(IDictionary<string, object> pState)
        {
            if (!pState.TryGetValue("errors", out object errors))
            {
                pState["errors"] = errors = new List<int>();
            }
            return (List<int>)errors;
        }

        private static int Result(IDictionary<string, object> pState, int pError)
        {
            Errors(pState).Clear();
            if (pError != 0)
            {
                Errors(pState).Add(pError);
            }
            return pError;
        }

        private static int SetImage(IDictionary<string, object> pState, byte[] pPicture)
        {
            Bitmap picture = pPicture == null ? null : BitmapFactory.DecodeByteArray(pPicture, 0, pPicture.Length);
            if (picture == null)
            {
                return 2;
            }
            var pixels = new int[picture.Width * picture.Height];
            picture.GetPixels(pixels, 0, picture.Width, 0, 0, picture.Width, picture.Height);
            pState["image"] = pixels.Select(p => (byte)(p >> 8)).ToArray();   // grey: the green channel
            pState["width"] = picture.Width;
            pState["height"] = picture.Height;
            return 0;
        }

        private static byte[] Template(byte[] pGrey, int pWidth, int pHeight)
        {
            var template = new byte[Header + 2 * Grid * Grid];
            "XMS1"u8.CopyTo(template);
            template[4] = (byte)(pWidth >> 8);
            template[5] = (byte)pWidth;
            template[6] = (byte)(pHeight >> 8);
            template[7] = (byte)pHeight;
            template[8] = Grid;
            for (int cell = 0; cell < Grid * Grid; cell++)
            {
                double xx = 0, xy = 0, energy = 0;
                int row = cell / Grid, column = cell % Grid;
                for (int y = Math.Max(1, row * pHeight / Grid); y < Math.Min(pHeight - 1, (row + 1) * pHeight / Grid); y++)
                {
                    for (int x = Math.Max(1, column * pWidth / Grid); x < Math.Min(pWidth - 1, (column + 1) * pWidth / Grid); x++)
                    {
                        int gx = pGrey[y * pWidth + x + 1] - pGrey[y * pWidth + x - 1];
                        int gy = pGrey[(y + 1) * pWidth + x] - pGrey[(y - 1) * pWidth + x];
                        xx += gx * gx - gy * gy;
                        xy += 2.0 * gx * gy;
                        energy += gx * gx + gy * gy;
                    }
                }
                // the gradients' doubled angles average to the direction across the ridges; the ridges run at right angles
                double direction = Math.Atan2(xy, xx) / 2 + Math.PI / 2;
                template[Header + 2 * cell] = (byte)((int)(direction / Math.PI * 256) & 255);
                template[Header + 2 * cell + 1] = (byte)(energy == 0 ? 0 : 255 * Math.Sqrt(xx * xx + xy * xy) / energy);
            }
            return template;
        }

        private static bool IsTemplate(byte[] pTemplate)
            => pTemplate?.Length == Header + 2 * Grid * Grid && pTemplate.Take(4).SequenceEqual("XMS1"u8.ToArray()) && pTemplate[8] == Grid;

        private static int Score(byte[] pFirst, byte[] pSecond)
        {
            double agreement = 0;
            int cells = 0;
            for (int i = Header; i < pFirst.Length; i += 2)
            {
                if (pFirst[i + 1] >= Clear && pSecond[i + 1] >= Clear)
                {
                    agreement += Math.Cos((pFirst[i] - pSecond[i]) * 2 * Math.PI / 256);
                    cells++;
                }
            }
            return cells == 0 ? 0 : (int)Math.Round(100 * Math.Max(0, agreement / cells));
        }
    }
}
