/*
 * Public API models, plus an extension that maps a ConsumerUser to the ConsumerAccount shape. The
 * extension returns null for null input and otherwise carries over the user name, Guid, Id and
 * Profile.
 */
using System;
using System.Text;

using Torbero.Domain.Models.Consumer;

namespace Torbero.Domain.Models.Web.PublicApi
{
    public static class Extensions
    {
        /// <summary>
        ///     Converts <see cref="c:Torbero.Domain.Models.Consumer.ConsumerUser" /> to <see cref="c:Torbero.Domain.Models.Web.PublicApi.ConsumerAccount" />
        /// </summary>
        /// <param name="value"></param>
        /// <returns>Returns converted <see cref="c:Torbero.Domain.Models.Web.PublicApi.ConsumerAccount" /> value</returns>
        public static ConsumerAccount ToConsumerAccount(this ConsumerUser value)
        {
            if (value == null)
            {
                return null;
            }

            return new ConsumerAccount
            {
                UserName = value.UserName,
                Guid = value.Guid,
                Id = value.Id,
                Profile = value.Profile
            };
        }
    }

    public class BadRequestContent
    {
        public string message { get; set; } = string.Empty;
    }

    public class Broker
    {
        public Roster.Office Office { get; set; }
        /// <summary>
        /// Pairs a roster office with the user profile of a broker working there.
        /// </summary>
        public Roster.User Profile { get; set; }
    }

    public class ConsumerAccount : Contracts.IIdentifiable, Contracts.IGuid
    {
        public int Id { get; set; }

        /// <summary>
        /// The output begins with base.ToString(), which for this class is its full type name, then
        /// one line each for Id, Guid and UserName; Profile is left out.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine(base.ToString());
            sb.AppendLine($"{nameof(Id)}: {Id}");
            sb.AppendLine($"{nameof(Guid)}: {Guid}");
            sb.AppendLine("UserName: " + UserName);

            return sb.ToString();
        }

        /// <summary>
        /// These defaults give a new account an empty profile, an empty user name and an empty Guid
        /// rather than nulls.
        /// </summary>
        public ConsumerProfile Profile { get; set; } = new ConsumerProfile();
        public string UserName { get; set; } = string.Empty;
        public Guid Guid { get; set; } = Guid.Empty;
    }
}
