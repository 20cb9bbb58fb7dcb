/*
 * Data record for a registered API client, with Created set to the UTC time the instance is
 * created.
 */
using Torbero.Domain.Models.Contracts;
using System;

namespace Torbero.Domain.Models.Api
{
    public class ApiApp : IUnique, IIdentifiable<Guid>, INamed
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public DateTime Created { get; set; } = DateTime.UtcNow;
    }
}
