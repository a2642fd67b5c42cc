/*
 * Builds in-memory sample data for operations, electronic forms and sessions. Every form method
 * creates its fields from the template factories further down, wraps each field or pair of fields
 * in a group through CreateFieldGroup, and returns a new EForm. Each factory starts from a new
 * FieldTemplate on every call. Because of that, a form method can change a returned template's
 * title, orientation or ID without affecting any other form. There is no shared state: every call
 * builds fresh objects, and only MockSession depends on its argument and on the current clock.
 */
namespace PrideFen.Core.Services.MockWebServices
{
	using System;
	using PrideFen.Core.Models;
	using System.Collections.Generic;
	using PrideFen.Core.Models.EForms.Validations;
	using PrideFen.Core.Models.EForms.FieldGroups;
	using PrideFen.Core.Models.EForms.FieldGroups.Fields;
	using PrideFen.Core.Models.Inputs.Configurations;
	using PrideFen.Core.Models.EForms;

	public static class MockGenerator
	{

		/// <summary>
		/// Returns a new list on every call, holding the one operation built by EFormOperation, so
		/// a caller can add to it without affecting later calls.
		/// </summary>
		public static List<Operation> UserOperations ()
		{
			var listTemp = new List<Operation> ();
			listTemp.Add (EFormOperation ());
			return listTemp; 
		}

		/// <summary>
		/// The operation has type and zone ID 0, is enabled, carries an endpoint object with no
		/// properties set and has no Misc data.
		/// </summary>
		public static Operation EFormOperation ()
		{
			return new Operation () {
				
				ConcreteOperationID = "0",
				Description = "Form List",
				OperationType = new OperationType (){ ID = 0, Name = "EForm" },
				OperationZoneID = 0,
				IconUrl = "http://www.smilesmyrna.com/wp-content/uploads/2013/10/form-icon-prod-400x400.png",
				Enable = true,
				ConcreteOperationEndPoint = new EndPoint () { },
				Misc = null
			
			};
		}

		#region Forms for tests

		/// <summary>
		/// Shows every template factory below, each in its own untitled group, which gives 13
		/// groups in the order listed; since every factory returns a new template, no two groups
		/// share a FieldTemplate.
		/// </summary>
		public static EForm AllEForm ()
		{
			var fieldgroups = new List<FieldGroup> () {
				CreateFieldGroup (null, BarcodeTemplateField ()),
				CreateFieldGroup (null, QrCodeTemplateField ()),
				CreateFieldGroup (null, Pdf417TemplateField ()),
				CreateFieldGroup (null, TextTemplateField ()),
				CreateFieldGroup (null, DecimalTemplateField ()),
				CreateFieldGroup (null, MoneyTemplateField ()),
				CreateFieldGroup (null, NumberTemplateField ()),
				CreateFieldGroup (null, DateTemplateField ()),
				CreateFieldGroup (null, ImageTemplateField ()),
				CreateFieldGroup (null, LocationField ()),
				CreateFieldGroup (null, FingerprintTemplateField ()),
				CreateFieldGroup (null, ComboBoxTemplateField ()),
				CreateFieldGroup (null, SignatureTemplateField ()),
			};
			return new EForm () {
				ID = "0",
				Name = "All Inputs Types",
				Description = "Example with all types of inputs available",
				IconURL = "http://cdn.flaticon.com/png/256/77241.png",
				FieldGroups = fieldgroups
			};
		}

		public static EForm BarcodeEForm ()
		{
			var fieldgroups = new List<FieldGroup> () {
				CreateFieldGroup (null, BarcodeTemplateField ())
			};
			return new EForm () {
				ID = "1",
				Name = "Barcode Input",
				Description = "An example with a barcode input",
				IconURL = "http://cdn.flaticon.com/png/256/75697.png",
				FieldGroups = fieldgroups
			};
		}

