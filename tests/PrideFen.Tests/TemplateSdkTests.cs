using System;
using System.IO;
using Com.Aware.XM;
using Com.Aware.XM.StandIn;
using Xunit;

namespace PrideFen.Tests
{
    /// <summary>
    /// The fingerprint template SDK's binding (001_Com) on its Java-side stand-in: a picture set as the image gives
    /// its template back, and templates match by the pictures they came from.
    /// </summary>
    public class TemplateSdkTests
    {
        private static byte[] Template(XMJNI pXm, string pPicture)
        {
            Assert.Equal(0, pXm.SetImage(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "data", pPicture))));
            return pXm.GetTemplate(Templ.IsoIec197942005);
        }

        [Fact]
        public void APictureMatchesItsOwnTemplateBetterThanAnotherPictures()
        {
            XmJni.Register();
            var xm = new XMJNI();
            byte[] whorl = Template(xm, "finger-whorl.png");
            byte[] spiral = Template(xm, "finger-spiral.png");

            Assert.NotEqual(whorl, spiral);
            Assert.Equal(whorl, Template(xm, "finger-whorl.png"));
            Assert.True(xm.MatchTemplates(whorl, whorl) > xm.MatchTemplates(whorl, spiral));
        }
    }
}
