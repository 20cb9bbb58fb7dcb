/*
 * Inherits every field of UnsubscribeRequest and adds none, as a separate type.
 */
namespace Torbero.Domain.Models.Neighborhood
{
    public class RemoveSubscriberRequest : UnsubscribeRequest
    {
    }
}
