/*
 * Marks an external-app component that exposes a FingerprintReaderComponent.
 */
using PrideFen.Core.Forms.FormInputs.FormComponents;

namespace PrideFen.Core.Forms.FormInputs.ComponentsInterfaces
{
    public interface IFingerprintReaderComponent : IExternalAppComponent
    {
        FingerprintReaderComponent FingerprintReaderComponent { get; }
    }
}
