namespace PrideFen.Core.Forms.FormInputs.ComponentsInterfaces
{
    /// <summary>
    /// An input that an external app can serve; ExternalAppAction hands it to the app's
    /// routine, which asks for the component interface it needs.
    /// </summary>
    public interface IExternalAppComponent
    {
    }
}
