/*
 * Form input for a fingerprint field that sends capture to a reader page and keeps the field's
 * values in step with the images captured. The constructor builds a FingerprintReaderComponent
 * from the field template and subscribes to its image-ID changes, turning each change into a
 * SetValues call. ReadCommand calls Read, which records the process type and then navigates
 * according to the reader configuration. Captured images return through AddCapturedImagesAsync,
 * which saves them through the component; the resulting collection change then updates the values.
 */
using GalaSoft.MvvmLight.Command;
using PrideFen.Core.Forms.FormInputs.FormComponents;
using PrideFen.Core.Models;
using PrideFen.Core.Models.EForms.FieldGroups.Configurations;
using PrideFen.Core.Models.EForms.FieldGroups.Fields;
using System.Collections.Generic;
using PrideFen.Core.Services;
using PhoneNumbers;
using System;

using PrideFen.Core.Forms.FormInputs.ComponentsInterfaces;

using System.Dynamic;

namespace PrideFen.Core.Forms.FormInputs {
	public class FingerprintReaderInput : InputTemplate, IFingerprintReaderComponent {

		#region FIELDS

		private RelayCommand<FingerprintProcessType> _readCommand;
		private FingerprintReaderComponent _fingerprintComponent;

		#endregion

		#region PROPERTIES

		public RelayCommand<FingerprintProcessType> ReadCommand {
			get { return _readCommand ?? (_readCommand = new RelayCommand<FingerprintProcessType>(Read)); }
		}
		private FingerprintProcessType processType;



		#endregion

		#region Constructors

		public FingerprintReaderInput(FieldTemplate fieldTemplate) :
			base(fieldTemplate) {
			FingerprintReaderComponent = new FingerprintReaderComponent(fieldTemplate);
			// Fires on every change to the component's ImagesIds. The IDs are copied into a new
			// list, so SetValues receives a copy rather than the live collection.
			FingerprintReaderComponent.ValueChangedEvent += (images => {
				var newVal = new List<string>(images);
				this.SetValues(newVal);
			});
		}

		public FingerprintReaderComponent FingerprintReaderComponent {
			get { return _fingerprintComponent; }
			set { _fingerprintComponent = value; }
		}

		public FingerprintProcessType ProcessType {
			get { return processType; }
			set { processType = value; }
		}

		/// <summary>
		/// ProcessType is stored before branching and is the only thing that tells enroll from
		/// verify, since both operations navigate the same way. Null stores the type and does
		/// nothing else; any other value outside the handled cases throws.
		/// </summary>
		public void Read(FingerprintProcessType pType) {
			this.ProcessType = pType;

			switch (pType) {
				case FingerprintProcessType.Enroll:
					EnrollOperation(); break;
				case FingerprintProcessType.Verify:
					VerifyOperation(); break;
				case FingerprintProcessType.Null:
					break;
				default:
					throw new ArgumentOutOfRangeException(nameof(pType), pType, null);
			}
		}


		/// <summary>
		/// Unlike ExternalAppAction, the capture page receives this input, not the inner component.
		/// A null Configuration falls through to the Morpho page.
		/// </summary>
		public void EnrollOperation() {
			if (FingerprintReaderComponent.Configuration is KojakFingerPrintReaderConfiguration) {
				ServiceManager.NavigationService.NavigateTo("FingerprintIBReaderCaptureID", this);
			}
			else if (FingerprintReaderComponent.Configuration is ColumbosFingerPrintReaderConfiguration) {
				ServiceManager.NavigationService.NavigateTo("FingerprintColumbosReaderCapture", this);
			} else {
				ServiceManager.NavigationService.NavigateTo("FingerprintMorphoReaderCaptureID", this);
			}
		}

		public void VerifyOperation() {
			if (FingerprintReaderComponent.Configuration is KojakFingerPrintReaderConfiguration) {
				ServiceManager.NavigationService.NavigateTo("FingerprintIBReaderCaptureID", this);
			}
			else if (FingerprintReaderComponent.Configuration is ColumbosFingerPrintReaderConfiguration) {
				ServiceManager.NavigationService.NavigateTo("FingerprintColumbosReaderCapture", this);
			}
			else {
				ServiceManager.NavigationService.NavigateTo("FingerprintMorphoReaderCaptureID", this);
			}
		}

		


		#endregion

		#region Methods

		/// <summary>
		/// Clears any earlier error whenever values change. A successful capture reaches here
		/// through ValueChangedEvent, so it removes a message left by a failed one.
		/// </summary>
		public override void SetValues(List<string> values) {
			base.SetValues(values);
			this.ErrorMessage = "";
		}

		/// <summary>
		/// async void: callers cannot await this or observe failures; any exception from saving
		/// or updating Images is shown through the field's error message.
		/// </summary>
		public async void AddCapturedImagesAsync(String pImagename, String pMimeType, byte[] pImage) {
			// The save runs first, and its change to ImagesIds already triggers SetValues. Only
			// afterwards are the image's name and MIME type recorded in FieldTemplate.Images,
			// without the bytes.
			try {
				await _fingerprintComponent.SavePhotos(new Image() { image = pImage, Name =pImagename, MimeType = pMimeType });
					if (FieldTemplate.Images == null) {
						FieldTemplate.Images = new List<Image>();
					}
					// Skips the add when an entry with the same name and MIME type already exists,
					// so recapturing under the same name keeps a single entry.
					if (!FieldTemplate.Images.Exists(x => (x.Name == pImagename && x.MimeType == pMimeType))) {
						FieldTemplate.Images.Add(new Image() { Name = pImagename, MimeType = pMimeType });
					}
				} catch (Exception ex) {
					this.ErrorMessage = ex.Message;

			}
		}
		#endregion
	}
}
