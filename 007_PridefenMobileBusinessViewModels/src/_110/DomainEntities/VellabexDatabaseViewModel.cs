/*
 * An entity view model holding one settable database connection string, with no DataContract
 * attributes of its own.
 */
namespace Pridefen.Mobile.Business.ViewModels.Versions._110.DomainEntities
{
    public class VellabexDatabaseViewModel : VellabexEntityBaseViewModel
    {
        public VellabexDatabaseViewModel() { }

        public string ConnectionString { get; set; }
    }
}
