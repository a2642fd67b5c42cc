/*
 * Tests of the form fields filled from the camera, the gallery, the signature pad and fingerprint
 * readers, run against a simulated phone. Each test creates a Phone, starts the app and logs in,
 * then drives it with text commands through app.Execute and checks the screen text that comes back
 * or that app.Screen returns. Commands such as "camera", "gallery" and "finger" give the device
 * the picture its next capture returns, so they must come before the tap that triggers that
 * capture. Some tests then look at what reached the server, through phone.ServerSubmissions or
 * phone.ServerLines. PRIDEFEN_LOCATION and PRIDEFEN_SCANNER are process-wide, and the shared
 * "device" collection keeps xUnit from running these tests in parallel with each other.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Newtonsoft.Json.Linq;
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
        /// <summary>
        /// Resolves a file in the data folder beside the test assembly, so the pictures have to be
        /// copied to the build output.
        /// </summary>
        private static string Picture(string pName)
        {
            return Path.Combine(AppContext.BaseDirectory, "data", pName);
        }

        /// <summary>
        /// The "camera" command comes before the tap because the stub scanner's activity reads the
        /// camera's next picture as soon as it is created; "dialog 0" picks "Scan with the camera",
        /// and the decoded Code 128 text is expected in the field.
        /// </summary>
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

                // After the scan the chooser must be gone, which checks that picking an item
                // closed the dialog before the scanner result arrived.
                Assert.Contains("+ EditText \"AB12345678\"", app.Execute("dialog 0"));
                Assert.DoesNotContain("dialog: items", app.Screen());
            }
        }

        /// <summary>
        /// Saving an empty pad must be refused with a toast; only after a stroke is drawn does
        /// saving return to the form with the signature as an image in the field's gallery.
        /// </summary>
        [Fact]
        public void ASignatureDrawnOnThePadIsSavedToItsField()
        {
            using (var phone = new Phone())
            using (var app = phone.Start())
            {
                Phone.LogIn(app, "alice", "alice123");
                app.Execute("item listView1 2");
                // The tap's reply and the current screen are joined, so the pad view counts as
                // shown if it appears in either of them.
                Assert.Contains("XSignaturePadView #SignaturePadView", app.Execute("tap inputReadButton.2") + app.Screen());
                Assert.Contains("toast: Please sign before saving.", app.Execute("tap saveSignature"));

                // The stroke runs through four x,y points on the pad, which is enough to make it
                // non-empty.
                app.Execute("draw SignaturePadView 20,40 80,10 140,60 200,20");
                var form = app.Execute("tap saveSignature");

                Assert.Contains("fragments: EFormFragment", form);
                Assert.Contains("ImageView #inputImageGallery.2", form);
            }
        }

        [Fact]
        public void PhotosTakenCroppedAndOneDeletedGoWithTheSignatureAndTheDevicesDataInTheSubmission()
        {
            // The location is set only around creating and starting the phone and is cleared right
            // after, so the app must have taken the value in by then, and later tests in the
            // process do not inherit it.
            Environment.SetEnvironmentVariable("PRIDEFEN_LOCATION", "38.7223,-9.1393");
            using (var phone = new Phone())
            using (var app = phone.Start())
            {
                Environment.SetEnvironmentVariable("PRIDEFEN_LOCATION", null);
                Phone.LogIn(app, "alice", "alice123");
                app.Execute("item listView1 0");
                EFormJobTests.FillCustomer(app, "123456789");
                app.Execute("item eformViewPager 1");
                app.Execute("item inputSpinner 1");
                EFormJobTests.SetDate(app, "inputRow.4", "2026-12-10");
                EFormJobTests.SetDate(app, "inputRow.5", "2026-12-11");
                app.Execute("item eformViewPager 2");
                app.Execute("tap msgboxokbutton");
                // One camera command comes before both shots below, each confirmed with
                // action_done; after going back, the form shows a second photo icon (.2).
                app.Execute("camera " + Picture("landscape.jpg"));
                app.Execute("tap inputReadButton");
                app.Execute("tap tutorialOkButton");
                Assert.Contains("fragments: EditImageFragment", app.Execute("tap takePictureButton"));
                app.Execute("tap action_done");
                app.Execute("tap takePictureButton");
                app.Execute("tap action_done");
                Assert.Contains("ImageView #ImageRowIcon.2", app.Execute("back"));

                // Deleting gallery item 1 must remove icon .2, leaving one photo; item 0 is then
                // cropped, which later shrinks its size in the upload.
                app.Execute("item inputImageGallery 1");
                Assert.DoesNotContain("ImageView #ImageRowIcon.2", app.Execute("tap image_gallery_delete_button"));
                app.Execute("item inputImageGallery 0");
                app.Execute("tap image_gallery_crop_button");
                app.Execute("tap image_gallery_done_button");
                app.Execute("tap inputReadButton.1");
                // Drawing, then clearing, then saving checks that clearing really empties the pad:
                // the save is refused until a second stroke is drawn.
                app.Execute("draw SignaturePadView 20,40 80,10 140,60 200,20");
                app.Execute("tap clearSignature");
                Assert.Contains("toast: Please sign before saving.", app.Execute("tap saveSignature"));
                app.Execute("draw SignaturePadView 20,40 80,10 140,60 200,20");
                app.Execute("tap saveSignature");
                app.Execute("tap screen_eform_submit");
                app.Execute("tap msgboxokbutton");

                // Exactly one submission must exist; Single throws if the submit sent none or
                // several.
                var record = phone.ServerSubmissions.Single();
                Assert.Equal(2, (int)record["State"]);
                // the phone's place in the form's hidden location field, its identity in the upload's headers
                Assert.Equal("38.7223;-9.1393", (string)record["Fields"]["location"].Single());
                Assert.NotEmpty((string)record["Headers"]["Vellabex-DeviceIMEI"]);
                Assert.NotEmpty((string)record["Headers"]["Vellabex-DeviceSimNumber"]);
                // Single also checks that only one photo was left after the delete.
                var photo = (string)record["Fields"]["site_photos"].Single();
                var signature = (string)record["Fields"]["customer_signature"].Single();
                using (var zip = ZipFile.OpenRead((string)record["ZipPath"]))
                using (var picture = SkiaSharp.SKBitmap.Decode(zip.GetEntry(photo).Open()))
                {
                    Assert.NotNull(zip.GetEntry(signature));
                    // the camera's 400x300, less the crop's edges
                    Assert.InRange(picture.Width, 1, 399);
                    Assert.InRange(picture.Height, 1, 299);
                }
            }
        }

        [Fact]
        public void APassportsMrzReadByTheCameraFillsTheMappedFields()
        {
            using (var phone = new Phone())
            using (var app = phone.Start())
            {
                Phone.LogIn(app, "alice", "alice123");
                app.Execute("item listView1 2");
                // The first picture has no MRZ, so after two seconds the reader must still be
                // open; this checks that a failed read keeps scanning instead of closing or
                // filling the fields.
                app.Execute("camera " + Picture("landscape.jpg"));
                app.Execute("item inputSpinner 1");
                app.Execute("wait 2");
                Assert.Contains("fragments: MrzReaderFragment", app.Screen());

                // Once the passport picture is given, the reader needs up to three seconds to find
                // it and return to the form.
                app.Execute("camera " + Picture("passport.jpg"));
                app.Execute("wait 3");
                var form = app.Screen();

                Assert.Contains("EditText \"L898902C3\"", form);
                Assert.Contains("EditText \"ERIKSSON\"", form);
                Assert.Contains("EditText \"ANNA MARIA\"", form);
                // Both dates must come out as day/month/year, so the MRZ dates are converted into
                // that format for the fields.
                Assert.Contains("EditText \"12/08/1974\"", form);
                Assert.Contains("EditText \"15/04/2012\"", form);
            }
        }

        [Fact]
        public void AProfilePhotoFromTheCameraIsRotatedCroppedAndSent()
        {
            using (var phone = new Phone())
            using (var app = phone.Start())
            {
                Phone.LogIn(app, "alice", "alice123");
                app.Execute("menu home");
                app.Execute("camera " + Picture("face.jpg"));
                // The source chooser lists the gallery app first and the camera app second, which
                // is why "dialog 1" below picks the camera and the gallery test uses "dialog 0".
                Assert.Contains("dialog: \"Select source\"; items [com.android.gallery3d | com.android.camera2", app.Execute("tap ProfilePhotoChangeButtonId"));
                Assert.Contains("activity: CropImageActivity", app.Execute("dialog 1"));
                app.Execute("tap cropImageRotateButton");
                // The drag from 360,640 to 300,600 moves the crop area after the rotation, so the
                // photo that is sent has been both rotated and cropped.
                app.Execute("draw image 360,640 300,600");

                Assert.Contains("activity: MainActivity", app.Execute("tap cropImageOkBtn"));
                // The server's request log must show the profile image upload answered with 200; a
                // failing upload leaves no such line.
                Assert.Contains(phone.ServerLines(), l => l.Contains("POST /MobileService.svc/json/UpdateImageUI -> 200"));
            }
        }

        [Fact]
        public void AProfilePhotoPickedInTheGalleryIsCroppedAndSent()
        {
            using (var phone = new Phone())
            using (var app = phone.Start())
            {
                Phone.LogIn(app, "alice", "alice123");
                app.Execute("menu home");
                // The "gallery" command gives the picture the picker returns, just as "camera"
                // does for the camera.
                app.Execute("gallery " + Picture("landscape.jpg"));
                app.Execute("tap ProfilePhotoChangeButtonId");
                Assert.Contains("activity: CropImageActivity", app.Execute("dialog 0"));

                Assert.Contains("activity: MainActivity", app.Execute("tap cropImageOkBtn"));
                Assert.Contains(phone.ServerLines(), l => l.Contains("POST /MobileService.svc/json/UpdateImageUI -> 200"));
            }
        }

        [Fact]
        public void ASelfieWithoutAFaceIsRefused()
        {
            using (var phone = new Phone())
            using (var app = phone.Start())
            {
                Phone.LogIn(app, "alice", "alice123");
                app.Execute("item listView1 2");
                // The landscape picture has no face, so the selfie must be refused with a message
                // box before the quality question is ever asked.
                app.Execute("camera " + Picture("landscape.jpg"));
                app.Execute("tap inputReadButton");
                app.Execute("tap tutorialOkButton");
                Assert.Contains("\"No face was found in the photo. Please take a selfie with your face in the frame.\"", app.Execute("tap takePictureButton"));
                app.Execute("tap msgboxokbutton");

                app.Execute("camera " + Picture("face.jpg"));
                // the camera cannot tell faces itself, so the app asks about the picture once its face check passed
                Assert.Contains("\"The image quality seems poor. Do you want to keep it anyway?\"", app.Execute("tap takePictureButton"));
                app.Execute("tap msgboxokbutton");
                Assert.Contains("ImageView #ImageRowIcon", app.Execute("tap action_done"));
            }
        }

        [Fact]
        public void AFingerReadOnTheMorphoReaderGoesWithTheSubmission()
        {
            using (var phone = new Phone())
            using (var app = phone.Start())
            {
                Phone.LogIn(app, "alice", "alice123");
                app.Execute("item listView1 2");
                // Spinner option 3 opens the form with the Morpho fingerprint field (.13); the ID
                // and surname rows and the face photo on page 1 are filled first so that it can be
                // submitted.
                app.Execute("item inputSpinner 3");
                app.Execute("type inputRow.1 X1234567");
                app.Execute("type inputRow.2 SILVA");
                app.Execute("item eformViewPager 1");
                app.Execute("camera " + Picture("face.jpg"));
                app.Execute("tap inputReadButton");
                app.Execute("tap tutorialOkButton");
                app.Execute("tap takePictureButton");
                app.Execute("tap msgboxokbutton");
                app.Execute("tap action_done");
                app.Execute("tap textAboveInputsTitle.13");
                // The first attempt runs with no finger command, so the capture must fail and the
                // button must turn back into a red "Connect"; the flow is then restarted from the
                // connection step.
                Assert.Contains("\"Connected\"", app.Execute("tap fingerprintAskPermissionConnectButton"));
                app.Execute("tap fingerprintAskPermissionContinueButton");
                app.Execute("tap fingerprintChooseFingerRightIndexFingerButton");
                // no finger on the scanner: the capture fails and the reader asks to connect again
                Assert.Contains("\"Connect\" (color #FF0000)", app.Execute("tap fingerprintUseDeviceCaptureFingerprintButton"));
                app.Execute("tap fingerprintAskPermissionConnectButton");
                app.Execute("tap fingerprintAskPermissionContinueButton");
                app.Execute("tap fingerprintChooseFingerRightIndexFingerButton");
                app.Execute("finger " + Picture("finger-whorl.png"));
                Assert.Contains("\"Acquisition completed\"", app.Execute("tap fingerprintUseDeviceCaptureFingerprintButton"));
                // After a successful capture the chosen finger is shown in green, marking it as
                // taken.
                Assert.Contains("\"Right index\" (color #008000)", app.Execute("tap fingerprintUseDeviceContinueFingerprintButton"));
                app.Execute("tap fingerprintChooseFingerContinueButton");
                app.Execute("tap screen_eform_submit");
                app.Execute("tap msgboxokbutton");

                var record = phone.ServerSubmissions.Single();
                // The field holds the file name of the capture, and the zip must have an entry of
                // that name with the expected 160x192 size.
                Assert.Contains("FINGERPRINT_12_R2.png", record["Fields"]["right_index"].Values<string>());
                using (var zip = ZipFile.OpenRead((string)record["ZipPath"]))
                using (var finger = SkiaSharp.SKBitmap.Decode(zip.GetEntry("FINGERPRINT_12_R2.png").Open()))
                {
                    Assert.Equal(160, finger.Width);
                    Assert.Equal(192, finger.Height);
                }
            }
        }

        [Fact]
        public void FingersReadOnTheIBScannerFillTheKojakAndColumbosFields()
        {
            // The variable picks the IB scanner for this test only; the finally block clears it
            // even when an assertion fails, so the other tests keep the default reader.
            Environment.SetEnvironmentVariable("PRIDEFEN_SCANNER", "ib");
            try
            {
                using (var phone = new Phone())
                using (var app = phone.Start())
                {
                    Phone.LogIn(app, "alice", "alice123");
                    app.Execute("item listView1 1");
                    app.Execute("tap textAboveInputsTitle.12");
                    Assert.Contains("\"Connected\"", app.Execute("tap askPermissionConnectionButton"));
                    app.Execute("tap askPermissionContinueButton");
                    // With no finger given yet, the IB capture must time out with its error code
                    // rather than hang.
                    Assert.Contains("\"Acquisition failed (Error code = CAPTURE_TIMEOUT)\"", app.Execute("tap useDeviceCaptureButton"));
                    app.Execute("finger " + Picture("finger-whorl.png"));
                    Assert.Contains("\"All fingers captured\"", app.Execute("tap useDeviceCaptureButton"));
                    // Exactly one file of this name may exist anywhere under the device folder, so
                    // a capture saved twice or not at all fails the test.
                    Assert.Single(Directory.GetFiles(phone.DeviceDir, "FINGERPRINT_13_R2.png", SearchOption.AllDirectories));
                    app.Execute("tap useDeviceContinueButton");
                    // Going back from the form brings up a message box, which is confirmed before
                    // opening the second form.
                    app.Execute("back");
                    app.Execute("tap msgboxokbutton");

                    app.Execute("item listView1 2");
                    app.Execute("tap textAboveInputsTitle.14");
                    // the scanner's permission was given for the first field
                    Assert.Contains("\"Connected\"", app.Execute("tap askPermissionConnectionButton"));
                    app.Execute("tap askPermissionContinueButton");
                    // The left finger 2 is captured here, and it is expected as a .bmp file,
                    // unlike the .png of the first field.
                    app.Execute("tap leftFinger2Button");
                    app.Execute("finger " + Picture("finger-spiral.png"));
                    Assert.Contains("\"Acquisition completed successfully\"", app.Execute("tap useDeviceCaptureButton"));
                    Assert.Single(Directory.GetFiles(phone.DeviceDir, "FINGERPRINT_13_L2.bmp", SearchOption.AllDirectories));
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("PRIDEFEN_SCANNER", null);
            }
        }

        [Fact]
        public void WithNoScannerPluggedInTheReaderSaysSoAndStaysOnItsConnectStep()
        {
            // "none" simulates a device with no scanner plugged in; like the IB test, the variable
            // is cleared in finally.
            Environment.SetEnvironmentVariable("PRIDEFEN_SCANNER", "none");
            try
            {
                using (var phone = new Phone())
                using (var app = phone.Start())
                {
                    Phone.LogIn(app, "alice", "alice123");
                    app.Execute("item listView1 2");
                    app.Execute("tap textAboveInputsTitle.13");

                    Assert.Contains("\"Not connected\"", app.Execute("tap fingerprintAskPermissionConnectButton"));
                    // The Continue tap must answer "(no change)", the test's proof that the reader
                    // stays on its connect step while nothing is connected.
                    Assert.Equal("(no change)", app.Execute("tap fingerprintAskPermissionContinueButton"));
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("PRIDEFEN_SCANNER", null);
            }
        }
    }
}
