/*
 * Settings that the domain layer reads: connection strings for several databases, a file root path
 * and URIs with optional storage keys, the website domain, an optional default roster id, and
 * consumer password-reset and email-confirm windows in minutes. It also holds a password-reset
 * limit and a school data table name.
 */
using System.Diagnostics.CodeAnalysis;

namespace Torbero.Domain.Models.Contracts
{
    public interface IDomainConfig
    {
        string BiConnectionString { get; }
        string TorberoConnectionString { get; }
        string ListingConnectionString { get; }
        string LogConnectionString { get; }
        string WarehouseConnectionString { get; }
        string ReferenceConnectionString { get; }
        [Obsolete]string MobileReportingDbConnectionString { get; }
        string FileRootPath { get; }
        Uri FileRootUri { get; }
        Uri? IconRootUri { get; }
        string? FileAccessKey { get; }
        string? FilePrivateKey { get; }
        string WebSiteDomain { get; }
        int? DefaultPropertyTrackerRosterId { get; }
        int ConsumerPasswordResetMinutes { get; }
        int ConsumerEmailConfirmMinutes { get; }
        int ConsumerPasswordResetLimit { get; }
        string SchoolDataTableName { get; }
    }
}
