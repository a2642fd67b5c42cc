namespace Pridefen.Mobile.Business.ViewModels.Versions.Common
{
    /// <summary>
    /// Marker shared by the versioned operation/document access rules.
    /// </summary>
    public interface IVellabexOpDocAccessRule
    {
    }
}
