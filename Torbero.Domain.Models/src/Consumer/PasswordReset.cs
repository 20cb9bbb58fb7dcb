/*
 * Tracks one password reset for a user name, with an access count, a creation time and an optional
 * completion time.
 */
using System;
using Torbero.Domain.Models.Contracts;

namespace Torbero.Domain.Models.Consumer
{
    public class PasswordReset : IIdentifiable<Guid>
    {
        /// <summary>
        /// Each instance gets a fresh Guid and the current UTC time unless a caller overwrites
        /// them.
        /// </summary>
        public Guid Id { get; set; } = Guid.NewGuid();

        public string UserName { get; set; } = string.Empty;

        public int AccessCount { get; set; }

        public DateTimeOffset Created { get; set; } = DateTimeOffset.UtcNow;

        public DateTimeOffset? Completed { get; set; }
    }
}
