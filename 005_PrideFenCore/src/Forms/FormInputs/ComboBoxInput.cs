using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using PrideFen.Core.Forms.FormInputs.ComponentsInterfaces;
using PrideFen.Core.Forms.FormInputs.FormComponents;
using PrideFen.Core.Models;
using PrideFen.Core.Models.EForms.FieldGroups.Fields;
using PrideFen.Core.Models.EForms.Validations;

namespace PrideFen.Core.Forms.FormInputs
{
    /// <summary>
    /// Combo box field. Its value is the chosen option's ValueID as text. While an option is
    /// chosen, its regex pointers apply to other fields, its affected fields have their
    /// properties changed, and its shortcut opens an external app served by this input; choosing
    /// another option undoes all three first.
    /// </summary>
    public class ComboBoxInput : InputTemplate, IImageComponent, IBarCodeReaderComponent, IMrzReaderComponent, ISignatureComponent, IFingerprintReaderComponent
    {
        /// <summary>
        /// Message token the form listens to for undoing what a combo option did to a field.
        /// </summary>
        public const string RollbackComboBoxOptionsToken = "RollbackComboBoxOptions";

        private RelayCommand<ComboValue> _didSeletecOptionCommand;
        private RelayCommand<int> _readCommand;
        private RelayCommand<int> _showOptionCommand;

        public ComboBoxInput(FieldTemplate pFieldTemplate) : base(pFieldTemplate)
        {
            var selected = SelectedComboValue();
            if (selected != null)
            {
                selected.IsSelected = true;
            }
        }

        /// <summary>
        /// The template holding the options.
        /// </summary>
        public FieldTemplate ComboBoxFieldTemplate
        {
            get { return FieldTemplate; }
        }

        /// <summary>
        /// The components of the chosen option's shortcut; null when it has none of that kind.
        /// </summary>
        public ImageComponent ImageComponent { get; private set; }
        public BarCodeReaderComponent BarCodeReaderComponent { get; private set; }
        public MrzReaderComponent MrzReaderComponent { get; private set; }
        public SignatureComponent SignatureComponent { get; private set; }
        public FingerprintReaderComponent FingerprintReaderComponent { get; private set; }

        /// <summary>
        /// Chooses an option; null clears the choice.
        /// </summary>
        public RelayCommand<ComboValue> DidSeletecOptionCommand
        {
            get { return _didSeletecOptionCommand ?? (_didSeletecOptionCommand = new RelayCommand<ComboValue>(SelectOption)); }
        }

        /// <summary>
        /// Opens the chosen option's app again; for photos, -1 takes every photo and any other
        /// position retakes that one.
        /// </summary>
        public RelayCommand<int> ReadCommand
        {
            get { return _readCommand ?? (_readCommand = new RelayCommand<int>(Read)); }
        }

        /// <summary>
        /// Opens the gallery at the photo in the given position.
        /// </summary>
        public RelayCommand<int> ShowOptionCommand
        {
            get { return _showOptionCommand ?? (_showOptionCommand = new RelayCommand<int>(p => ImageComponent?.ShowGallery(p))); }
        }

        /// <summary>
        /// Index of the chosen option in ComboValues, or -1.
        /// </summary>
        public int SelectedIndex()
        {
            var selected = SelectedComboValue();
            return selected == null ? -1 : FieldTemplate.ComboValues.IndexOf(selected);
        }

        /// <summary>
        /// The option whose ValueID is the first value, or null.
        /// </summary>
        public ComboValue SelectedComboValue()
        {
            if (FieldTemplate.ComboValues == null || Values == null || Values.Count == 0)
            {
                return null;
            }
            return FieldTemplate.ComboValues.FirstOrDefault(cv => cv.ValueID.ToString() == Values[0]);
        }

        /// <summary>
        /// Choosing the option already chosen opens its app again and changes nothing else.
        /// </summary>
        public void SelectOption(ComboValue pComboValue)
        {
            var previous = SelectedComboValue();
            if (pComboValue != null && previous == pComboValue)
            {
                RunShortcut(pComboValue.Shortcut);
                return;
            }

            if (previous != null)
            {
                previous.IsSelected = false;
                SendRegexPointers(previous, false);
                if (previous.AffectedFields != null)
                {
                    foreach (var affected in previous.AffectedFields)
                    {
                        Messenger.Default.Send(affected.FieldId, RollbackComboBoxOptionsToken);
                    }
                }
            }
            ClearComponents();

            if (pComboValue == null)
            {
                ClearValues();
                return;
            }

            pComboValue.IsSelected = true;
            SetValues(pComboValue.ValueID.ToString());
            SendRegexPointers(pComboValue, true);
            if (pComboValue.AffectedFields != null && pComboValue.AffectedFields.Count > 0)
            {
                Messenger.Default.Send(pComboValue.AffectedFields);
            }
            RunShortcut(pComboValue.Shortcut);
        }

