/*
 * Tracks one email confirmation for a user name, with an access count, a creation time and an
 * optional completion time.
 */
using System;
using Torbero.Domain.Models.Contracts;

namespace Torbero.Domain.Models.Consumer
{
    public class EmailConfirmation : IIdentifiable<Guid>
    {
        /// <summary>
        /// Each new instance gets a fresh random Guid and the current UTC time unless a caller
        /// overwrites them.
        /// </summary>
        public Guid Id { get; set; } = Guid.NewGuid();

        public string UserName { get; set; } = string.Empty;

        public int AccessCount { get; set; }

        public DateTimeOffset Created { get; set; } = DateTimeOffset.UtcNow;

        public bool EmailConfirmed { get; set; }

        public DateTimeOffset? Completed { get; set; }
    }
}
