/*
 * Defines a form input row for fingerprint entry. Built from an input template through the
 * EFormInputRow base, it exposes an ImageView field for the row's icon. It keeps the concrete
 * fingerprint reader component taken from the interface passed in.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Media;
using PrideFen.Core.Forms.FormInputs;
using PrideFen.Core.Forms.FormInputs.FormComponents;
using PrideFen.Core.Forms.FormInputs.ComponentsInterfaces;
using PrideFen.Core.Services.Interfaces;

namespace PrideFen.Droid.CustomViews.InputEntryViews
{
    public class FingerprintRow : EFormInputRow
    {
        public ImageView RowIconTextImageView;


        private FingerprintReaderComponent _fingerprintReaderComponent { get; set; }
        private FingerprintReaderComponent FingerprintReaderComponent
        {
            get { return _fingerprintReaderComponent; }
            set { _fingerprintReaderComponent = value; }
        }

        public FingerprintRow(InputTemplate inputInput, IFingerprintReaderComponent iFingerprintReaderComponent) : base(inputInput)
        {
            // When the interface is null, the row has no reader component and the field stays
            // null.
            if (iFingerprintReaderComponent != null)
            {
                _fingerprintReaderComponent = iFingerprintReaderComponent.FingerprintReaderComponent;
            }
        }
    }
}
