using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels
{
    /// <summary>
    /// Identifier of a field in an external system, as carried by every version's field mapper.
    /// </summary>
    [DataContract]
    public class ExternalFieldIdViewModel
    {
    }
}
