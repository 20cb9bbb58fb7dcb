namespace Torbero.Domain.Models.Roster
{
    using System;
    using System.Text;

    // DO name objects to describe behavior.
    // AccountImageSource may eventually be responsible for calculating
    // a resource url based on business rules and state.

    public class AccountImageSource
    {
        /// <summary>
        /// Pairs an account Id with an image URI. Either may be unset, leaving AccountId 0 and
        /// ImageSourceUri null.
        /// </summary>
        public Uri ImageSourceUri { get; set; }

        public int AccountId { get; set; }

        public override string ToString()
        {
            var s = new StringBuilder();
            s.AppendLine(base.ToString());
            s.AppendLine($"{nameof(AccountId)}: {AccountId}");
            s.AppendLine($"{nameof(ImageSourceUri)} size: {ImageSourceUri}");
            return s.ToString();
        }
    }
}
