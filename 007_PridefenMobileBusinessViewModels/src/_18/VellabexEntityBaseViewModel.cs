using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._18
{
    /// <summary>
    /// Classe base das entidades na camada ViewModels
    /// </summary>
    [DataContract]
    public abstract class VellabexEntityBaseViewModel
    {
    }
}
