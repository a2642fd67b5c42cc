/*
 * Declares a single read-write AcceptanceRules string for types that implement it.
 */
namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.OnDocuments
{
    public interface IVellabexOperationDocumentAcceptance
    {
        string AcceptanceRules { get; set; }
    }
}
