using System;
using System.IO;
using PrideFen.Device;
using Xunit;

namespace PrideFen.Tests
{
    /// <summary>
    /// The form fields filled from the camera or a finger, with the pictures in tests/data.
    /// </summary>
    [Collection("device")]
    public class CaptureTests
    {
        private static string Picture(string pName)
        {
            return Path.Combine(AppContext.BaseDirectory, "data", pName);
        }

        [Fact]
        public void ABarcodeReadByTheCameraLandsInItsField()
        {
            using (var phone = new Phone())
            using (var app = phone.Start())
            {
                Phone.LogIn(app, "alice", "alice123");
                app.Execute("item listView1 1");
                app.Execute("camera " + Picture("code128-serial.png"));
                Assert.Contains("items [Scan with the camera | Enter manually]", app.Execute("tap inputRow.7"));

                Assert.Contains("+ EditText \"AB12345678\"", app.Execute("dialog 0"));
            }
        }

        [Fact]
        public void ASignatureDrawnOnThePadIsSavedToItsField()
        {
            using (var phone = new Phone())
            using (var app = phone.Start())
            {
                Phone.LogIn(app, "alice", "alice123");
                app.Execute("item listView1 2");
                Assert.Contains("XSignaturePadView #SignaturePadView", app.Execute("tap inputReadButton.2") + app.Screen());
                Assert.Contains("toast: Please sign before saving.", app.Execute("tap saveSignature"));

                app.Execute("draw SignaturePadView 20,40 80,10 140,60 200,20");
                var form = app.Execute("tap saveSignature");

                Assert.Contains("fragments: EFormFragment", form);
                Assert.Contains("ImageView #inputImageGallery.2", form);
            }
        }
    }
}