        public void Read(int pPosition)
        {
            if (ImageComponent != null)
            {
                ImageComponent.CurrentPhoto = pPosition;
            }
            var shortcut = SelectedComboValue()?.Shortcut;
            if (shortcut?.ExternalApp != null)
            {
                LaunchExternalApp(shortcut.ExternalApp, null);
            }
        }

        /// <summary>
        /// Besides this field's own changes, returns the fields the chosen option changed, so
        /// that they are undone as well.
        /// </summary>
        public override List<int> RollBackComboboxChanges()
        {
            var result = base.RollBackComboboxChanges();
            var selected = SelectedComboValue();
            if (selected?.AffectedFields != null && selected.AffectedFields.Count > 0)
            {
                result = result ?? new List<int>();
                result.AddRange(selected.AffectedFields.Select(a => a.FieldId));
            }
            return result;
        }

        /// <summary>
        /// Puts the option's regex pointers on their fields, or takes them off.
        /// </summary>
        private static void SendRegexPointers(ComboValue pComboValue, bool pSet)
        {
            if (pComboValue.FieldValidationPointer == null)
            {
                return;
            }

            foreach (var pointer in pComboValue.FieldValidationPointer.OfType<VellabexValidationRegexPointerConfiguration>())
            {
                if (pSet)
                {
                    Messenger.Default.Send(new SetRegexToField { Validation = pointer });
                }
                else
                {
                    Messenger.Default.Send(new ClearRegexFromField { Validation = pointer });
                }
            }
        }

        /// <summary>
        /// Builds the component the shortcut's app needs and opens the app. A shortcut whose
        /// component cannot be built for this field opens nothing.
        /// </summary>
        private void RunShortcut(Shortcut pShortcut)
        {
            if (pShortcut?.ExternalApp?.ExternalAppID == null)
            {
                return;
            }

            if (!HasComponent())
            {
                try
                {
                    CreateComponent(pShortcut);
                }
                catch (Exception)
                {
                    ClearComponents();
                    return;
                }
            }

            if (ImageComponent != null)
            {
                ImageComponent.CurrentPhoto = -1;
            }
            LaunchExternalApp(pShortcut.ExternalApp, null);
        }

        private void CreateComponent(Shortcut pShortcut)
        {
            switch (pShortcut.ExternalApp.ExternalAppID.ToUpper())
            {
                case ExternalAppIDs.BarCodeDefault:
                case ExternalAppIDs.PDF417Default:
                case ExternalAppIDs.QRCodeDefault:
                    BarCodeReaderComponent = new BarCodeReaderComponent(pShortcut);
                    break;
                case ExternalAppIDs.ImageCaptureDefault:
                case ExternalAppIDs.FaceCaptureDefault:
                    if (FieldTemplate.Images == null)
                    {
                        FieldTemplate.Images = new List<Image>();
                    }
                    ImageComponent = new ImageComponent(pShortcut, FieldTemplate.FieldSource, FieldTemplate.Images, FieldTemplate.MinNumber,
                        FieldTemplate.MaxNumber, FieldTemplate.TemplateFieldID, FieldTemplate.WarningMessage);
                    ImageComponent.ValueChangedEvent += OnImagesChanged;
                    break;
                case ExternalAppIDs.SignatureCaptureDefault:
                    if (FieldTemplate.Images == null)
                    {
                        FieldTemplate.Images = new List<Image>();
                    }
                    SignatureComponent = new SignatureComponent(pShortcut, FieldTemplate);
                    break;
                case ExternalAppIDs.MRZDefault:
                    MrzReaderComponent = new MrzReaderComponent(pShortcut, FieldTemplate);
                    break;
                case ExternalAppIDs.FingerprintDefault:
                    FingerprintReaderComponent = new FingerprintReaderComponent(pShortcut, FieldTemplate);
                    break;
            }
        }

        private bool HasComponent()
        {
            return ImageComponent != null || BarCodeReaderComponent != null || MrzReaderComponent != null
                || SignatureComponent != null || FingerprintReaderComponent != null;
        }

        /// <summary>
        /// Drops the previous option's components; the images listed for it leave the template.
        /// </summary>
        private void ClearComponents()
        {
            if (ImageComponent != null)
            {
                ImageComponent.ValueChangedEvent -= OnImagesChanged;
                FieldTemplate.Images?.Clear();
            }
            ImageComponent = null;
            BarCodeReaderComponent = null;
            MrzReaderComponent = null;
            SignatureComponent = null;
            FingerprintReaderComponent = null;
        }

        private void OnImagesChanged(ObservableCollection<string> pImagesIds)
        {
            ImageCaptureInput.UpdateImages(FieldTemplate.Images, ImageComponent);
        }
    }
}
