/*
 * Marks an external-app component that exposes the ImageComponent holding its photos.
 */
using PrideFen.Core.Forms.FormInputs.FormComponents;

namespace PrideFen.Core.Forms.FormInputs.ComponentsInterfaces
{
    public interface IImageComponent : IExternalAppComponent
    {
        ImageComponent ImageComponent { get; }
    }
}
