/*
 * Fixed identifiers for the known client apps; static readonly fields, so every caller compares
 * against the same Guid values.
 */
using System;

namespace Torbero.Domain.Models.Api
{
    public static class ApiApps
    {
        public static readonly Guid AndroidAppId = new Guid("96AA7F4A-3994-4E70-9EFA-90A61EB521B5");
        public static readonly Guid IPadAppId = new Guid("63B36808-1DD2-4895-9FA6-EED378C34AD6");
        public static readonly Guid IPhoneAppId = new Guid("23E5D1D4-7AD1-4026-AC25-91986202C08E");
        public static readonly Guid PublicSiteAppId = new Guid("ECC166CA-BDA1-4ACC-B833-15746724411C");
    }
}
