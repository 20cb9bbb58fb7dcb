using System.Runtime.Serialization;

namespace TORBERO.Mobile.Shared.CustomDomain
{
    /// <summary>
    /// The DataContract and DataMember attributes decide which members serialize; unmarked members
    /// are left out.
    /// </summary>
    [DataContract]
    public class LoginRequest
    {
        [DataMember]
        public string UserName { get; set; }
        [DataMember]
        public string Password { get; set; }
        // Indicates possible values to be added to the login response
        [DataMember]
        public int Flags { get; set; }

        /// <summary>
        /// A public parameterless constructor lets serializers create the object before filling its
        /// members.
        /// </summary>
        public LoginRequest()
        {

        }
    }
}
