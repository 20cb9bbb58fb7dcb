/*
 * Public fields give a target for a push message: an aps alert, a notification title and body, and
 * string data pairs.
 */
using System.Collections.Generic;

namespace TORBERO.Mobile.Shared.Models
{
    public class DeserializableNotification
    {
        public Aps aps;
        public AndroidNotification notification;
        public Dictionary<string, string> data;
    }

    public class Aps
    {
        public string alert;
    }

    public class AndroidNotification
    {
        public string body;
        public string title;
    }
}
