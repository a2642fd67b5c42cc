/*
 * Marks an external-app component that exposes a SignatureComponent, which itself wraps an
 * ImageComponent.
 */
using PrideFen.Core.Forms.FormInputs.FormComponents;

namespace PrideFen.Core.Forms.FormInputs.ComponentsInterfaces
{
    public interface ISignatureComponent : IExternalAppComponent
    {
        SignatureComponent SignatureComponent { get; }
    }
}