		/// <summary>
		/// Two separate barcode templates are built so that the title and orientation of one can
		/// change without touching the other.
		/// </summary>
		public static EForm BarcodeOrientationsEForm ()
		{


			// The configuration is reached through an as cast, which works only because
			// BarcodeTemplateField always assigns a BarCodeConfiguration; with any other
			// configuration type the cast would give null and the assignment would throw a
			// NullReferenceException.
			var barcodeLandscape = BarcodeTemplateField ();
			barcodeLandscape.Title = "Barcode Landscape";
			((barcodeLandscape.ExternalApp.Configuration as BarCodeConfiguration)).DeviceOrientation = Orientation.Landscape;

			var barcodePortrait = BarcodeTemplateField ();
			((barcodePortrait.ExternalApp.Configuration as BarCodeConfiguration)).DeviceOrientation = Orientation.Portrait;
			barcodePortrait.Title = "Barcode Portrait";

			var fieldgroups = new List<FieldGroup> () {
				CreateFieldGroup (null, barcodePortrait),
				CreateFieldGroup (null, barcodeLandscape)
			};
			return new EForm () {
				ID = "1",
				Name = "Barcode Input Orientations",
				Description = "An example for a barcode input with portrait and landscape orientation",
				IconURL = "http://cdn.flaticon.com/png/256/75697.png",
				FieldGroups = fieldgroups
			};
		}

		public static EForm ImageCaptureEForm ()
		{
			var fieldgroups = new List<FieldGroup> () {
				CreateFieldGroup (null, ImageTemplateField ())
			};
			return new EForm () {
				ID = "1",
				Name = "Image capture Input",
				Description = "An example with a image capture input",
				IconURL = "http://cdn.flaticon.com/png/256/24022.png",
				FieldGroups = fieldgroups
			};
		}


		/// <summary>
		/// The portrait copy keeps the Portrait orientation that ImageTemplateField already sets,
		/// so only the landscape copy is changed, again through an as cast that depends on the
		/// factory assigning an ImageCaptureConfiguration.
		/// </summary>
		public static EForm ImageCaptureOrientationsEForm ()
		{

			var imageTemplatePortrait = ImageTemplateField ();
			imageTemplatePortrait.Title = "Image Capture Portrait";

			var imageTemplateLandscape = ImageTemplateField ();
			imageTemplateLandscape.Title = "Image Capture Landscape";
			((imageTemplateLandscape.ExternalApp.Configuration as ImageCaptureConfiguration)).DeviceOrientation = Orientation.Landscape;

			var fieldgroups = new List<FieldGroup> () {
				CreateFieldGroup (null, imageTemplatePortrait),
				CreateFieldGroup (null, imageTemplateLandscape)
			};
			return new EForm () {
				ID = "1",
				Name = "Image capture Orientations Input",
				Description = "An example for image capture input with portrait and landscape orientations",
				IconURL = "http://cdn.flaticon.com/png/256/24022.png",
				FieldGroups = fieldgroups
			};
		}

		public static EForm SignatureCaptureEForm ()
		{
			var fieldgroups = new List<FieldGroup> () {
				CreateFieldGroup (null, SignatureTemplateField ())
			};
			return new EForm () {
				ID = "1",
				Name = "Signature capture Input",
				Description = "An example with a signature capture input",
				IconURL = "http://cdn.flaticon.com/png/512/66138.png",
				FieldGroups = fieldgroups
			};
		}

		public static EForm TextEForm ()
		{
			var fieldgroups = new List<FieldGroup> () { CreateFieldGroup (null, TextTemplateField ()) };
			return new EForm () {
				ID = "1",
				Name = "Single Text Input",
				Description = "An example with of a single text input",
				IconURL = "http://cdn.flaticon.com/png/512/66138.png",
				FieldGroups = fieldgroups
			};
		}

