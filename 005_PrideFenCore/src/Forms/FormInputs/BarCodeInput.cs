using System;
using GalaSoft.MvvmLight.Command;
using PrideFen.Core.Forms.FormInputs.ComponentsInterfaces;
using PrideFen.Core.Forms.FormInputs.FormComponents;
using PrideFen.Core.Models.EForms.FieldGroups.Fields;

namespace PrideFen.Core.Forms.FormInputs
{
    /// <summary>
    /// Field read with the barcode scanner, or typed in by hand, one value per row. A scan fills
    /// the row it was started from.
    /// </summary>
    public class BarCodeInput : InputTemplate, IBarCodeReaderComponent
    {
        private RelayCommand<int> _readCommand;
        private int _readPosition;

        public BarCodeInput(FieldTemplate pFieldTemplate) : base(pFieldTemplate)
        {
            BarCodeReaderComponent = pFieldTemplate.ExternalApp != null
                ? new BarCodeReaderComponent(pFieldTemplate)
                : new BarCodeReaderComponent(pFieldTemplate.Title, pFieldTemplate.FieldsToMap, pFieldTemplate.MaxElements, pFieldTemplate.SeparationToken, null);
            BarCodeReaderComponent.ValueChangedEvent += OnValueRead;
        }

        public BarCodeReaderComponent BarCodeReaderComponent { get; private set; }

        /// <summary>
        /// Starts a scan for the row at the given position.
        /// </summary>
        public RelayCommand<int> ReadCommand
        {
            get { return _readCommand ?? (_readCommand = new RelayCommand<int>(Read)); }
        }

        /// <summary>
        /// Set by the screen to let the user type the row at the given position.
        /// </summary>
        public Action<int> TriggerManualEdition { get; set; }

        /// <summary>
        /// The field's source picks the scanner format when the field names no known app.
        /// </summary>
        public void Read(int pPosition)
        {
            _readPosition = pPosition < 0 ? 0 : pPosition;

            Action<IExternalAppComponent> defaultAction;
            switch (FieldTemplate.FieldSource)
            {
                case FieldSource.QrCode:
                    defaultAction = ExternalAppAction.QRCodeDefault;
                    break;
                case FieldSource.Pdf417:
                    defaultAction = ExternalAppAction.PDF417Default;
                    break;
                default:
                    defaultAction = ExternalAppAction.BarCodeDefault;
                    break;
            }
            LaunchExternalApp(FieldTemplate.ExternalApp, defaultAction);
        }

        private void OnValueRead(string pValue)
        {
            if (pValue != null)
            {
                SetValue(pValue, _readPosition);
            }
        }
    }
}
