using System;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.DomainEntities.NotificationList
{
    /// <summary>
    /// Document identity for this contract version; the same shape is repeated for each version.
    /// </summary>
    public interface IVellabexDocumentId
    {
        /// <summary>
        /// Evrak GUID değeridir.
        /// </summary>
        Guid DocumentGuid { get; }
        /// <summary>
        /// Evrağın akıştaki benzersiz değeri.
        /// </summary>
        Guid DocumentProcessGuid { get; }
        /// <summary>
        /// Evrağın görseli.
        /// </summary>
        string DocumentSecureLocation { get; }
    }
}
