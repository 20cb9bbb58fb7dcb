/*
 * Account as shown in autocomplete. It carries the id, owners, parent owners, type name and
 * delegations inherited from DelegatableResource, plus alias, display name and image URI, all
 * appended to the base text by ToString.
 */
using Torbero.Domain.Models.Authorization;
using Torbero.Domain.Models.Contracts;
using System;
using System.Text;

namespace Torbero.Domain.Models.Autocomplete
{
    public class SuggestionAccount : DelegatableResource<int>, IIdentifiable, IIdentifiable<int>, INamed
    {
        public string Alias { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public Uri Image { get; set; } = null;

        public override string ToString()
        {
            var sB = new StringBuilder();
            sB.AppendLine(base.ToString());
            sB.AppendLine("Alias: " + Alias);
            sB.AppendLine("Name: " + Name);
            sB.AppendLine($"{nameof(Image)}: {Image}");

            return sB.ToString();
        }
    }
}
