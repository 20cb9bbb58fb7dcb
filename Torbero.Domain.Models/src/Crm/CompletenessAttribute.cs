/*
 * Property attribute whose weighting defaults to 1. Both the attribute and its weighting are
 * marked obsolete.
 */
using System;
using Newtonsoft.Json;

namespace Torbero.Domain.Models.Crm
{
    [Obsolete]
    [AttributeUsage(AttributeTargets.Property)]
    public class CompletenessAttribute : Attribute
    {
        public CompletenessAttribute()
        {
            Weighting = 1F;
        }

        [Obsolete]
        public float Weighting { get; set; }
    }
}