		/// <summary>
		/// Builds two groups, each pairing a text field checked by one regex configuration with a
		/// text field checked by two, plus a rule that the two fields must be equal; both rules are
		/// also listed on the form's own Validations.
		/// </summary>
		public static EForm ValidationsEForm ()
		{
			// Both regex configurations use default values and are shared rather than copied:
			// validation1 goes to all four templates and validation2 to templates 2 and 4, so a
			// change to either one reaches every template that holds it.
			var validation1 = new VellabexRegexFieldValidationConfiguration ();
			var validation2 = new VellabexRegexFieldValidationConfiguration ();

			var template1 = TextTemplateField ();
			template1.Title = "Email (Validated by regex)";
			// The IDs must be set before validation3 is built, because ID1 and ID2 read them at
			// that moment; if the 0 from DefaultTemplate were still in place, both ends of the
			// rule would point at ID 0.
			template1.TemplateFieldID = 1;
			template1.ValidationRegex = new List<PrideFen.Core.Models.EForms.Validations.ValidationConfiguration> () { validation1 };

			var template2 = TextTemplateField ();
			template2.Title = "Email (Validated by regex) and starts with a number";
			template2.TemplateFieldID = 2;
			template2.ValidationRegex = new List<PrideFen.Core.Models.EForms.Validations.ValidationConfiguration> () { validation1, validation2 };

			// The message is made from the titles already set, giving "Email (Validated by regex)
			// and Email (Validated by regex) and starts with a number should be equal!"
			var validation3 = new VellabexMultipleFieldLogicValidationConfiguration () {
				ID1 = template1.TemplateFieldID,
				ID2 = template2.TemplateFieldID,
				Operation = ValidationOperations.Equal,
				Message = template1.Title + " and " + template2.Title + " should be equal!"
			};

			var fieldGroup = CreateFieldGroup ("They need to be Equals", new List<FieldTemplate> { template1, template2 }, new List<ValidationConfiguration>{ validation3 });



			// The second group repeats the same pattern with IDs 3 and 4 and numbered titles, so
			// each equality rule names its own pair of fields.
			var template3 = TextTemplateField ();
			template3.Title = "3 Email (Validated by regex)";
			template3.TemplateFieldID = 3;
			template3.ValidationRegex = new List<PrideFen.Core.Models.EForms.Validations.ValidationConfiguration> () { validation1 };

			var template4 = TextTemplateField ();
			template4.Title = "4 Email (Validated by regex) and starts with a number";
			template4.TemplateFieldID = 4;
			template4.ValidationRegex = new List<PrideFen.Core.Models.EForms.Validations.ValidationConfiguration> () { validation1, validation2 };

			var validation4 = new VellabexMultipleFieldLogicValidationConfiguration () {
				ID1 = template3.TemplateFieldID,
				ID2 = template4.TemplateFieldID,
				Operation = ValidationOperations.Equal,
				Message = template3.Title + " and " + template4.Title + " should be equal!"
			};

			var fieldGroup2 = CreateFieldGroup ("They need to be Equals", new List<FieldTemplate> { template3, template4 }, new List<ValidationConfiguration>{ validation4 });

			var fieldGroupList = new List<FieldGroup> { fieldGroup, fieldGroup2 };

			return new EForm () {
				ID = "1",
				Name = "Validation test",
				Description = "An example of validations",
				IconURL = "http://cdn.flaticon.com/png/256/512.png",
				FieldGroups = fieldGroupList,
				Validations = new List<ValidationConfiguration> { validation3, validation4 }
			};
		}

		#endregion

		#region Helpers

		/// <summary>
		/// Wraps the single template in a one-element list and forwards it to the list overload;
		/// validations default to null.
		/// </summary>
		public static FieldGroup CreateFieldGroup (string title, FieldTemplate fieldTemplate, List <ValidationConfiguration> validations = null)
		{
			return CreateFieldGroup (title, new List<FieldTemplate> { fieldTemplate }, validations);
		}

		/// <summary>
		/// Every group made here gets ID "0" and Page 0, so groups differ only by title and
		/// templates; most forms above pass a null title.
		/// </summary>
		public static FieldGroup CreateFieldGroup (string title, List <FieldTemplate> templateFields, List <ValidationConfiguration> validations)
		{
			return new FieldGroup () {
				ID = "0",
				Title = title,
				TemplateFields = templateFields,
				Page = 0
			};
		}

		#endregion

		#region FieldGroups

