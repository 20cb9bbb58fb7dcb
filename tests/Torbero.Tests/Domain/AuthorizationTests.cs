/*
 * Tests the authorizer and the resource-type helpers it relies on. The cases are direct ownership,
 * administrative and authorized types, parent owners, delegation between users, impersonation,
 * sharing scopes, and the denial path that logs and throws. The fixtures are a recording logger
 * and a Contact resource owned by user 1. The Contact type name is used in two forms: the plain
 * name, and the qualified form from ToQualifiedString that the delegation dictionaries use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torbero.Diagnostics.Logging;
using Torbero.Domain.Models.Authorization;
using Torbero.Domain.Models.Crm;
using Torbero.Domain.Models.Roster;
using Xunit;

namespace Torbero.Tests.Domain
{
    public class AuthorizationTests
    {
        /// <summary>
        /// Records each log call as a level prefix plus the message so tests can assert on it; the
        /// exception passed to Error is not recorded.
        /// </summary>
        internal class ListLogger : ILogger
        {
            public List<string> Lines { get; } = new List<string>();
            public void Info(string message) => Lines.Add("info " + message);
            public void Warn(string message) => Lines.Add("warn " + message);
            public void Error(string message, Exception ex) => Lines.Add("error " + message);
        }

        const string ContactType = "Torbero.Domain.Models.Crm.Contact";
        /// <summary>
        /// Delegation entries hold this qualified form, while AuthorizedTypes in these tests use
        /// the plain name.
        /// </summary>
        static readonly string Qualified = Torbero.Utility.SystemExtensions.ToQualifiedString(typeof(Contact));

        /// <summary>
        /// Types passed here are restricted, so parent owners lose access to them.
        /// </summary>
        static Authorizer NewAuthorizer(params Type[] restricted) => new Authorizer(new ListLogger(), restricted);

        /// <summary>
        /// A new resource for each call: id 100, owned only by user 1, of type Contact.
        /// </summary>
        static Resource<int, int> R() => new Resource<int, int> { Id = 100, Owners = new[] { 1 }, ResourceTypeName = ContactType };

        [Fact]
        public void CanAccess_OwnerAdminTypeAndStranger()
        {
            var auth = NewAuthorizer();
            Assert.True(auth.CanAccess(new Authorizable { Id = 1 }, R()));
            Assert.False(auth.CanAccess(new Authorizable { Id = 2 }, R()));
            // User 7 owns nothing but passes because Contact is among its administrative types.
            Assert.True(auth.CanAccess(new Authorizable { Id = 7, AdministrativeTypes = new[] { ContactType } }, R()));
            // The type check resolves "<name>, Torbero.Domain.Models": it only works with that assembly name.
            Assert.True(auth.CanAccess(new Authorizable { Id = 7, AuthorizedTypes = new[] { ContactType } }, typeof(Contact)));
        }

        [Fact]
        public void ParentOwner_NeedsTheTypeAndMustNotBeRestricted()
        {
            // User 3 is not an owner, only a parent owner through entry 50.
            var r = new Resource<int, int> { Id = 100, Owners = new[] { 9 }, ParentOwners = new Dictionary<int, IEnumerable<int>> { { 50, new[] { 3 } } }, ResourceTypeName = ContactType };
            // Being a parent owner is not enough without the type.
            Assert.False(NewAuthorizer().CanAccess(new Authorizable { Id = 3 }, r));
            var typed = new Authorizable { Id = 3, AuthorizedTypes = new[] { ContactType } };
            Assert.True(NewAuthorizer().CanAccess(typed, r));
            // Restricting Contact in the authorizer closes the parent-owner path even when the
            // type is held.
            Assert.False(NewAuthorizer(typeof(Contact)).CanAccess(typed, r));
        }

        [Fact]
        public void Delegation_GrantsOnlyTheDelegatedId()
        {
            // Only d200 delegates to user 5, and the delegation names Contact in its qualified
            // form.
            var d200 = new DelegatableResource<int> { Id = 200, Owners = new[] { 1 }, ResourceTypeName = ContactType, Delegations = new Dictionary<int, IEnumerable<string>> { { 5, new[] { Qualified } } } };
            var d201 = new DelegatableResource<int> { Id = 201, Owners = new[] { 1 }, ResourceTypeName = ContactType };
            var auth = NewAuthorizer();
            Assert.True(auth.CanAccess(new Authorizable { Id = 5 }, d200));
            // Searchable returns the ids user 5 can reach, which is only 200 of the two.
            Assert.Equal(new[] { 200 }, auth.Searchable(new Authorizable { Id = 5 }, new IDelegatableResource<int>[] { d200, d201 }));
            // CanAccessAll needs every resource to pass: owner 1 passes both, and user 5 fails on
            // 201.
            Assert.True(auth.CanAccessAll(new Authorizable { Id = 1 }, new IResource<int, int>[] { d200, d201 }));
            Assert.False(auth.CanAccessAll(new Authorizable { Id = 5 }, new IResource<int, int>[] { d200, d201 }));
        }

        [Fact]
        public void DemandAccess_ThrowsAndLogsOnDenial()
        {
            var log = new ListLogger();
            // Allowed access returns silently and logs nothing.
            NewAuthorizer().DemandAccess(new Authorizable { Id = 1 }, R(), log);
            Assert.Empty(log.Lines);
            // Denial writes one info line to the passed logger and throws
            // UnauthorizedAccessException.
            Assert.Throws<UnauthorizedAccessException>(() => NewAuthorizer().DemandAccess(new Authorizable { Id = 2 }, R(), log));
            Assert.StartsWith("info Unauthorized", Assert.Single(log.Lines));
        }

        [Fact]
        public void ToSharingScopes_GroupOnlyWithSharingScopeType()
        {
            // A plain user gets Owner and Everyone, in that order.
            Assert.Equal(new[] { SharingScope.Owner, SharingScope.Everyone }, NewAuthorizer().ToSharingScopes(new Authorizable { Id = 1 }));
            // Group is added only when the sharing-scope type, resolved from its short name with
            // true, is among the authorized types.
            var admin = new Authorizable { Id = 1, AuthorizedTypes = new[] { "sharingscope".ToResourceTypeName(true) } };
            Assert.Contains(SharingScope.Group, NewAuthorizer().ToSharingScopes(admin));
        }

        [Fact]
        public void Delegate_ToDelegate_AndRejectsTypesNotHeldOrNoId()
        {
            var a = new Authorizable { Id = 1, AuthorizedTypes = new[] { ContactType } };
            // Delegating records the type under the target user's id.
            a.Delegate(5, typeof(Contact));
            Assert.Equal(typeof(Contact), Assert.Single(a.Delegation(5)));
            Assert.True(a.IsDelegated(5));
            // ToDelegate builds an authorizable for the delegate whose authorized types are
            // exactly the delegated ones.
            var d = a.ToDelegate(5);
            Assert.Equal(5, d.Id);
            Assert.Equal(typeof(Contact), Assert.Single(d.AuthorizedTypes).ToResourceType());
            // Delegating a type the user does not hold, or delegating to id 0, throws
            // ArgumentOutOfRangeException.
            Assert.Throws<ArgumentOutOfRangeException>(() => a.Delegate(5, typeof(Office)));
            Assert.Throws<ArgumentOutOfRangeException>(() => a.Delegate(0, typeof(Contact)));
            Assert.Single(NewAuthorizer().Delegations(a));
        }

        [Fact]
        public void Impersonate_GetsTypesTheSubjectDelegated()
        {
            var me = new Authorizable { Id = 1 };
            // Impersonating oneself returns the same instance.
            Assert.Same(me, NewAuthorizer().Impersonate(me, new Authorizable { Id = 1 }));
            var subject = new Authorizable { Id = 10, Delegations = new Dictionary<int, IEnumerable<string>> { { 1, new[] { Qualified } } } };
            // The result takes the subject's id and only the types the subject delegated to the
            // caller.
            var result = NewAuthorizer().Impersonate(me, subject);
            Assert.Equal(10, result.Id);
            Assert.Equal(new[] { Qualified }, result.AuthorizedTypes);
            // A caller the subject delegated nothing to gets no types.
            Assert.Empty(NewAuthorizer().Impersonate(new Authorizable { Id = 2 }, subject).AuthorizedTypes);
        }

        [Fact]
        public void ResourceTypeNames_ShortNamesAndUnknowns()
        {
            // With true, a lower-case short name resolves to the Email type.
            Assert.Equal(typeof(Email), "email".ToResourceType(true));
            // Unknown names give null, and the list form drops them instead of returning nulls.
            Assert.Null("No.Such.Type".ToResourceType());
            Assert.Empty(new[] { "No.Such.Type" }.ToResourceTypes());
            // Ownership checks include parent owners by default; includeDelegations: false limits
            // the check to direct owners.
            Assert.False(new Resource<int, int> { Id = 1, Owners = new[] { 2 } }.HasOwnership(3));
            Assert.True(new Resource<int, int> { Id = 1, ParentOwners = new Dictionary<int, IEnumerable<int>> { { 8, new[] { 3 } } } }.HasOwnership(3));
            Assert.False(new Resource<int, int> { Id = 1, ParentOwners = new Dictionary<int, IEnumerable<int>> { { 8, new[] { 3 } } } }.HasOwnership(3, includeDelegations: false));
        }
    }
}
