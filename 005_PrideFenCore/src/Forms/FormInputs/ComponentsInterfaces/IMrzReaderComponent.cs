/*
 * Marks an external-app component that exposes a MrzReaderComponent.
 */
using PrideFen.Core.Forms.FormInputs.FormComponents;

namespace PrideFen.Core.Forms.FormInputs.ComponentsInterfaces
{
    public interface IMrzReaderComponent : IExternalAppComponent
    {
        MrzReaderComponent MrzReaderComponent { get; }
    }
}