		/// <summary>
		/// The base for all factories except the combo box, and a new instance on each call. It is
		/// mandatory, has min and max number 1, a default value and placeholder text, an empty
		/// keyword, and no regex or values. FieldType, FieldSource and ExternalApp are left at
		/// their type defaults until a factory sets them.
		/// </summary>
		public static FieldTemplate DefaultTemplate ()
		{
			return new FieldTemplate () {
				TemplateFieldID = 0,
				Title = "Default template",
				Hidden = false,
				ReadOnly = false,
				DefaultValue = "Default value",
				ValidationRegex = null,
				Keyword = "",
				Placeholder = "Placeholder",
				Mandatory = true,
				MinNumber = 1,
				MaxNumber = 1,
				Values = null
			};
		}

		/// <summary>
		/// The text, decimal, money, number and date factories differ only in title and FieldType;
		/// all of them use the Input source and have no external app.
		/// </summary>
		public static FieldTemplate TextTemplateField ()
		{
			var template = DefaultTemplate ();
			template.Title = "Text";
			template.FieldType = FieldType.Text;
			template.FieldSource = FieldSource.Input;
			return template;
		}

		public static FieldTemplate DecimalTemplateField ()
		{
			var template = DefaultTemplate ();
			template.Title = "Decimal";
			template.FieldType = FieldType.Decimal;
			template.FieldSource = FieldSource.Input;
			return template;
		}

		public static FieldTemplate MoneyTemplateField ()
		{
			var template = DefaultTemplate ();
			template.Title = "Money";
			template.FieldType = FieldType.Money;
			template.FieldSource = FieldSource.Input;
			return template;
		}

		public static FieldTemplate NumberTemplateField ()
		{
			var template = DefaultTemplate ();
			template.Title = "Number";
			template.FieldType = FieldType.Number;
			template.FieldSource = FieldSource.Input;
			return template;
		}

		public static FieldTemplate DateTemplateField ()
		{
			var template = DefaultTemplate ();
			template.Title = "Date";
			template.FieldType = FieldType.Date;
			template.FieldSource = FieldSource.Input;
			return template;
		}

		/// <summary>
		/// A read-only text field filled from the Barcode source by an external app, whose
		/// BarCodeConfiguration sets portrait orientation and help text shown above and below the
		/// camera view.
		/// </summary>
		public static FieldTemplate BarcodeTemplateField ()
		{
			var template = DefaultTemplate ();

			template.Title = "Barcode Reader";
			template.ReadOnly = true;
			template.FieldType = FieldType.Text;
			template.FieldSource = FieldSource.Barcode;
			template.ExternalApp = new ExternalApp () {
				ExternalAppID = "0",
				Title = "Barcode Reader",
				Description = "Read barcodes",
				Configuration = new BarCodeConfiguration () {
					BottomHelpText = "Centre o risco vermelho no codigo de barras",
					TopHelpText = "Mantenha o telemovel a apróximadamente um 20cm de distancia",
					DeviceOrientation = Orientation.Portrait
				}
			};
			return template;
		}

		/// <summary>
		/// Differs from BarcodeTemplateField only in its title; the external app and configuration
		/// values are the same.
		/// </summary>
		public static FieldTemplate QrCodeTemplateField ()
		{
			var template = DefaultTemplate ();
			
			template.Title = "QR Code Reader";
			template.ReadOnly = true;
			template.FieldType = FieldType.Text;
			template.FieldSource = FieldSource.Barcode;
			template.ExternalApp = new ExternalApp () {
				ExternalAppID = "0",
				Title = "Barcode Reader",
				Description = "Read barcodes",
				Configuration = new BarCodeConfiguration () {
					BottomHelpText = "Centre o risco vermelho no codigo de barras",
					TopHelpText = "Mantenha o telemovel a apróximadamente um 20cm de distancia",
					DeviceOrientation = Orientation.Portrait
				}
			};
			return template;
		}


		/// <summary>
		/// Again the same barcode app and configuration; only the title marks it as the Pdf417
		/// variant.
		/// </summary>
		public static FieldTemplate Pdf417TemplateField ()
		{
			var template = DefaultTemplate ();
			
			template.Title = "Barcode (Pdf417)";

			template.ReadOnly = true;
			template.ReadOnly = true;
			template.FieldType = FieldType.Text;
			template.FieldSource = FieldSource.Barcode;
			template.ExternalApp = new ExternalApp () {
				ExternalAppID = "0",
				Title = "Barcode Reader",
				Description = "Read barcodes",
				Configuration = new BarCodeConfiguration () {
					BottomHelpText = "Centre o risco vermelho no codigo de barras",
					TopHelpText = "Mantenha o telemovel a apróximadamente um 20cm de distancia",
					DeviceOrientation = Orientation.Portrait
				}
			};
			return template;
		}

