/*
 * Contact form payload holding sender name, email, phone, message, an SMS flag and lead source.
 */
using Torbero.Domain.Models.Crm;

namespace TORBERO.Mobile.Shared.Models
{
    public class ContactRequest
    {
        public bool sendSms { get; set; }
        public string email { get; set; }
        public string msg { get; set; }
        public string name { get; set; }
        public string phone { get; set; }
        public LeadSource leadSource { get; set; }
    }
}
