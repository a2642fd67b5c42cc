/*
 * Marks an external-app component that exposes a BarCodeReaderComponent.
 */
using PrideFen.Core.Forms.FormInputs.FormComponents;
using PrideFen.Core.Models;

namespace PrideFen.Core.Forms.FormInputs.ComponentsInterfaces
{
    public interface IBarCodeReaderComponent : IExternalAppComponent
    {
        BarCodeReaderComponent BarCodeReaderComponent { get; }
    }
}
