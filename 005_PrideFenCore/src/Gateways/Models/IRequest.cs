/*
 * Internal contract for request types that check themselves through Validate.
 */
namespace PrideFen.Core.Gateways.Models
{
    internal interface IRequest
    {
        void Validate();
    }
}
