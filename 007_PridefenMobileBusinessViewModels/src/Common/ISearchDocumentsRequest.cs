namespace Pridefen.Mobile.Business.ViewModels.Versions.Common
{
    /// <summary>
    /// Marker shared by the versioned document search requests.
    /// </summary>
    public interface ISearchDocumentsRequest
    {
    }
}
