/*
 * Carries list ids, search terms and a flag for including system lists, all as plain arrays.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torbero.Domain.Models.Crm
{
    public class CampaignListReferences
    {
        public bool IncludeSystemLists { get; set; }
        public Guid[] ListIds { get; set; }
        public string[] SearchTerms { get; set; }
    }
}
