// Example of the fingerprint template SDK's binding (001_Com) on the SDK's stand-in (stubs/AwareXM): through XMJNI, each
// picture given becomes the image, its template is read back and matched with the first picture's.
using System;
using System.IO;
using Com.Aware.XM;
using Com.Aware.XM.StandIn;

XmJni.Register();
var xm = new XMJNI();
xm.GetTemplate(Templ.IsoIec197942005);
Console.WriteLine("before an image: error " + xm.GetErrorCode(0) + ", " + xm.GetErrorDescription(0));
byte[] first = null;
foreach (string picture in args)
{
    if (xm.SetImage(File.ReadAllBytes(picture)) != 0)
    {
        Console.WriteLine(picture + ": error " + xm.GetErrorCode(0) + ", " + xm.GetErrorDescription(0));
        continue;
    }
    byte[] template = xm.GetTemplate(Templ.IsoIec197942005);
    first ??= template;
    Console.WriteLine(picture + ": template of " + template.Length + " bytes, " + Convert.ToHexString(template, 0, 12)
        + "..., score with the first " + xm.MatchTemplates(first, template));
}
