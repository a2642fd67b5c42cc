/*
 * Carries a single connection string as an entity view model derived from the shared abstract
 * base.
 */
using System;

namespace Pridefen.Mobile.Business.ViewModels.Versions._18.DomainEntities
{
    /// <summary>
    /// Marcacao de camada
    /// </summary>
    public class VellabexDatabaseViewModel:VellabexEntityBaseViewModel
    {
        public VellabexDatabaseViewModel()
        { }

        public String ConnectionString { get; set; }
    }
}
