/*
 * Holds the values sent when opening a session: application and API keys, a revision number,
 * device details such as OS version, user agent, form factor and installation id, and an optional
 * broker id.
 */
using System;
using System.Runtime.Serialization;

namespace TORBERO.Mobile.Shared.CustomDomain
{
    class SessionRequest
    {
        [DataMember]
        public Guid ApplicationKey { get; set; }
        [DataMember]
        public Guid ApiKey { get; set; }
        [DataMember]
        public int Revision { get; set; }
        [DataMember]
        public string OSVersion { get; set; }
        [DataMember]
        public string UserAgent { get; set; }
        [DataMember]
        public int FormFactor { get; set; }
        [DataMember]
        public string InstallationId { get; set; }
        [DataMember]
        public int? BrokerId { get; set; }

        public SessionRequest()
        {

        }
    }
}
