/*
 * Exercises account-related domain extensions. It covers how accounts and aliases become email
 * addresses, image URLs and search text, and which offices, user accounts and teams count as
 * public. It also covers how an override file root comes from configuration, and how listings,
 * offices and users turn into grouped autocomplete suggestions. It ends with reading an API
 * session id from headers and an action from a reflected service method. Each test builds small
 * models inline and also checks the throwing and logging paths for incomplete input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Torbero.Domain.Models;
using Torbero.Domain.Models.Api;
using Torbero.Domain.Models.Autocomplete;
using Torbero.Domain.Models.Contracts;
using Torbero.Domain.Models.RealEstate;
using Torbero.Domain.Models.Roster;
using Xunit;
using Address = Torbero.Domain.Models.RealEstate.Address;

namespace Torbero.Tests.Domain
{
    public class AccountTests
    {
        [Fact]
        public void AccountEmailAddressesImagesAndPublicVisibility()
        {
            // With no profile lookup, the address is the alias at a fixed domain; a null logger is
            // accepted when an address can be built.
            Assert.Equal("jdoe@realty.example", new Account { Type = AccountType.User, Alias = "jdoe" }.ToEmailAddress(null));
            // The quotes around the nickname are dropped, so the display name can stand unquoted
            // before the address in angle brackets.
            Assert.Equal("Jane JJ Doe <jdoe@realty.example>", new Account { Name = "Jane \"JJ\" Doe", Type = AccountType.User, Alias = "jdoe" }.ToDisplayEmailAddress(null));
            // The alias plus ".png" is resolved against the given base; the trailing slash on the
            // base keeps the account folder in the result.
            Assert.Equal("https://f.example/img/account/jdoe.png", new User { HasImage = true, Alias = "jdoe" }.CalculateImageUrl(new Uri("https://f.example/img/account/")).ToString());
            // An active office is public only for some office types: Sales passes and Vendor does
            // not.
            Assert.True(new Office { IsActive = true, OfficeType = new OfficeType { Id = (int)OfficeTypeId.Sales } }.IsPublic());
            Assert.False(new Office { IsActive = true, OfficeType = new OfficeType { Id = (int)OfficeTypeId.Vendor } }.IsPublic());
            Assert.False(new UserAccount().IsPublic());
            // A user account becomes public once it has at least one persona.
            Assert.True(new UserAccount { Personas = new List<PersonaSelection> { new PersonaSelection { Id = 1 } } }.IsPublic());
            Assert.False(new Team().IsPublic());
        }

        [Fact]
        public void EmailAddressRules_CompaniesNeedAnAddressOthersWarn()
        {
            // Companies, and users without an alias, throw instead of returning null.
            Assert.Throws<ArgumentException>(() => new Account { Type = AccountType.Company }.ToEmailAddress(null));
            Assert.Throws<ArgumentException>(() => new Account { Type = AccountType.User }.ToEmailAddress(null));
            var log = new AuthorizationTests.ListLogger();
            // An office with no address returns null and writes one warning to the given logger
            // instead of throwing.
            Assert.Null(new Account { Type = AccountType.Office }.ToEmailAddress(log));
            Assert.StartsWith("warn Missing profile email", Assert.Single(log.Lines));
            var profile = new Account { Type = AccountType.User, Alias = "jdoe", EmailAddresses = new[] { new EmailAddress { Email = "jane@home.example" } } };
            // getFromProfile makes the first profile email win over the alias-based address.
            Assert.Equal("jane@home.example", profile.ToEmailAddress(null, getFromProfile: true));
            // FromEmailAddress builds the same alias address for a team.
            Assert.Equal("jdoe@realty.example", new Account { Type = AccountType.Team, Alias = "jdoe" }.FromEmailAddress());
        }

        [Fact]
        public void SearchFieldValueStripsPunctuation()
        {
            // Periods and hyphens are removed and spaces kept, so "St. John-Smith" becomes "St
            // JohnSmith".
            Assert.Equal("St JohnSmith", new Account { Name = "St. John-Smith" }.ToSearchFieldValue());
            // Offices add their location, joined by " : "; the text ends with a separator and an
            // empty last field, since only City and Zip are set.
            Assert.Equal("Downtown : Seattle : 98101 : ", new Account { Name = "Downtown", Type = AccountType.Office, Location = new Location { City = "Seattle", Zip = "98101" } }.ToSearchFieldValue());
        }

        /// <summary>
        /// Configuration stub for the override-root helpers: the four file settings can be set, and
        /// every other member returns null or zero.
        /// </summary>
        class DomainConfig : IDomainConfig
        {
            public string BiConnectionString => null;
            public string TorberoConnectionString => null;
            public string ListingConnectionString => null;
            public string LogConnectionString => null;
            public string WarehouseConnectionString => null;
            public string ReferenceConnectionString => null;
            public string MobileReportingDbConnectionString => null;
            public string FileRootPath { get; set; }
            public Uri FileRootUri { get; set; }
            public Uri IconRootUri => null;
            public string FileAccessKey { get; set; }
            public string FilePrivateKey { get; set; }
            public string WebSiteDomain => null;
            public int? DefaultPropertyTrackerRosterId => null;
            public int ConsumerPasswordResetMinutes => 0;
            public int ConsumerEmailConfirmMinutes => 0;
            public int ConsumerPasswordResetLimit => 0;
            public string SchoolDataTableName => null;
        }

        [Fact]
        public void AccountAliasDomainEmailAndOverrideRoot()
        {
            // An alias is valid only with a Type set, and HasAccountId is false for an id of zero.
            var alias = new AccountAlias { AccountId = 5, Alias = "jdoe", Type = AccountType.User };
            // Alias addresses use a different domain from the one Account.ToEmailAddress uses.
            Assert.Equal("jdoe@brokerage.example", alias.ToDomainEmail());
            Assert.True(alias.IsValid());
            Assert.False(new AccountAlias { AccountId = 5, Alias = "jdoe" }.IsValid());
            Assert.False(new AccountAlias { AccountId = 0, Alias = "jdoe", Type = AccountType.User }.HasAccountId());
            // An empty alias cannot form an address, so it throws.
            Assert.Throws<ArgumentException>(() => new AccountAlias().ToDomainEmail());
            var config = new DomainConfig { FileRootUri = new Uri("https://f.example/root/"), FileRootPath = "bucket", FileAccessKey = "a", FilePrivateKey = "p" };
            // Both override helpers add the fixed "overrides" segment; the directory pairs it with
            // FileRootPath as the root.
            Assert.Equal("https://f.example/root/overrides", config.ToOverrideRootUri().ToString());
            Assert.Equal(("bucket", "overrides"), (config.ToOverrideRootDirectory().Root, config.ToOverrideRootDirectory().Path));
            // With only FileRootPath set, building the directory throws instead of returning a
            // partial one.
            Assert.Throws<ArgumentException>(() => new DomainConfig { FileRootPath = "bucket" }.ToOverrideRootDirectory());
        }

        [Fact]
        public void ListingOfficeAndUserSuggestions()
        {
            // ShowAddress is an int flag: 1 shows the street address and 0 swaps it for a fixed
            // placeholder.
            var listing = new Listing { ShowAddress = 1, MlsListingId = "77", ShortCode = 12, Location = new Torbero.Domain.Models.Geography.GeoPoint(47.5f, -122.25f), Address = new Address { Street = "1 Main St", City = "Seattle", State = "WA", Zip = "98101" } };
            Assert.Equal("1 Main St, Seattle, WA 98101", listing.ToSuggestionAddress());
            // The search text picks the prefix. When it equals ShortCode, the short-code form is
            // used, otherwise the MLS id; both add the street in brackets.
            Assert.Equal("MLS# 77 [1 Main St]", listing.ToSuggestion("x").Value);
            Assert.Equal("TORBERO# 12 [1 Main St]", listing.ToSuggestion("12").Value);
            // -122.25 is exactly representable as a float, so the cast to double compares exactly.
            Assert.Equal(-122.25, (double)listing.ToSuggestionListing().Longitude);
            listing.ShowAddress = 0;
            Assert.Equal("Undisclosed Address", listing.ToSuggestionAddress());
            var office = new Office { Id = 3, Alias = "dt", Name = "Downtown" }.ToSuggestion();
            Assert.Equal(AccountType.Office, office.ToAccountType());
            var user = new User { Id = 4, Alias = "jdoe", FirstName = "Jane", LastName = "Doe" }.ToSuggestion();
            // Suggestions are grouped by kind, with Offices ahead of Users even though the user
            // comes first in the input. A user's value is its first and last name.
            Assert.Equal(new[] { "Offices:Downtown", "Users:Jane Doe" }, new[] { user, office }.ToJQuerySuggestions(false).Select(s => s.Data.Group + ":" + s.Value));
        }

        [Fact]
        public void ApiSessionIdFromHeadersAndMethodTracking()
        {
            // The header name matches regardless of case, and a value that is not a GUID yields
            // null instead of throwing.
            var headers = new Dictionary<string, IEnumerable<string>> { { "x-apisession", new[] { "3f2504e0-4f89-11d3-9a0c-0305e82c3301" } } };
            Assert.Equal(new Guid("3f2504e0-4f89-11d3-9a0c-0305e82c3301"), headers.ToApiSessionId());
            Assert.Null(new Dictionary<string, IEnumerable<string>> { { "X-ApiSession", new[] { "junk" } } }.ToApiSessionId());
            var request = new HttpRequestMessage();
            request.Headers.Add("X-ApiSession", "3f2504e0-4f89-11d3-9a0c-0305e82c3301");
            // The same lookup works on the headers of an HttpRequestMessage.
            Assert.NotNull(request.ToApiSessionId());
            // The service name is the declaring type's name without "Service" ("UserService" gives
            // "User"); the method name comes from reflection and the user id from the context.
            var action = new ApiContext { UserId = 4 }.ToAction(typeof(UserService).GetMethod(nameof(UserService.Find)));
            Assert.Equal(("User", "Find", 4), (action.Service, action.Method, action.UserId));
            // ValidateAction keeps the action's own method name, "Find", even though a different
            // method is passed.
            Assert.Equal("Find", action.ValidateAction(typeof(AccountTests).GetMethod(nameof(ListingOfficeAndUserSuggestions))).Method);
            // A null action throws ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => ((ApiSessionAction)null).ValidateAction(null));
        }

        class UserService { public void Find() { } }
    }
}