		/// <summary>
		/// A text field filled from the Image source, with a portrait ImageCaptureConfiguration
		/// that turns on autofocus and flash and asks for color images.
		/// </summary>
		public static FieldTemplate ImageTemplateField ()
		{
			var template = DefaultTemplate ();

			template.Title = "Image Capture";
			template.FieldType = FieldType.Text;
			template.FieldSource = FieldSource.Image;
			template.ExternalApp = new ExternalApp () {
				ExternalAppID = "0",
				Title = "Image Capture",
				Description = "Read barcodes",
				Configuration = new ImageCaptureConfiguration () {
					DeviceOrientation = Orientation.Portrait,
					HelpText = "Please place the document in the center of the screen and the take a picture",
					AutoFocus = true,
					Flash = true,
					Color = ImageColor.Color
				}
			};
			return template;
		}

		/// <summary>
		/// Hidden and read-only, so the user neither sees nor edits it; the value comes from the
		/// GPS source, with no external app.
		/// </summary>
		public static FieldTemplate LocationField ()
		{
			var template = DefaultTemplate ();

			template.Title = "Current Location";
			template.ReadOnly = true;
			template.Hidden = true;
			template.FieldType = FieldType.Text;
			template.FieldSource = FieldSource.GPS;
			return template;
		}

		/// <summary>
		/// Read-only and filled from the Fingerprint source, with no external app.
		/// </summary>
		public static FieldTemplate FingerprintTemplateField ()
		{
			var template = DefaultTemplate ();
			template.Title = "Fingerprint";
			template.ReadOnly = true;
			template.FieldType = FieldType.Location;
			template.FieldSource = FieldSource.Fingerprint;
			return template;
		}

		/// <summary>
		/// Built directly instead of from DefaultTemplate, so TemplateFieldID, Hidden, ReadOnly,
		/// DefaultValue, Placeholder, MinNumber and MaxNumber keep their type defaults; its five
		/// options carry ValueIDs 1 to 5, matching the number in each label.
		/// </summary>
		public static FieldTemplate ComboBoxTemplateField ()
		{
			var template = new FieldTemplate () {
				Title = "Combobox",
				
				Mandatory = true,
				FieldType = FieldType.Location,
				FieldSource = FieldSource.Fingerprint,
				ComboValues = new List<ComboValue> (){
					new ComboValue (){ Value = "Option 1", ValueID = 1 },
					new ComboValue (){ Value = "Option 2", ValueID = 2 },
					new ComboValue (){ Value = "Option 3", ValueID = 3 },
					new ComboValue (){ Value = "Option 4", ValueID = 4 },
					new ComboValue (){ Value = "Option 5", ValueID = 5 }          
				}
			};
			return template;
		}

		/// <summary>
		/// A read-only text field filled from the Signature source, with no external app.
		/// </summary>
		public static FieldTemplate SignatureTemplateField ()
		{
			var template = DefaultTemplate ();
			template.Title = "Signature Capture";
			template.ReadOnly = true;
			template.FieldType = FieldType.Text;
			template.FieldSource = FieldSource.Signature;
			return template;
		}



		#endregion

		/// <summary>
		/// The user must not be null, since its Nome is read for the endpoint user. The lifetime is
		/// one minute from local time, so a session built at 10:00 expires at 10:01. Operations are
		/// not refreshed, and the endpoint uses basic auth without SSL.
		/// </summary>
		public static Session MockSession (User user)
		{
			return new Session () {
				User = user,
				SessionToken = "TokenDeMockData",
				ApplicationTimeToLive = DateTime.Now.AddMinutes (1),
				RefreshOperations = false,
				OperationsEndPoint = new EndPoint (){
					Url = "url endpoint de mockdata",
					UseSSL = false,
					User = user.Nome,
					Password = "passsword?????",
					AuthType = AuthType.Basic
				}
			};

		}
	
	}





}
