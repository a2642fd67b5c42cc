/*
 * Maps external app IDs to the action that starts that app's capture flow for a form component.
 * GetAction upper-cases an ExternalApp's ID and looks it up in a table that the static constructor
 * fills once; the caller then invokes the returned delegate with the component. Each action casts
 * the component to the interface it needs and returns without doing anything when the cast fails.
 * Otherwise it prepares the component and navigates to a capture page, or, for images, hands off
 * to ImageCaptureController.
 */
using System.Collections.Generic;
using PrideFen.Core.Forms.FormInputs.ComponentsInterfaces;
using PrideFen.Core.Models;
using PrideFen.Core.Services;
using PrideFen.Core.Models.EForms.FieldGroups.Configurations;
using PrideFen.Core.Models.EForms.FieldGroups.Fields;
using System;
using PrideFen.Core.Controllers;

namespace PrideFen.Core.Forms.FormInputs {
	public static class ExternalAppAction {
		/// <summary>
		/// Keys are upper-case ID strings. Two different IDs map to ImageCaptureDefault, so a
		/// lookup by either one starts the same image flow.
		/// </summary>
		private static Dictionary<string, Action<IExternalAppComponent>> ExternalAppMappedActions;


		/// <summary>
		/// Returns null when externalApp is null or its ID has no entry, so callers must check the
		/// result before invoking it. The ID is upper-cased before the lookup, so a lower-case ID
		/// in the data still matches these keys. ExternalAppID itself must not be null.
		/// </summary>
		public static Action<IExternalAppComponent> GetAction(ExternalApp externalApp) {
			if (externalApp != null && ExternalAppMappedActions.ContainsKey(externalApp.ExternalAppID.ToUpper())) {
				return externalApp != null ? ExternalAppMappedActions[externalApp.ExternalAppID.ToUpper()] : null;
			}
			return null;
		}


		static ExternalAppAction() {
			ExternalAppMappedActions = new Dictionary<string, Action<IExternalAppComponent>> {
				{"6F086D35-D94C-4458-8B96-C364464B945B", BarCodeDefault},
				{"DEA2C2F2-31FF-415C-A291-57F5B0B08511", ImageCaptureDefault},
				{"3AB77AC9-7E2A-413C-81CC-4228DF6770AB", SignatureCaptureDefault},
				{"6FAE1F52-9DAE-406F-8580-586945B628C6", PDF417Default},
				{"25A32002-D30F-47E4-B4FB-954CF2541AB3", QRCodeDefault},
				{"2D640D8F-382B-4146-8583-71C136A8AA42", MrzReaderDefault },
                {"B9617717-A42B-444A-A570-83C92EC1F9E1", FingerprintReaderDefault },
                {"28ECF928-B642-4D48-9EC4-06C13CCA447F", ImageCaptureDefault }
            };
		}


		public static void BarCodeDefault(IExternalAppComponent externalAppComponent) {


			var barCodeReader = externalAppComponent as IBarCodeReaderComponent;
			if (barCodeReader == null) {
				return;
			}

			// The three barcode actions differ only in the SourceFormat they set here (Barcode,
			// Pdf417 or QrCode). All of them then open the same reader page, which receives the
			// inner component with that format already set.
			barCodeReader.BarCodeReaderComponent.SourceFormat = FieldSource.Barcode;

			ServiceManager.NavigationService.NavigateTo("BarCodeReaderId",
					barCodeReader.BarCodeReaderComponent);

		}


		public static void PDF417Default(IExternalAppComponent externalAppComponent) {

			var barCodeReader = externalAppComponent as IBarCodeReaderComponent;
			if (barCodeReader == null) {
				return;
			}

			barCodeReader.BarCodeReaderComponent.SourceFormat = FieldSource.Pdf417;

			ServiceManager.NavigationService.NavigateTo("BarCodeReaderId",
					barCodeReader.BarCodeReaderComponent);
		}


		public static void QRCodeDefault(IExternalAppComponent externalAppComponent) {

			var barCodeReader = externalAppComponent as IBarCodeReaderComponent;
			if (barCodeReader == null) {
				return;
			}


			barCodeReader.BarCodeReaderComponent.SourceFormat = FieldSource.QrCode;

			ServiceManager.NavigationService.NavigateTo("BarCodeReaderId",
					barCodeReader.BarCodeReaderComponent);

		}

		/// <summary>
		/// Unlike the other actions, image capture does not navigate here. It starts the flow in
		/// ImageCaptureController with the inner ImageComponent.
		/// </summary>
		public static void ImageCaptureDefault(IExternalAppComponent externalAppComponent) {

			var imageReader = externalAppComponent as IImageComponent;

			if (imageReader == null) {
				return;
			}

			ImageCaptureController.StartImageCaptureFlow(imageReader.ImageComponent);
		}


		public static void SignatureCaptureDefault(IExternalAppComponent externalAppComponent) {
			var signatureReader = externalAppComponent as ISignatureComponent;
			if (signatureReader == null) {
				return;
			}

			// The signature page receives the interface object itself, not an inner component as
			// the other pages do.
			ServiceManager.NavigationService.NavigateTo("SignatureCaptureID", signatureReader);
		}

		public static void MrzReaderDefault(IExternalAppComponent externalAppComponent) {
			var mrzReader = externalAppComponent as IMrzReaderComponent;

			if (mrzReader == null) {
				return;
			}

			ServiceManager.NavigationService.NavigateTo("MrzReaderId", mrzReader.MrzReaderComponent);
		}

        public static void FingerprintReaderDefault(IExternalAppComponent externalAppComponent)
        {
            var _fingerprintReader = externalAppComponent as IFingerprintReaderComponent;

            if (_fingerprintReader == null)
            {
                return;
            }

			
			// Chooses the capture page by configuration type: Kojak goes to the IB page, Columbos
			// goes to its own page, and anything else, including a null Configuration, goes to the
			// Morpho page. This action passes the inner component, whereas FingerprintReaderInput
			// navigates with the input itself.
			if (_fingerprintReader.FingerprintReaderComponent.Configuration is KojakFingerPrintReaderConfiguration) {
				ServiceManager.NavigationService.NavigateTo("FingerprintIBReaderCaptureID", _fingerprintReader.FingerprintReaderComponent);
			}
			else if (_fingerprintReader.FingerprintReaderComponent.Configuration is ColumbosFingerPrintReaderConfiguration) {
				ServiceManager.NavigationService.NavigateTo("FingerprintColumbosReaderCapture", _fingerprintReader.FingerprintReaderComponent);
			}
			else {
				ServiceManager.NavigationService.NavigateTo("FingerprintMorphoReaderCaptureID", _fingerprintReader.FingerprintReaderComponent);
			}


		}
	}
}
