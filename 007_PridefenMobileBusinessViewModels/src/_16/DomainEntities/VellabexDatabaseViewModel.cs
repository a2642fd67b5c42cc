/*
 * Carries a database connection string as a base view model entity.
 */
namespace Pridefen.Mobile.Business.ViewModels.Versions._16.DomainEntities
{
    public class VellabexDatabaseViewModel : VellabexEntityBaseViewModel
    {
        public string ConnectionString { get; set; }
    }
}
