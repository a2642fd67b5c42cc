using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._16
{
    /// <summary>
    /// Classe base para ViewModels
    /// Todas as classes de viewmodel devem herdar desta classe 
    /// </summary>
    [DataContract]
    public abstract class VellabexEntityBaseViewModel
    {
    }
}
