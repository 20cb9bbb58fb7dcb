/*
 * Decides what an authorizable identity may reach and builds the identity used when one identity
 * acts for another. Each public check first returns a plain negative (false, empty or null) for
 * null input, then runs inside a try block that logs the inputs and rethrows. Resource checks go
 * through the private generic CanAccess, which tries administrator rights, direct ownership,
 * delegation and then the type and restricted-type rules, in that order. The restricted types
 * passed to the constructor are shared by every check and by Impersonate.
 */
using Torbero.Diagnostics.Logging;
using Torbero.Utility;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Torbero.Domain.Models.Authorization
{
	public class Authorizer : IAuthorizer
	{
		private ILogger Logger { get; }
		private IEnumerable<Type> RestrictedTypes { get; }
		/// <summary>
		/// Both arguments are required; a null logger or restricted-type list throws
		/// ArgumentNullException.
		/// </summary>
		public Authorizer( ILogger logger, IEnumerable<Type> restricedTypes )
		{
			Logger = logger ?? throw new ArgumentNullException( "logger" );
			RestrictedTypes = restricedTypes ?? throw new ArgumentNullException( "restricedTypes" );
		}

		#region IAuthorizer Members
		public IEnumerable<int> Searchable( IAuthorizable authorizable, IEnumerable<IDelegatableResource<int>> resource )
        {
			if( authorizable == null ) return new int[0];
			if( resource == null ) return new int[0];

			// Materialized once, so the loop and the error log below read the same items.
			var tR = resource.ToList();
			try
			{
				var searchables = new List<int>();
				foreach( var r in tR )
                {
					if( CanAccess( authorizable, r ) )
					{
						searchables.Add( r.Id );
					}
				}

				// Ids come back ascending with repeats removed, so resources with ids 5, 2, 5 that
				// all pass give 2, 5.
				return searchables.OrderBy( i => i ).Distinct();
			}
			catch( Exception ex )
			{
				Logger.Error( $"Failed with {nameof( authorizable )}: {authorizable}\n {nameof( resource )}: {tR.ToCommaSeparatedValues()}", ex );
				throw;
			}
		}
		/// <summary>
		/// Type-level check only: it asks the authorizable whether it holds the given type and
		/// ignores ownership.
		/// </summary>
		public bool CanAccess( IAuthorizable authorizable, Type resourceType )
		{
			if( authorizable == null ) return false;
			if( resourceType == null ) return false;

			try
			{
				return authorizable.ContainsType( resourceType );
			}
			catch( Exception ex )
			{
				Logger.Error( $"Failed with {nameof( authorizable )}: {authorizable}\n {nameof( resourceType )}: {resourceType}\n", ex );
				throw;
			}
		}

		/// <summary>
		/// Check for authorization to access the resource
		/// </summary>
		public bool CanAccess( IAuthorizable authorizable, IResource<int, int> resource )
		{
			return CanAccess<int>( authorizable, resource );

		}
		public bool CanAccess( IAuthorizable authorizable, IResource<Guid, int> resource )
		{
			return CanAccess<Guid>( authorizable, resource );

		}
		/// <summary>
		/// True only when every resource passes; an empty collection passes and a null one fails.
		/// </summary>
		public bool CanAccessAll( IAuthorizable authorizable, IEnumerable<IResource<Guid, int>> resources )
		{
			return CanAccess( authorizable, resources );
		}
		public bool CanAccessAll( IAuthorizable authorizable, IEnumerable<IResource<long, int>> resources )
		{
			return CanAccess( authorizable, resources );
		}
		public bool CanAccessAll( IAuthorizable authorizable, IEnumerable<IResource<int, int>> resources )
		{
			return CanAccess( authorizable, resources );
		}
		/// <summary>
		/// Builds one identity per delegation key through ToDelegate; a null authorizable or a null
		/// delegation map gives an empty list.
		/// </summary>
		public IEnumerable<IAuthorizable> Delegations( IAuthorizable authorizable )
		{
			if( authorizable == null ) return new Authorizable[0];
			if( authorizable.Delegations == null ) return new Authorizable[0];

			try
			{
				var impersonations = new List<Authorizable>();
				foreach( var id in authorizable.Delegations.Keys.Distinct() )
				{
					var impersonation = authorizable.ToDelegate( id );
					impersonations.Add( impersonation );
				}
				return impersonations;
			}
			catch( Exception ex )
			{
				Logger.Error( $"Failed with {nameof( authorizable )}: {authorizable}", ex );
				throw;
			}
		}

		public IAuthorizable Impersonate( IAuthorizable impersonator, IAuthorizable subject )
        {
			if( impersonator == null ) return null;
			if( subject == null ) return null;

			// Acting as oneself returns the same instance unchanged, with no type filtering.
			if( impersonator.Id == subject.Id )
			{
				return impersonator;
			}

			var impersonation = new Authorizable
			{
				Id = subject.Id
			};

			// Can the impersonator act as an admin? If so, then it gets admin types of subject.
			if( impersonator.AdministrativeTypes.IsNullOrEmpty() == false )
            {
				// Administrative rights carry over only if at least one of the impersonator's
				// admin types resolves to a type that implements IAuthorizable. The result keeps
				// the impersonator's admin types that the subject also holds, as authorized or
				// admin: admin {A, U} against subject types {A, B} leaves {A}.
				if( impersonator.AdministrativeTypes.Where( t => typeof( IAuthorizable ).IsAssignableFrom( t.ToResourceType( false ) ) ).Any() )
				{
					impersonation.AdministrativeTypes = impersonator.AdministrativeTypes.Intersect( subject.AuthorizedTypes.Union( subject.AdministrativeTypes ) ).ToListEmptyForNull();
					// Authorized types start as the same sequence as the admin types.
					impersonation.AuthorizedTypes = impersonation.AdministrativeTypes;
				}
            }

			// Is the subject owned by the impersonator? If so then add authorized types.
			if( subject is IResource<int, int> resource && resource.HasOwnership( impersonator.Id, includeDelegations: true ) )
            {
				impersonation.AuthorizedTypes = impersonation.AuthorizedTypes.AddRangeTo( subject.AuthorizedTypes, false );

				// Can only be authorized for users that are not restricted, unless the impersonator is an admin
				if( !resource.Owners.Contains( impersonator.Id ) )
				{
					// Applies only when ownership comes through delegation, not direct listing in
					// Owners: restricted types are dropped unless the impersonator also
					// administers that exact type name.
					impersonation.AuthorizedTypes = impersonation.AuthorizedTypes.Where( t => (!IsRestricted( t.ToResourceType( false ) ) || impersonator.AdministrativeTypes.Contains( t )) ).ToList();
				}

			}

			// Add delegations
			var delegations = subject.Delegation( impersonator.Id ).ToList();
			// Type names the subject delegates to the impersonator are added last, and Distinct
			// removes repeats from the combined list.
			impersonation.AuthorizedTypes = impersonation.AuthorizedTypes.AddRangeTo( delegations.Select( type => type.ToQualifiedString() ).ToList(), false ).Distinct().ToListEmptyForNull();

			return impersonation;
		}
		#endregion IAuthorizer Members

		/// <summary>
		/// A type counts as restricted when any non-null configured type equals it or is a base
		/// class or interface of it.
		/// </summary>
		private bool IsRestricted( Type type )
        {
			return RestrictedTypes.Where( r => r != null && r.IsAssignableFrom( type ) ).Any();
        }

		/// <summary>
		/// Any single failing resource makes the whole check false.
		/// </summary>
		private bool CanAccess<K>( IAuthorizable authorizable, IEnumerable<IResource<K, int>> resources )
		{
			if( authorizable == null ) return false;
			if( resources == null ) return false;
			return !resources.Where( r => !CanAccess( authorizable, r ) ).Any();
		}

		private bool CanAccess<K>( IAuthorizable authorizable, IResource<K, int> resource )
		{
			if( authorizable == null ) return false;
			if( resource == null ) return false;

			try
			{
				// Admins (although they don't have ownership) can view
				if( authorizable.HasAdministratorType( resource.ToAuthorizationType() ) )
				{
					return true;
				}

				// Can you access it?
				if( resource.HasOwnership( authorizable.Id, includeDelegations: false ) )
				{
					return true;
				}

				// When the id has no ownership even with delegations counted, only a delegation
				// recorded on the resource itself can still grant access.
				if( !resource.HasOwnership( authorizable.Id, includeDelegations: true ) )
				{
					if( !( resource is IDelegatable delegatable ) )
					{
						return false;
					}
					return delegatable.IsDelegated( authorizable.Id );
				}

				// User is an owner, let's make sure they need access to the resource, least privilege
				if( !CanAccess( authorizable, resource.ToAuthorizationType() ) ) return false;

                // User owns the resource, and has rights, now let's make sure they aren't a restricted type
                if ( IsRestricted( resource.ToAuthorizationType() ) ) return false;

                return true;
			}
			catch( Exception ex )
			{
				Logger.Error( $"Failed with {nameof( authorizable )}: {authorizable}\n {nameof( resource )}: {resource}\n", ex );
				throw;
			}
		}
	}
}
