/*
 * Extension methods that decide and record authorization. Types move between Type objects and
 * strings: ToResourceTypeName(Type) writes a full name, and ToResourceTypeName(string) adds the
 * model assembly so Type.GetType can resolve it. Access checks resolve the authorizable's
 * administrative and authorized name lists and test assignability. The Delegate overloads write
 * type names into the Delegations dictionary, keyed by delegate id, in place, and ToDelegate reads
 * them back as an Authorizable. The ToResource and ToAuthorizable converters give concrete copies
 * with empty collections in place of nulls. Ownership checks compare an id with the resource Id,
 * Owners and ParentOwners.
 */
using Torbero.Diagnostics.Logging;
using Torbero.Domain.Models.Contracts;
using Torbero.Domain.Models.Crm;
using Torbero.Domain.Models.Roster;
using Torbero.Utility;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Torbero.Domain.Models.Authorization
{
    public static class Extensions
    {
        /// <summary>
        /// Returns quietly when CanAccess grants access. Otherwise it logs, if a logger was given,
        /// and throws UnauthorizedAccessException. A null authorizer throws before any check is
        /// made.
        /// </summary>
        public static void DemandAccess(this IAuthorizer value, IAuthorizable authorizable, IResource<int, int> resource, ILogger logger = null)
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            if (value.CanAccess(authorizable, resource))
            {
                return;
            }

            if (logger != null)
            {
                logger.Info($"Unauthorized for  \n{nameof(authorizable)}: {authorizable}\n{nameof(resource)}: {resource}");
            }

            throw new UnauthorizedAccessException();
        }

        /// <summary>
        /// Fallback scopes for authorizables without access to the SharingScope type; the same
        /// array instance goes to every such caller.
        /// </summary>
        private static readonly SharingScope[] DefaultScopes = new SharingScope[]
        {
            SharingScope.Owner,
            SharingScope.Everyone
        };

        public static IEnumerable<SharingScope> ToSharingScopes(this IAuthorizer authorizer, IAuthorizable authorizable)
        {
            // Group sharing is offered only when the authorizer grants access to the SharingScope
            // type itself; otherwise only Owner and Everyone are returned.
            if (!authorizer.CanAccess(authorizable, typeof(SharingScope)))
            {
                return DefaultScopes;
            }

            return new SharingScope[]
            {
                SharingScope.Owner,
                SharingScope.Everyone,
                SharingScope.Group };
        }

        /// <summary>
        /// Returns the same instance when it is already an Authorizable. Otherwise it builds a new
        /// one with empty collections in place of nulls. Non-null collections are assigned by
        /// reference, so later changes to Delegations through the result also reach the source.
        /// </summary>
        public static Authorizable ToAuthorizable(this IAuthorizable value)
        {
            if (value == null)
            {
                return null;
            }

            var result = value as Authorizable;

            if (result != null)
            {
                return result;
            }

            result = new Authorizable
            {
                AdministrativeTypes = value.AdministrativeTypes != null ? value.AdministrativeTypes : new string[0],
                AuthorizedTypes = value.AuthorizedTypes != null ? value.AuthorizedTypes : new string[0],
                Delegations = value.Delegations != null ? value.Delegations : new Dictionary<int, IEnumerable<string>>(),
                Id = value.Id
            };

            return result;
        }

        /// <summary>
        /// Builds a one-entry map from the resource Id to its distinct owners. For example, Id 7
        /// with owners [3,3,5] gives {7: [3,5]}. The map is empty when the resource or its Owners
        /// is null.
        /// </summary>
        public static IDictionary<K, IEnumerable<int>> ToParentOwner<K, PK>(this IResource<K, PK> value)
        {
            var result = new Dictionary<K, IEnumerable<int>>();

            if (value == null)
            {
                return result;
            }

            if (value.Owners == null)
            {
                return result;
            }

            result
                .Add(value.Id, value.Owners.Distinct());

            return result;
        }

        /// <summary>
        /// Merges entries that share an Id into one de-duplicated owner list per Id. Null entries
        /// are skipped.
        /// </summary>
        public static IDictionary<K, IEnumerable<int>> ToParentOwners<K, PK>(this IEnumerable<IResource<K, PK>> value)
        {
            var result = new Dictionary<K, IEnumerable<int>>();

            if (value == null)
            {
                return result;
            }

            foreach (var entry in value)
            {
                if (entry == null)
                {
                    continue;
                }

                // A repeated Id combines the stored list with this entry's owners and replaces the
                // stored list with the distinct result.
                if (result.ContainsKey(entry.Id))
                {
                    List<int> owners = result[entry.Id]
                        .AddRangeTo(entry.Owners)
                        .Distinct().ToList();

                    result[entry.Id] = owners;
                }
                else
                {
                    List<int> owners = entry.Owners.ToListEmptyForNull().Distinct().ToList();

                    result.Add(entry.Id, owners);
                }
            }

            return result;
        }

        /// <summary>
        /// Unmatched account types return typeof(Type) rather than null, so callers get a non-null
        /// value that matches no real resource class.
        /// </summary>
        public static Type ToResourceType(this AccountType value)
        {
            switch (value)
            {
                case AccountType.Company:
                    return typeof(Company);
                case AccountType.Office:
                    return typeof(Office);
                case AccountType.Team:
                    return typeof(Team);
                case AccountType.User:
                    return typeof(UserAccount);
                default:
                    return typeof(Type);
            }
        }

        /// <summary>
        /// De-duplicates by resolved name and sorts with the default string comparer. A null
        /// element throws ArgumentNullException from ToResourceTypeName.
        /// </summary>
        public static IEnumerable<string> ToResourceTypeNames(this IEnumerable<Type> values)
        {
            if (values == null)
            {
                return new string[0];
            }

            var result = new List<string>();

            foreach (var value in values)
            {
                var typeName = value.ToResourceTypeName();

                if (!result.Contains(typeName))
                {
                    result.Add(typeName);
                }
            }

            return result
                .OrderBy(n => n);
        }

        /// <summary>
        /// Produces the namespace-qualified FullName without the assembly. ToResourceType(string)
        /// can therefore turn it back into a Type only for types in Torbero.Domain.Models, because
        /// that assembly name is appended to it.
        /// </summary>
        public static string ToResourceTypeName(this Type value)
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            return value.Standardize().FullName;
        }

        /// <summary>
        /// Names that are blank or cannot be resolved become null and are dropped. The rest are
        /// sorted by FullName and de-duplicated, so the order is stable whatever the input order.
        /// </summary>
        public static IEnumerable<Type> ToResourceTypes(this IEnumerable<string> value)
        {
            if (value == null)
            {
                return new Type[0];
            }

            return value
                .Select(v => v.ToResourceType())
                .ToList()
                .Where(t => t != null)
                .OrderBy(t => t.FullName)
                .Distinct()
                .ToList();
        }

        /// <summary>
        /// Returns null for blank input, and also when Type.GetType cannot find the name, because
        /// this Type.GetType overload returns null for a missing type.
        /// </summary>
        public static Type ToResourceType(this string value, bool allowShortName = false)
        {
            var resourceTypeName = value.ToResourceTypeName(allowShortName);

            if (string.IsNullOrWhiteSpace(resourceTypeName))
            {
                return null;
            }

            return Type.GetType(resourceTypeName)
                .Standardize();
        }

        public static string ToResourceTypeName(this string value, bool allowShortName = false)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return null;
            }

            // A comma is taken to mean the name already carries an assembly, so it is passed
            // through unchanged.
            if (value.Contains(","))
            {
                return value;
            }
            // Bare names are assumed to live in the Torbero.Domain.Models assembly, so they must
            // be full type names with namespace.
            var shortened = value + ", Torbero.Domain.Models";

            // Without allowShortName, "Contact" becomes "Contact, Torbero.Domain.Models", which
            // resolves only if a type with exactly that full name exists in that assembly.
            if (!allowShortName)
            {
                return shortened;
            }

            // Matching ignores case, so "ListingOverride" and "listingoverride" both map to the
            // assembly-qualified name of RealEstate.ListingOverride.
            switch (value.ToLower())
            {
                case "campaign":
                    return typeof(Campaign).AssemblyQualifiedName;
                case "company":
                    return typeof(Company).AssemblyQualifiedName;
                case "consumeruser":
                    return typeof(Consumer.ConsumerUser).AssemblyQualifiedName;
                case "contact":
                    return typeof(Contact).AssemblyQualifiedName;
                case "email":
                    return typeof(Crm.Email).AssemblyQualifiedName;
                case "filemetadata":
                    return typeof(Files.FileMetadata).AssemblyQualifiedName;
                case "listing":
                    return typeof(RealEstate.Listing).AssemblyQualifiedName;
                case "listingoverride":
                    return typeof(RealEstate.ListingOverride).AssemblyQualifiedName;
                case "office":
                    return typeof(Office).AssemblyQualifiedName;
                case "preferences":
                    return typeof(Preferences).AssemblyQualifiedName;
                case "sharingscope":
                    return typeof(SharingScope).AssemblyQualifiedName;
                case "site":
                    return typeof(SiteBuilder.Site).AssemblyQualifiedName;
                case "team":
                    return typeof(Team).AssemblyQualifiedName;
                case "user":
                    return typeof(User).AssemblyQualifiedName;
                case "useraccount":
                    return typeof(UserAccount).AssemblyQualifiedName;
                // Unknown short names fall back to the appended-assembly form.
                default:
                    return shortened;
            }
        }

        /// <summary>
        /// Resolves from the stored ResourceTypeName, not from the runtime class of value. Short
        /// aliases are not accepted here, and a null or unresolvable name yields null.
        /// </summary>
        public static Type ToResourceType<K, PK>(this IResource<K, PK> value)
        {
            if (value == null)
            {
                return null;
            }

            return value.ResourceTypeName
                .ToResourceType()
                .Standardize();
        }

        /// <summary>
        /// Returns value itself when it already implements IDelegatableResource.
        /// </summary>
        public static IDelegatableResource<PK> ToDelegatableResource<PK>(this IResource<int, PK> value)
        {
            if (value == null)
            {
                return null;
            }

            var result = value as IDelegatableResource<PK>;

            if (result != null)
            {
                return result;
            }

            // The copy takes its type name from the runtime class and ignores
            // value.ResourceTypeName. Owners and ParentOwners are shared by reference.
            var delegatableResource = new DelegatableResource<PK>
            {
                Id = value.Id,
                Owners = value.Owners,
                ParentOwners = value.ParentOwners,
                ResourceTypeName = value.GetType().ToResourceTypeName()
            };

            var delegatable = value as IDelegatable;

            // Delegations are copied only from an IDelegatable source with a non-null map.
            // Otherwise the new object keeps whatever DelegatableResource gives it.
            if (delegatable?.Delegations != null)
            {
                delegatableResource.Delegations = delegatable.Delegations;
            }

            return delegatableResource;
        }

        /// <summary>
        /// Null maps to typeof(Type), the same sentinel ToResourceType(AccountType) uses. A
        /// non-null resource can still yield null when its type name does not resolve.
        /// </summary>
        public static Type ToAuthorizationType<K, PK>(this IResource<K, PK> value)
        {
            if (value == null)
            {
                return typeof(Type);
            }

            return value.ToResourceType();
        }

        /// <summary>
        /// Counts entries, not resolved types, so a stored name that Type.GetType cannot resolve
        /// still makes this true.
        /// </summary>
        public static bool IsDelegated(this IDelegatable value, int id)
        {
            if (value == null)
            {
                return false;
            }

            return value.Delegation(id).Any();
        }

        /// <summary>
        /// Returns the types recorded for a delegate id, resolved lazily with Type.GetType
        /// directly, without the assembly-appending step. Unresolvable names come out as null
        /// elements.
        /// </summary>
        public static IEnumerable<Type> Delegation(this IDelegatable value, int id)
        {
            if (value == null)
            {
                return new Type[0];
            }

            if (value.Delegations.IsNullOrEmpty())
            {
                return new Type[0];
            }

            if (!value.Delegations.ContainsKey(id))
            {
                return new Type[0];
            }

            return value.Delegations[id]
                .Select(Type.GetType);
        }

        /// <summary>
        /// Applies the single-type overload to each distinct type. A null list changes nothing. If
        /// one type is rejected, the types handled before it stay recorded.
        /// </summary>
        public static IAuthorizable Delegate(this IAuthorizable value, int id, IEnumerable<Type> types)
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            if (id < 1)
            {
                throw new ArgumentOutOfRangeException(nameof(id));
            }

            if (types == null)
            {
                return value;
            }

            foreach (var type in types.Distinct())
            {
                value.Delegate(id, type);
            }

            return value;
        }

        public static IAuthorizable Delegate(this IAuthorizable value, int id, Type type)
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            if (id < 1)
            {
                throw new ArgumentOutOfRangeException(nameof(id));
            }

            if (type == null)
            {
                throw new ArgumentNullException(nameof(type));
            }

            // Delegating to the authorizable's own id is a no-op.
            if (value.Id == id)
            {
                return value;
            }

            // Only types the authorizable itself holds, as administrator or as authorized, can be
            // handed on.
            var types = value.ToAllAuthorizationTypes().ToList();

            if (types.IsNullOrEmpty())
            {
                throw new ArgumentException($"no delegatable types found for {value}");
            }

            // The match is exact Type equality, not assignability, so a subclass of a held type is
            // rejected.
            if (!types.Contains(type))
            {
                var typeNames = types
                    .Select(t => t.Name)
                    .ToList();

                throw new ArgumentOutOfRangeException("type not a delegatable type, expecting one of \n " + typeNames.ToCommaSeparatedValues(), nameof(type));
            }

            // Delegations must be non-null here; ToAuthorizable guarantees that for converted
            // values.
            if (value.Delegations.ContainsKey(id))
            {
                // Copies the stored names into a new list before appending and then replaces the
                // entry, so a stored read-only array is never changed in place. Names already
                // present are left as they are.
                var entries = new List<string>(value.Delegations[id]);

                if (entries.Contains(type.ToQualifiedString()))
                {
                    return value;
                }

                entries.Add(type.ToQualifiedString());
                value.Delegations[id] = entries;

                return value;
            }

            value.Delegations.Add(id, new List<string>
            {
                type.ToQualifiedString()
            });

            return value;
        }

        /// <summary>
        /// Records the delegation on both sides. The authorizable gets the resource's runtime type
        /// under id, and the resource, if it is IDelegatable, gets delegatedType under id. Either
        /// side skips a name it already holds.
        /// </summary>
        public static IAuthorizable Delegate<K, PK>(this IAuthorizable value, int id, IResource<K, PK> resource, Type delegatedType)
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            if (id < 1)
            {
                throw new ArgumentOutOfRangeException(nameof(id));
            }

            if (value.Id == id)
            {
                return value;
            }

            var types = value.ToAllAuthorizationTypes().ToList();

            if (types.IsNullOrEmpty())
            {
                throw new ArgumentException($"no delegateble types found for {value}");
            }

            // The resource's runtime class is checked, not its ResourceTypeName. A Resource
            // wrapper is therefore checked as the Resource class.
            var resourceType = resource.GetType();

            if (!types
                .Contains(resourceType))
            {
                var typeNames = types
                    .Select(t => t.Name)
                    .ToList();

                throw new ArgumentOutOfRangeException("resourceType not a delegatable type, expecting one of \n " + typeNames.ToCommaSeparatedValues(), nameof(resourceType));
            }

            var delegatable = resource as IDelegatable;

            // A resource that cannot hold delegations is still validated, but nothing is recorded
            // on either side.
            if (delegatable == null)
            {
                return value;
            }

            if (value.Delegations.ContainsKey(id))
            {
                var entries = new List<string>(value.Delegations[id]);

                if (!entries.Contains(resourceType.ToQualifiedString()))
                {
                    entries.Add(resourceType.ToQualifiedString());

                    value.Delegations[id] = entries;
                }
            }
            else
            {
                value.Delegations.Add(id, new List<string>
                {
                    resourceType.ToQualifiedString()
                });
            }

            if (delegatable.Delegations.ContainsKey(id))
            {
                var entries = new List<string>(delegatable.Delegations[id]);

                if (!entries.Contains(delegatedType.ToQualifiedString()))
                {
                    entries.Add(delegatedType.ToQualifiedString());

                    delegatable.Delegations[id] = entries;
                }
            }
            else
            {
                delegatable.Delegations.Add(id, new List<string>
                {
                    delegatedType.ToQualifiedString()
                });
            }

            return value;
        }

        /// <summary>
        /// Union of the resolved administrative and authorized types, with duplicates removed.
        /// Names that do not resolve are left out.
        /// </summary>
        public static IEnumerable<Type> ToAllAuthorizationTypes(this IAuthorizable value)
        {
            var result = new List<Type>();

            if (value == null)
            {
                return result;
            }

            if (value.AdministrativeTypes != null)
            {
                result.AddRange(value.AdministrativeTypes.ToResourceTypes());
            }

            if (value.AuthorizedTypes != null)
            {
                result.AddRange(value.AuthorizedTypes.ToResourceTypes());
            }

            return result.Distinct();
        }

        /// <summary>
        /// Uses assignability, so holding a base class or interface covers every type derived from
        /// it. For example, holding a base class name makes a subclass argument return true, but
        /// holding only the subclass does not cover the base.
        /// </summary>
        public static bool ContainsType(this IAuthorizable authorizable, Type resourceType)
        {
            if (authorizable == null)
            {
                return false;
            }

            if (resourceType == null)
            {
                return false;
            }

            resourceType = resourceType.Standardize();

            return authorizable.ToAllAuthorizationTypes()
                .ToList()
                .Where(a => a.IsAssignableFrom(resourceType))
                .Any();
        }

        /// <summary>
        /// Every default administrative type of the persona must be held as an administrative type.
        /// Every default authorized type must be held as either kind. An empty or null persona list
        /// is satisfied automatically.
        /// </summary>
        public static bool HasPersonaTypes(this IAuthorizable value, Persona persona)
        {
            if (value == null)
            {
                return false;
            }

            if (persona == null)
            {
                return false;
            }

            var administrativeTypes = persona.DefaultAdministrativeTypes.ToResourceTypes();

            foreach (var administrativeType in administrativeTypes)
            {
                if (!value.HasAdministratorType(administrativeType))
                {
                    return false;
                }
            }

            var authorizedTypes = persona.DefaultAuthorizedTypes.ToResourceTypes();

            foreach (var authorizedType in authorizedTypes)
            {
                if (!value.HasResourceType(authorizedType))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Resolves the administrative names on every call. Names that do not resolve are ignored,
        /// not treated as errors.
        /// </summary>
        public static bool HasAdministratorType(this IAuthorizable authorizable, Type resourceType)
        {
            if (authorizable == null)
            {
                return false;
            }

            if (authorizable.AdministrativeTypes.IsNullOrEmpty())
            {
                return false;
            }

            if (resourceType == null)
            {
                return false;
            }

            resourceType = resourceType.Standardize();

            return authorizable.AdministrativeTypes
                .ToListEmptyForNull()
                .Select(a => a.ToResourceType())
                .ToListEmptyForNull()
                .Where(r => r != null && r.IsAssignableFrom(resourceType))
                .ToListEmptyForNull()
                .Any();
        }

        /// <summary>
        /// An administrative grant implies plain access, so it is checked first.
        /// </summary>
        public static bool HasResourceType(this IAuthorizable authorizable, Type resourceType)
        {
            if (authorizable.HasAdministratorType(resourceType))
            {
                return true;
            }

            if (authorizable.HasAuthorizedType(resourceType))
            {
                return true;
            }

            return false;
        }

        public static bool HasAuthorizedType(this IAuthorizable authorizable, Type resourceType)
        {
            if (authorizable == null)
            {
                return false;
            }

            if (authorizable.AuthorizedTypes.IsNullOrEmpty())
            {
                return false;
            }

            if (resourceType == null)
            {
                return false;
            }

            resourceType = resourceType.Standardize();

            // The comparison with true turns an unresolvable name, which gives null, into a
            // non-match instead of an exception.
            return authorizable.AuthorizedTypes
                .ToList()
                .Where(a => a.ToResourceType()?.IsAssignableFrom(resourceType) == true)
                .Any();
        }

        /// <summary>
        /// Stops at the first item that owns id. The inherit flag is passed on as
        /// includeDelegations, so parent owners count by default.
        /// </summary>
        public static bool AnyHaveOwnership<K, PK>(this IEnumerable<IResource<K, PK>> value, int id, bool inherit = true)
        {
            if (value == null)
            {
                return false;
            }

            foreach (var item in value)
            {
                if (item.HasOwnership(id, inherit))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Searches every owner list in the map and ignores the keys. Null lists are skipped.
        /// </summary>
        private static bool ContainsOwner<PK>(this IDictionary<PK, IEnumerable<int>> value, int owner)
        {
            if (value == null)
            {
                return false;
            }

            foreach (var pk in value.Keys)
            {
                var pairValue = value[pk];

                if (pairValue != null && pairValue.ToList().Contains(owner))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Ownership holds when id equals the resource id, is a direct owner, or, when includeDelegations is
        /// true, appears under any parent key.
        /// </summary>
        public static bool HasOwnership<K, PK>(this IResource<K, PK> value, int id, bool includeDelegations = true)
        {
            if (value == null)
            {
                return false;
            }

            // For a K other than int, such as Guid, this Equals is always false, so only owner
            // lists can grant ownership.
            if (value.Id.Equals(id))
            {
                return true;
            }

            if (value.Owners.ToListEmptyForNull().Contains(id))
            {
                return true;
            }

            if (!includeDelegations)
            {
                return false;
            }

            // A null ParentOwners map counts as no match, because ContainsOwner returns false on
            // null.
            if (value.ParentOwners.ContainsOwner(id))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds an Authorizable for the delegate. Its Id is delegationId and its AuthorizedTypes
        /// are the names delegated to it, shared by reference, with no administrative types. It
        /// returns null when nothing is recorded for that id.
        /// </summary>
        public static Authorizable ToDelegate(this IAuthorizable value, int delegationId)
        {
            if (value == null)
            {
                return null;
            }

            if (value.Delegations.IsNullOrEmpty())
            {
                return null;
            }

            if (!value.Delegations.ContainsKey(delegationId))
            {
                return null;
            }

            return new Authorizable
            {
                Id = delegationId,
                AuthorizedTypes = value.Delegations[delegationId],
            };
        }

        public static DelegatableResource<PK> ToResource<PK>(this IDelegatableResource<PK> value)
        {
            if (value == null)
            {
                return null;
            }

            // Keeps only positive owner ids, sorted ascending, with duplicates kept. For example,
            // [5,0,-1,3,5] becomes [3,5,5].
            var owners = value.Owners == null
                ? new List<int> { }
                : value.Owners
                    .Where(o => o > 0)
                    .OrderBy(o => o)
                    .ToList();

            var parentOwners = value.ParentOwners == null
                ? new Dictionary<PK, IEnumerable<int>>()
                : value.ParentOwners;

            // A missing type name is filled in from the runtime class.
            var resourceTypeName = value.ResourceTypeName == null
                ? value.GetType().ToResourceTypeName()
                : value.ResourceTypeName;

            // ParentOwners and Delegations go to the copy by reference, not by value.
            return new DelegatableResource<PK>
            {
                Id = value.Id,
                Owners = owners,
                ParentOwners = parentOwners,
                ResourceTypeName = resourceTypeName,
                Delegations = value.Delegations == null
                 ? new Dictionary<int, IEnumerable<string>>()
                 : value.Delegations
            };
        }

        /// <summary>
        /// A lazy projection; null elements map to null.
        /// </summary>
        public static IEnumerable<Resource<K, PK>> ToResource<K, PK>(this IEnumerable<IResource<K, PK>> value)
        {
            if (value == null)
            {
                return new Resource<K, PK>[0];
            }

            return value
                .Select(v => ToResource<K, PK>(v));
        }

        /// <summary>
        /// Applies the same normalization as the DelegatableResource overload but carries no
        /// delegations.
        /// </summary>
        public static Resource<K, PK> ToResource<K, PK>(this IResource<K, PK> value)
        {
            if (value == null)
            {
                return null;
            }

            var owners = value.Owners == null
                ? new List<int> { }
                : value.Owners
                    .Where(o => o > 0)
                    .OrderBy(o => o)
                    .ToList();

            var parentOwners = value.ParentOwners == null
                ? new Dictionary<PK, IEnumerable<int>>()
                : value.ParentOwners;

            var resourceTypeName = value.ResourceTypeName == null
                ? value.GetType().ToResourceTypeName()
                : value.ResourceTypeName;

            return new Resource<K, PK>
            {
                Id = value.Id,
                Owners = owners,
                ParentOwners = parentOwners,
                ResourceTypeName = resourceTypeName
            };
        }

        public static IEnumerable<IResource<K, PK>> ToResource<K, PK>(this IEnumerable<object> value, int ownerId)
        {
            if (value == null)
            {
                return new IResource<K, PK>[0];
            }

            return value
                .Select(v => ToResource<K, PK>(v, ownerId));
        }

        /// <summary>
        /// An object that is already a resource is normalized and gets ownerId added. Any other
        /// object is wrapped, with its runtime class as the type name. An ownerId of zero or less
        /// adds no owner.
        /// </summary>
        public static IResource<K, PK> ToResource<K, PK>(this object value, int ownerId)
        {
            if (value == null)
            {
                return null;
            }

            var resourceValue = value as IResource<K, PK>;

            if (resourceValue != null)
            {
                var result = resourceValue.ToResource<K, PK>();

                if (ownerId > 0)
                {
                    result.Owners = result.Owners.AddTo(ownerId, true);
                }

                return result;
            }

            var resource = new Resource<K, PK>
            {
                ResourceTypeName = value.GetType().ToResourceTypeName()
            };

            if (ownerId > 0)
            {
                resource.Owners = new int[]
                {
                    ownerId
                };
            }

            // The Id stays default(K) unless value implements IIdentifiable<K>. For example, an
            // ApiApp with K = Guid gets its Guid.
            var identifiable = value as IIdentifiable<K>;

            if (identifiable != null)
            {
                resource.Id = identifiable.Id;
            }

            return resource;
        }

        private static Type Standardize(this Type value)
        {
            if (value == null)
            {
                return null;
            }

            return value;
        }

        /// <summary>
        /// Returns the first persona whose name matches, ignoring case with the invariant culture.
        /// It returns null for a null value or when no name matches, and throws when the persona
        /// list is null.
        /// </summary>
        public static Persona ToPersona(this INamed value, IEnumerable<Persona> personas)
        {
            if (value == null)
            {
                return null;
            }

            if (personas == null)
            {
                throw new ArgumentNullException(nameof(personas));
            }

            return personas.FirstOrDefault(p => p.Name.Equals(value.Name, StringComparison.InvariantCultureIgnoreCase));
        }
    }
}
