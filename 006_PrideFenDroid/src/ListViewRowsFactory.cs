/*
 * Builds the Android views for form input rows by dispatching each input template to a builder for
 * its concrete type. GetView and GetGroupedInputView inflate a group layout, and
 * GetSimpleInputView creates one child row per template. Each builder inflates a layout, wraps it
 * in a row holder that binds the title, error and value widgets, and wires widget events back to
 * the template's values and commands. GetSimpleInputView then subscribes to the template's
 * conditional visibility and readability events so the row stays in sync. ConfigureEditText,
 * ConfigureCombox and GetKeyboardType translate field template settings such as placeholder,
 * read-only and field type into widget state.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using FFImageLoading.Views;
using PrideFen.Core.Forms;
using PrideFen.Core.Forms.FormInputs;
using PrideFen.Core.Forms.FormInputs.ComponentsInterfaces;
using PrideFen.Core.Models.EForms.FieldGroups.Fields;
using PrideFen.Core.Services;
using PrideFen.Droid.CustomViews;
using PrideFen.Droid.CustomViews.InputEntryViews;
using Android.Text.Method;
using Android.Util;
using Android.Provider;
using System.Threading.Tasks;

namespace PrideFen.Droid
{
	public static class ListViewRowsFactory
	{
		/// <summary>
		/// Entry point for one group row. An input group with no templates is rejected with an
		/// exception rather than producing an empty group view.
		/// </summary>
		public static View GetView( InputGroup inputRow, LayoutInflater layoutInflater, out GroupRow groupRow, Context context )
		{
			View viewToReturn = null;
			groupRow = new GroupRow( inputRow );

			if( inputRow.InputTemplates.Count > 0 )
			{
				// GetGroupedInputView assigns groupRow again through its out parameter, so the
				// caller receives the holder whose title and error views come from the inflated
				// group layout, not the one created above.
				viewToReturn = GetGroupedInputView( inputRow, out groupRow, layoutInflater, context );
			}
            else
            {
                throw new Exception("trying to create a view for a input group but inputs are empty");
            }
            return viewToReturn;
		}
		/// <summary>
		/// Picks a builder by the runtime type of the template and falls back to GetInputDefault
		/// for any type not listed. After building, it attaches the conditional visibility and
		/// readability handlers, so every child row gets them whatever its type.
		/// </summary>
		public static View GetSimpleInputView( InputTemplate inputInput, LayoutInflater layoutInflater, Context context )
		{
			View viewToReturn = null;
			if( inputInput is BarCodeInput )
			{
				viewToReturn = GetInputView( inputInput as BarCodeInput, layoutInflater, context );
            }
			else if( inputInput is ComboBoxInput )
			{
				viewToReturn = GetInputView( inputInput as ComboBoxInput, layoutInflater, context );
			}
			else if( inputInput is DateInput )
			{
				viewToReturn = GetInputView( inputInput as DateInput, layoutInflater, context );
            }
            else if (inputInput is TextInput)
            {
                viewToReturn = GetInputView(inputInput as TextInput, layoutInflater, context);
            }
            else if (inputInput is ImageCaptureInput)
            {
                viewToReturn = GetInputView(inputInput as ImageCaptureInput, layoutInflater, context);
            }
            else if (inputInput is SignatureInput)
            {
                viewToReturn = GetInputView(inputInput as SignatureInput, layoutInflater, context);
            }
            else if (inputInput is FingerprintReaderInput)
            {
                viewToReturn = GetInputView(inputInput as FingerprintReaderInput, layoutInflater, context);
            }
            else if (inputInput is LocationInput)
            {
                viewToReturn = GetInputView(inputInput as LocationInput, layoutInflater, context);

            }
            else
            {
                viewToReturn = GetInputDefault(inputInput, layoutInflater, context);
            }
            // Called before the two handlers below are attached.
            inputInput.ResetConditionalChangedEvents();
            inputInput.ConditionalVisibleChanged += (sender, b) =>
            {
                bool conditionalVisibility = inputInput.ConditionalVisibility;
                // Gone rather than Invisible, so a hidden row also gives up its space in the
                // group's LinearLayout.
                viewToReturn.Visibility = conditionalVisibility ? ViewStates.Visible : ViewStates.Gone;
            };
            inputInput.ConditionalReadabilityChanged += (sender, b) =>
            {
                // The readability change is marshalled onto the UI thread through the current
                // activity before the view's alpha is touched; the visibility handler above sets
                // Visibility directly.
                App.CurrentActivity.RunOnUiThread(() =>
                {
                    // 0.6 is the same dim level the group builder uses for read-only fields, so
                    // unreadable and read-only rows look alike.
                    viewToReturn.Alpha = inputInput.ConditionalReadability ? 1.0f : .6f;
                });
            };
            // Applies the current visibility once at build time; the handler above only reacts to
            // later changes.
            viewToReturn.Visibility = inputInput.ConditionalVisibility ? ViewStates.Visible : ViewStates.Gone;
            return viewToReturn;
        }
		private static View GetGroupedInputView( InputGroup inputGroup, out GroupRow groupRowHolder,LayoutInflater  layoutInflater, Context context )
		{
			// Inflated with no parent, so the caller is responsible for attaching the returned
			// view to its list.
			View  retView = layoutInflater.Inflate( Resource.Layout.list_item_group, null );
			var inputGrid = retView.FindViewById<LinearLayout>( Resource.Id.inputGroup );

			groupRowHolder = new GroupRow( inputGroup );
			groupRowHolder.TitleTextView = inputGrid.FindViewById<TextView>( Resource.Id.textAboveInputsTitle );
			groupRowHolder.ErrorTextView = inputGrid.FindViewById<TextView>( Resource.Id.errorTextView );

			try
			{
				// Children are added in the order of InputTemplates, which sets the on-screen
				// order of fields in the group.
				foreach (var template in inputGroup.InputTemplates)
				{
                    View insideView = GetSimpleInputView(template, layoutInflater, context);
                    // The tag lets code that only holds the child view find the template it was
                    // built for.
                    insideView.Tag = new InputTemplateHolder( template );
                    if (template.FieldTemplate.ReadOnly)
                    {
                        insideView.Alpha = 0.6f;
                    }
					inputGrid.AddView( insideView );
				}
			}
			catch (Exception e)
			{
				var s = e.Message;
			}
			return retView;
		}
        /// <summary>
        /// Bar code rows bind a LinearLayout that the holder fills in InitList, after the error and
        /// title texts are set.
        /// </summary>
        public static View GetInputView(BarCodeInput input, LayoutInflater layoutInflater, Context context )
        {
            //Important: The reuse of the row when the orientation of the phone changes is disabled. This is needed because the row needs to have a reference to the current form activity in order to invoke the signature canvas
			var view = GetFromPool(typeof(BarCodeRow)) ?? layoutInflater.Inflate( Resource.Layout.list_item_entry_barcode, null );
			var holder = new BarCodeRow(input){
	            TitleTextView = view.FindViewById<TextView>( Resource.Id.textAboveInputsTitle ),
	            ErrorTextView = view.FindViewById<TextView>( Resource.Id.errorTextView ),
	            ListLayout = view.FindViewById<LinearLayout>( Resource.Id.inputRow )
            };

            holder.ErrorTextView.Text = input.ErrorMessage;
            holder.TitleTextView.Text = input.Title ?? "";
			holder.InitList();

			return view;
        }
           
        /// <summary>
        /// The same template object is passed both as the input and, through the cast, as its image
        /// component interface used for the photo limit.
        /// </summary>
        public static View GetInputView( ImageCaptureInput input, LayoutInflater layoutInflater, Context context )
        {
            var componentInterface = input as IImageComponent;
            //Important: The reuse of the row when the orientation of the phone changes is disabled. This is needed because the row needs to have a reference to the current form activity in order to invoke the signature canvas
            var view = GetFromPool(typeof(ImageCaptureRow)) ?? layoutInflater.Inflate(Resource.Layout.list_item_entry_imageCapture, null);

            var holder = new ImageCaptureRow(input, componentInterface)
            {
                
                TitleTextView = view.FindViewById<TextView>(Resource.Id.textAboveInputsTitle),
                TitleSubTextView = view.FindViewById<TextView>(Resource.Id.textBelowInputsTitle),
                ValueEditText = view.FindViewById<EditText>(Resource.Id.inputRow),
                ErrorTextView = view.FindViewById<TextView>(Resource.Id.errorTextView),
                ReadButton = view.FindViewById<Button>(Resource.Id.inputReadButton),
                ImageGallery = view.FindViewById<HorizontalListView>(Resource.Id.inputImageGallery)
            };

            holder.ErrorTextView.Text = input.ErrorMessage;
            holder.TitleTextView.Text = input.Title ?? "";

            // A limit of zero adds no subtitle; any other value is shown through a localized label
            // formatted with the limit.
            if( componentInterface.ImageComponent.MaxNumberPhotos != 0)
            {
				holder.TitleSubTextView.Text = ServiceManager.NewLocalizationService.GetTextFor( LocalizationConstants.LC.label_number_of_ptotos, componentInterface.ImageComponent.MaxNumberPhotos  );
            }

            holder.ReadButton.Click += (sender, e) =>
            {
                // -1 is passed because the read button is not tied to a gallery slot, unlike the
                // gallery clicks below, which pass their position.
                input.ReadCommand.Execute(-1);
            };


            // The gallery may be missing from the layout, so the click handler is only attached
            // when it was found.
            if( holder.ImageGallery != null )
                holder.ImageGallery.ItemClick += (sender, e) =>
                {
                    // Tapping a placeholder slot starts a capture for that position, while tapping
                    // an existing image opens the options for it.
                    if (holder.GalleryAdapter.GetItem(e.Position).IsPlaceholder)
                    {
                        input.ReadCommand.Execute(e.Position);
                    }
                    else
                    {
                        input.ShowOptionCommand.Execute(e.Position);
                    }
                };

            holder.UpdateImageGallery();
         
            return view;
        }

        /// <summary>
        /// Combo rows build their item list from the field template's combo values plus a
        /// placeholder entry, then hand the spinner setup to ConfigureCombox.
        /// </summary>
        public static View GetInputView(ComboBoxInput input, LayoutInflater layoutInflater, Context context)
        {
			ComboBoxRow holder;
            //Important: The reuse of the row when the orientation of the phone changes is disabled. This is needed because the row needs to have a reference to the current form activity in order to invoke the signature canvas
			var view = GetFromPool(typeof(ComboBoxRow)) ?? layoutInflater.Inflate(Resource.Layout.list_item_entry_combo, null);

            var options = input.ComboBoxFieldTemplate.ComboValues;

            holder = new ComboBoxRow( input )
            {
	            TitleTextView = view.FindViewById<TextView>( Resource.Id.textAboveInputsTitle ),
	            ErrorTextView = view.FindViewById<TextView>( Resource.Id.errorTextView ),
	            Spinner = view.FindViewById<Spinner>( Resource.Id.inputSpinner ),
	            ImageGallery = view.FindViewById<HorizontalListView>( Resource.Id.inputImageGallery )
	        };
            holder.ErrorTextView.Text = input.ErrorMessage;
            holder.TitleTextView.Text = input.Title ?? "";
            
			var spinner = holder.Spinner;
            // Null option values become empty strings so the adapter never holds a null item.
            var inputOption = options.Select(option => option.Value ?? "").ToList();
			// Inserting the placeholder at index 0 shifts every real option by one;
			// ConfigureCombox relies on this when mapping spinner positions back to ComboValues.
			inputOption.Insert( 0, input.FieldTemplate.Placeholder );

			ArrayAdapter<string> dataAdapter = new ArrayAdapter<string>( context, Resource.Layout.custom_spinner_text_view , inputOption );
            dataAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
           
            ConfigureCombox( spinner, input, dataAdapter );

            //Image component
            if (input.ImageComponent != null)
            {
                if (holder.ImageGallery != null)
                    holder.ImageGallery.ItemClick += (sender, e) =>
                    {
                        if (holder.GalleryAdapter.GetItem(e.Position).IsPlaceholder)
                        {
                            input.ReadCommand.Execute(e.Position);
                        }
                        else
                        {
                            input.ShowOptionCommand.Execute(e.Position);
                        }
                    };

                holder.UpdateImageGallery();
            }

			// This handler runs in addition to the one attached in ConfigureCombox, and hides the
			// gallery on selection when the field has no image component.
			spinner.ItemSelected += (sender, e) =>
            {
                if (input.ImageComponent == null && holder.ImageGallery != null )
                {
                    holder.ImageGallery.Visibility = ViewStates.Gone;
                }
            };

            return view;
        }

        /// <summary>
        /// Date rows fill their list through InitList after any default value has been written into
        /// the template.
        /// </summary>
        public static View GetInputView(DateInput input, LayoutInflater layoutInflater, Context context )
		{
			// Important: The reuse of the row when the orientation of the phone changes is disabled. This is needed because the row needs to have a reference to the current form activity in order to invoke the signature canvas
			var view = GetFromPool(typeof(DatePickerRow)) ?? layoutInflater.Inflate(Resource.Layout.list_item_entry_datepicker, null);
			var holder = new DatePickerRow(input){
	            TitleTextView = view.FindViewById<TextView>( Resource.Id.textAboveInputsTitle ),
	            ErrorTextView = view.FindViewById<TextView>( Resource.Id.errorTextView ),
	            ListView = view.FindViewById<ExpandedListView>( Resource.Id.inputRow )
			};
			holder.ErrorTextView.Text = input.ErrorMessage;
			holder.TitleTextView.Text = input.Title;
			// The default is applied when Values is null or empty, and it is stored at index 0
			// before InitList so the list shows it.
			if( (input.Values == null || input.Values.Count == 0) && !string.IsNullOrEmpty(input.FieldTemplate.DefaultValue))
            {
                input.SetValue(input.FieldTemplate.DefaultValue, 0);
            }
			holder.InitList();
			return view;
		}

        /// <summary>
        /// Text templates are split by field type: Logic fields go to GetLogicView and every other
        /// type goes to GetTextView.
        /// </summary>
        public static View GetInputView(TextInput template, LayoutInflater layoutInflater, Context context )
        {
            // Logic fields are shown as logic rows and are never given the plain text entry
            // layout.
            if (template.FieldTemplate.FieldType == FieldType.Logic)
            {
                return GetLogicView(template, layoutInflater, context);
            }
            return GetTextView(template, layoutInflater, context);
        }

        public static View GetTextView(TextInput template, LayoutInflater layoutInflater, Context context )
        {
            //Important: The reuse of the row when the orientation of the phone changes is disabled. This is needed because the row needs to have a reference to the current form activity in order to invoke the signature canvas
			var view = GetFromPool(typeof(TextInputRow)) ?? layoutInflater.Inflate(Resource.Layout.text_input_entry_view, null);
			var holder = new TextInputRow(template)
			{
				TitleTextView = view.FindViewById<TextView>(Resource.Id.textAboveInputsTitle),
				ErrorTextView = view.FindViewById<TextView>(Resource.Id.errorTextView),
                ListView = view.FindViewById<ExpandedListView>(Resource.Id.inputRow),
                RowIconTextImageView = view.FindViewById<ImageView>(Resource.Id.inputTextRowIcon)
                };

            holder.ErrorTextView.Text = template.ErrorMessage;
            holder.TitleTextView.Text = template.Title ?? "";

			// Sets the template for each entry row
            var defaultIconResource = Resource.Drawable.text_field;
            // Field types not listed here, such as Decimal or Money, keep the plain text_field
            // icon chosen above.
            switch (template.FieldTemplate.FieldType)
            {
                case FieldType.Number:
                case FieldType.PasswordNumber:
					defaultIconResource = Resource.Drawable.text_field_number;
                    break;
                case FieldType.Phone:
                case FieldType.Barcode:
					defaultIconResource = Resource.Drawable.text_field;
					break;
                case FieldType.Email:
                    defaultIconResource = Resource.Drawable.text_field_mail;
                    break;
                case FieldType.Text:
					defaultIconResource = Resource.Drawable.text_field_multiline;
					break;
            }

            holder.RowIconTextImageView.SetImageResource(defaultIconResource);
            // Only a null Values list takes the default here; an empty list stays empty, unlike
            // the date row's check.
            if ( (template.Values == null ) && !string.IsNullOrEmpty(template.FieldTemplate.DefaultValue))
            {
                template.SetValues(template.FieldTemplate.DefaultValue);
            }
            holder.InitList();
			return view;
		}
        /// <summary>
        /// Location fields reuse the bar code entry layout and BarCodeRow holder, but bind a single
        /// EditText through ConfigureEditText instead of building a list.
        /// </summary>
        private static View GetInputView(LocationInput template, LayoutInflater layoutInflater, Context context)
        {
            var view = layoutInflater.Inflate(Resource.Layout.barcode_entry_view, null);

            var holder = new BarCodeRow(template)
            {
                TitleTextView = view.FindViewById<TextView>(Resource.Id.textAboveInputsTitle),
                ErrorTextView = view.FindViewById<TextView>(Resource.Id.errorTextView),
                ValueEditText = view.FindViewById<EditText>(Resource.Id.inputRow)
            };

            holder.ErrorTextView.Text = template.ErrorMessage;

            ConfigureEditText(holder.ValueEditText, template);
            return view;
        }
        /// <summary>
        /// Builds a LogicRow over the logic entry layout; its list is filled through InitList like
        /// the text row.
        /// </summary>
        public static View GetLogicView(TextInput template, LayoutInflater layoutInflater, Context context )
        {
            //Important: The reuse of the row when the orientation of the phone changes is disabled. This is needed because the row needs to have a reference to the current form activity in order to invoke the signature canvas
            var view = GetFromPool(typeof(TextInputRow)) ?? layoutInflater.Inflate(Resource.Layout.logic_input_entry_view, null);
            var holder = new LogicRow(template)
            {
                TitleTextView = view.FindViewById<TextView>(Resource.Id.textAboveInputsTitle),
                ErrorTextView = view.FindViewById<TextView>(Resource.Id.errorTextView),
                ListView = view.FindViewById<ExpandedListView>(Resource.Id.inputRow),
               };

            holder.ErrorTextView.Text = template.ErrorMessage;
            holder.TitleTextView.Text = template.Title ?? "";
            holder.InitList();
            return view;
        }
        /// <summary>
        /// Signature rows pass the template both as input and as its signature component, and show
        /// the current signature through UpdateImageGallery.
        /// </summary>
        public static View GetInputView( SignatureInput input, LayoutInflater layoutInflater, Context context )
		{
			// Important: The reuse of the row when the orientation of the phone changes is disabled. This is needed because the row needs to have a reference to the current form activity in order to invoke the signature canvas
			var view = GetFromPool(typeof(SignatureRow)) ?? layoutInflater.Inflate(Resource.Layout.signature_entry_view, null);

			var componentInterface = input as ISignatureComponent;
			var holder = new SignatureRow( input, componentInterface )
            {
	            TitleTextView = view.FindViewById<TextView>( Resource.Id.textAboveInputsTitle ),
	            ErrorTextView = view.FindViewById<TextView>( Resource.Id.errorTextView ),
	            ReadButton = view.FindViewById<Button>( Resource.Id.inputReadButton ),

	            ImageView = view.FindViewById<ImageView>( Resource.Id.inputImageGallery )
            };

            holder.ErrorTextView.Text = input.ErrorMessage;
            holder.TitleTextView.Text = input.Title ?? "";
            holder.UpdateImageGallery();
            return view;
		}
		/// <summary>
		/// The fingerprint row has no read button: the whole row view is clickable.
		/// </summary>
		public static View GetInputView( FingerprintReaderInput input, LayoutInflater layoutInflater, Context context )
		{
			var componentInterface = input as IFingerprintReaderComponent;

			// Important: The reuse of the row when the orientation of the phone changes is disabled. This is needed because the row needs to have a reference to the current form activity in order to invoke the signature canvas
			var view = GetFromPool(typeof(PrideFen.Droid.CustomViews.InputEntryViews.FingerprintRow)) ?? layoutInflater.Inflate(Resource.Layout.fpentryview, null);

            var holder = new PrideFen.Droid.CustomViews.InputEntryViews.FingerprintRow(input, componentInterface){
	            TitleTextView = view.FindViewById<TextView>( Resource.Id.textAboveInputsTitle )
            };
            holder.TitleTextView.Text = input.Title ?? "";
			// The error view and icon are bound after the holder is constructed instead of in its
			// initializer.
			holder.ErrorTextView = view.FindViewById<TextView>( Resource.Id.errorTextView );
			holder.ErrorTextView.Text = input.ErrorMessage;

			holder.RowIconTextImageView = view.FindViewById<ImageView>( Resource.Id.inputTextRowIcon );
			holder.RowIconTextImageView.SetImageResource( PrideFen.Droid.Resource.Drawable.ic_fprint_enroll_o );

			view.Click += (sender, args) =>
			{
				// The configured process type of the reader component is passed to the read
				// command, so the command knows which fingerprint operation to run.
				input.ReadCommand.Execute(input.FingerprintReaderComponent.Configuration.ProcessType);
            };

			return view;
		}
        /// <summary>
        /// Fallback for template types GetSimpleInputView does not recognise: it shows a fixed
        /// title and binds no value widgets.
        /// </summary>
        public static View GetInputDefault(InputTemplate inputField, LayoutInflater layoutInflater, Context context )
		{
			//Important: The reuse of the row when the orientation of the phone changes is disabled. This is needed because the row needs to have a reference to the current form activity in order to invoke the signature canvas
			View view = GetFromPool(typeof(TextInputRow)) ?? layoutInflater.Inflate(Resource.Layout.text_input_entry_view, null);
			var holder = new TextInputRow( inputField)
			{
				TitleTextView = view.FindViewById<TextView>(Resource.Id.textAboveInputsTitle)
			};
            holder.TitleTextView.Text = "Not mapped form";
			return view;
		}

        /// <summary>
        /// Always returns null, so every builder that calls it inflates a fresh layout.
        /// </summary>
        private static View GetFromPool(Type type )
		{
			return null;
        }
        /// <summary>
        /// Maps a field type to the soft keyboard class. For example, Money gives ClassNumber with
        /// NumberFlagDecimal, so a decimal point can be typed, while Number gives digits only;
        /// unlisted types fall to plain text.
        /// </summary>
        public static InputTypes GetKeyboardType(FieldTemplate fieldTemplate)
        {
            switch (fieldTemplate.FieldType)
            {
                case FieldType.Simple:
                case FieldType.Phone:
                case FieldType.Barcode:
                case FieldType.Link:
                    return InputTypes.ClassText;
                case FieldType.PasswordText:
                    return InputTypes.ClassText | InputTypes.TextVariationPassword;
                case FieldType.Number:
                    return InputTypes.ClassNumber;
                case FieldType.Decimal:
                case FieldType.Money:
                    return InputTypes.ClassNumber | InputTypes.NumberFlagDecimal;
                case FieldType.PasswordNumber:
                    return InputTypes.ClassNumber | InputTypes.NumberVariationPassword;
                default:
                    return InputTypes.ClassText;
            }
        }
        /// <summary>
        /// Binds one EditText to a template: placeholder as hint, first stored value or the field
        /// default as text, and every text change written back to the template.
        /// </summary>
        public static void ConfigureEditText(EditText editText, InputTemplate inputTemplate )
        {
            FieldTemplate templateInput = inputTemplate.FieldTemplate;
            editText.Hint = templateInput.Placeholder ?? "";

            // The value is read before the default is stored, so for an empty field the text comes
            // from the default on the right of the ?? below.
            var value = ( inputTemplate.Values != null && inputTemplate.Values.Count > 0 ) ? inputTemplate.Values[0] : null;
            if( value == null && !string.IsNullOrEmpty( inputTemplate.FieldTemplate.DefaultValue))
            {
                inputTemplate.SetValues(inputTemplate.FieldTemplate.DefaultValue);
            }
            editText.Text = value ?? inputTemplate.FieldTemplate.DefaultValue;
            editText.TextChanged += ( sender, e ) =>
            {
                // Input is trimmed first, so text made only of spaces clears the template's values
                // instead of storing blanks.
                var text = e.Text.ToString().Trim();
                if (string.IsNullOrEmpty(text))
                {
                    inputTemplate.ClearValues();
                }
                else
                {
                    inputTemplate.SetValues(text);
                }
            };
            editText.InputType = GetKeyboardType(templateInput);
            // Read-only fields are both disabled and made unfocusable, so the keyboard cannot open
            // on them.
            editText.Enabled = !templateInput.ReadOnly;
            editText.Focusable = !templateInput.ReadOnly;
            editText.FocusChange += (sender, args) =>
            {
                if (args.HasFocus )
                {
                    // Moves the cursor to the end of the existing text whenever the field gains
                    // focus.
                    editText.SetSelection(editText.Text.Length);
                }
            };
        }

        /// <summary>
        /// Configures the spinner so gaining focus opens its drop-down, preselects the stored
        /// value, and forwards user choices to the template's selection command.
        /// </summary>
        private static void ConfigureCombox( Spinner spinner, ComboBoxInput template, ArrayAdapter<String> adapter )
        {
			spinner.Focusable = true;
			spinner.FocusableInTouchMode = true;
            spinner.FocusChange += ( sender, args ) =>
            {
                if( args.HasFocus )
                {
                    spinner.PerformClick();
                }
            };
            
            FieldTemplate templateField = template.FieldTemplate;

            //Skipping first call
            bool firstTime = true;

            //Values
            string defaultValue = null;
            // Values[0] holds a ValueID as text; it is matched against each combo value's ValueID
            // to find the displayed label and to flag that entry as selected.
            if( template.Values != null && template.Values.Count > 0 )
            {
                defaultValue = templateField.ComboValues.FirstOrDefault( cv => cv.ValueID.ToString() == template.Values[0])?.Value;

                var defautComboValue = templateField.ComboValues.FirstOrDefault(cv => cv.ValueID.ToString() == template.Values[0]);
              
                if (defautComboValue != null)
                    defautComboValue.IsSelected = true;

                // The template's values are copied onto the field template so both refer to the
                // same selection.
                templateField.Values = template.Values;
            }



            spinner.Adapter =  adapter;
            // The prompt shows the selected label when one was found, otherwise the placeholder,
            // otherwise an empty string.
            spinner.Prompt = defaultValue ?? templateField.Placeholder ?? "";
            spinner.Enabled = !templateField.ReadOnly;

            spinner.ItemSelected += async ( sender, e ) =>
            {
                // The first ItemSelected event is ignored so that the spinner's initial selection
                // does not run the selection command.
                if( firstTime ) { firstTime = false; return;}

                // Spinner positions are offset by the placeholder. With three combo values the
                // adapter has four items: position 2 sends ComboValues[1], and position 0, the
                // placeholder, sends null to clear the choice.
                if (e.Position > 0)
                {
                    template.DidSeletecOptionCommand.Execute(templateField.ComboValues[ e.Position - 1 ]);
                }
                else
                {
                    template.DidSeletecOptionCommand.Execute( null );
                }

                //Focus after 100 ms
                await System.Threading.Tasks.Task.Delay(100);
                spinner.FocusSearch( FocusSearchDirection.Down )?.RequestFocus();

            };
            if( defaultValue != null )
            {
                // SelectedIndex is an index into the combo values, so one is added for the
                // placeholder; index 0 selects spinner position 1.
                int position = template.SelectedIndex();
                spinner.SetSelection( position + 1 );
            }
        }

        /// <summary>
        /// Binds a button as a value field: the click handler is attached, the text shows the first
        /// value or the placeholder, and text changes are written back to the template untrimmed.
        /// </summary>
        private static void ConfigureButton(Button button, InputTemplate inputTemplate, EventHandler clickEvent )
        {
            FieldTemplate templateInput = inputTemplate.FieldTemplate;

            button.Click += clickEvent;

            var value = (inputTemplate.Values != null && inputTemplate.Values.Count > 0) ? inputTemplate.Values[0] : null;
            button.Text = value ?? templateInput.Placeholder ?? "";
            button.Hint = templateInput.Placeholder ?? "";

            button.TextChanged += (sender, e) => {

                inputTemplate.SetValues(e.Text.ToString());
            };
            button.InputType = GetKeyboardType(templateInput);
            button.Enabled = !templateInput.ReadOnly;
        }
    }
}
