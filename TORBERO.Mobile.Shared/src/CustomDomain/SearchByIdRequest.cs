/*
 * Request body carrying an MLS listing id and a mode string, serialized as a data contract.
 */
using System.Runtime.Serialization;

namespace TORBERO.Mobile.Shared.CustomDomain
{
    [DataContract]
    public class SearchByIdRequest
    {
        [DataMember]
        public string MlsListingId { get; set; }
        [DataMember]
        public string Mode { get; set; }

        public SearchByIdRequest()
        {

        }
    }
}
