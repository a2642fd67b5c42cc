/*
 * Holds a fingerprint field's reader configuration, template ID and source, together with the IDs
 * of captured images saved to storage. SavePhotos stores the bytes under a name built by
 * GetFingerprintImageName and adds that ID to ImagesIds. That change raises ValueChangedEvent for
 * listeners such as FingerprintReaderInput.
 */
using System;
using System.Collections.ObjectModel;
using PrideFen.Core.Managers;
using PrideFen.Core.Models.EForms.FieldGroups.Configurations;
using PrideFen.Core.Models.EForms.FieldGroups.Fields;
using System.Threading.Tasks;

namespace PrideFen.Core.Forms.FormInputs.FormComponents {

	/// <summary>
	/// Represents a link to an external app for capturing finger prints.
	/// </summary>
	public class FingerprintReaderComponent {

		#region Fields

		public int TemplateID;
		public FieldSource FieldSource;
		#endregion


		#region Properties

		public FingerprintReaderConfiguration Configuration { get; private set; }

		private readonly ObservableCollection<string> imagesIds = new ObservableCollection<string>(); 
		public ObservableCollection<string> ImagesIds {
			get { return imagesIds; }
		}

		#endregion

		public delegate void ValueChanged(ObservableCollection<String> ImagesIds);
		public event ValueChanged ValueChangedEvent;

		/// <summary>
		/// Configuration comes through an as cast, so it is null when the external app's
		/// configuration is not a fingerprint one. This overload takes the configuration from the
		/// shortcut but the template ID and source from the field template.
		/// </summary>
		public FingerprintReaderComponent(Shortcut shortcut, FieldTemplate fieldTemplate) : this((shortcut.ExternalApp.Configuration as FingerprintReaderConfiguration), fieldTemplate.TemplateFieldID, fieldTemplate.FieldSource) {
		}
		public FingerprintReaderComponent(FieldTemplate fieldTemplate) : this((fieldTemplate.ExternalApp.Configuration as FingerprintReaderConfiguration), fieldTemplate.TemplateFieldID, fieldTemplate.FieldSource) {
		}

		public FingerprintReaderComponent(FingerprintReaderConfiguration configuration, int templateID, FieldSource fieldSource) {
			Configuration = configuration;
			TemplateID = templateID;
			FieldSource = fieldSource;
			// Raised on any collection change and passes the whole collection. With no
			// subscribers, nothing happens.
			ImagesIds.CollectionChanged += (sender, e) => {
				ValueChangedEvent?.Invoke(ImagesIds);
			};
		}
		#region Public members

		public async Task SavePhotos(Image srcImage) {
			var imageID = GetFingerprintImageName(srcImage);
			await EFormStorageManager.AddImage(
				srcImage.image,imageID);
			// A repeated name and MIME type produce the same ID. The bytes are stored again, but
			// the collection does not change, so no event fires.
			if (!ImagesIds.Contains(imageID)) {
				ImagesIds.Add(imageID);
			}


		}

		public string GetFingerprintImageName(Image srcImage) {
			// For an image named left with MimeType png, the ID is whatever FileName returns for
			// the upper-cased source, the template ID and left, followed by .png.
			return EFormStorageManager.FileName(FieldSource.ToString().ToUpper(), TemplateID, srcImage.Name) + "." +srcImage.MimeType;
		}


		#endregion

	}

}
