using PrideFen.Core.Forms.FormInputs.FormComponents;
using PrideFen.Core.Models;
using PrideFen.Core.UseCases.BarCode;

namespace PrideFen.Core.Forms.FormInputs.ComponentsInterfaces
{
    /// <summary>
    /// Exposes the barcode reader part of an external app input.
    /// </summary>
    public interface IBarCodeReaderComponent : IExternalAppComponent
    {
        BarCodeReaderComponent BarCodeReaderComponent { get; }
    }
}
