/*
 * Turns accounts and listings into autocomplete suggestions. Accounts become SuggestionAccount
 * objects whose resource type decides their AccountType. That type drives both the image folder in
 * ToImageUri and the group label in ToJQuerySuggestions. Listings become display text plus
 * SuggestionData built by ToSuggestionAddress and ToSuggestionListing. Most methods return null,
 * an empty value or an empty collection for null input rather than throwing.
 */
using Torbero.Domain.Models.Authorization;
using Torbero.Domain.Models.Contracts;
using Torbero.Domain.Models.RealEstate;
using Torbero.Domain.Models.Roster;
using Torbero.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Torbero.Domain.Models.Autocomplete
{
    public static class Extensions
	{
		public static Uri ToImageUri( this SuggestionAccount value, IDomainConfig config )
		{
			if( value == null ) return null;
			if( value.Image == null ) return null;
			if( value.Image.Segments.Length < 1 ) return null;
			if( config == null ) return null;
			if( config.FileRootUri == null ) return null;

			var file = value.Image.Segments.Last();
			var accountType = value.ToAccountType();
			// The folder is "account" for users and the lowercase enum name for other types, so
			// Team gives "team" and Unknown gives "unknown".
			var accountImageType = accountType == AccountType.User ? "account" : accountType.ToString().ToLowerInvariant();

			// With a root path of "/files/", a team image whose URI ends in "photo.jpg" becomes
			// "/files/team/photo.jpg"; only the last segment of the stored image URI is kept.
			UriBuilder imageUri = new UriBuilder( config.FileRootUri );
			imageUri.Path += accountImageType;
			imageUri.Path = imageUri.Path + "/";
			imageUri.Path = imageUri.Path + file;
			return imageUri.Uri;
		}

		public static SuggestionAccount ToSuggestion( this Account value )
		{
			if( value == null ) return null;

			var result = new SuggestionAccount
			{
				Id = value.Id,
				Alias = value.Alias,
				Name = value.ToSearchName(),
				Owners = value.Owners,
				Image = value.ImageUrl,
				ParentOwners = value.ParentOwners,
				ResourceTypeName = value.ToResourceType().ToResourceTypeName(),
			};

			// Delegations are copied only when the account yields a delegatable resource;
			// otherwise the suggestion keeps its empty default map.
			var delegatableResource = value.ToDelegatableResource();
			if( delegatableResource == null ) return result;

			result.Delegations = delegatableResource.Delegations;
			return result;
		}

		public static AccountType ToAccountType( this SuggestionAccount value )
		{
			if( value == null ) return AccountType.Unknown;
			if( string.IsNullOrWhiteSpace( value.ResourceTypeName ) ) return AccountType.Unknown;

			// Checks run in this order and the first match wins, so a resolved type that is a base
			// of both Company and Team classifies as Company. User and UserAccount both map to
			// User.
			var type = value.ToResourceType();
			if( type.IsAssignableFrom( typeof( Company ) ) ) return AccountType.Company;
			if( type.IsAssignableFrom( typeof( Team ) ) ) return AccountType.Team;
			if( type.IsAssignableFrom( typeof( Office ) ) ) return AccountType.Office;
			if( type.IsAssignableFrom( typeof( User ) ) ) return AccountType.User;
			if( type.IsAssignableFrom( typeof( UserAccount ) ) ) return AccountType.User;

			return AccountType.Unknown;
		}

		/// <summary>
		/// Returns the requested types that have no suggestion yet: types {User, Team} with only
		/// Team suggestions present gives {User}. Null suggestions return the requested types
		/// unchanged.
		/// </summary>
		public static IEnumerable<AccountType> ExcludedTypes( this IEnumerable<AutocompleteSuggestion> value, IEnumerable<AccountType> types )
		{
			if( types == null ) return new AccountType[0];
			if( value == null ) return types;

			return types.Where( t => !value.HasType( t ) ).ToList();
		}

		public static bool HasType( this IEnumerable<AutocompleteSuggestion> value, AccountType type )
		{
			if( value == null ) return false;
			return value.Where( v => v.DocumentType == type ).Any();
		}

		public static string ToSuggestionAddress( this Listing value )
		{
			if( value == null ) return string.Empty;
			if( value.Address == null ) return string.Empty;

			// A ShowAddress value of 0 hides every address part.
			if( value.ShowAddress == 0 )
			{
				return "Undisclosed Address";
			}

			// Blank parts are skipped. Street, city and state are joined with ", " and the zip
			// with a space, so parts S, C, ST, Z give "S, C, ST Z", and only C and Z give "C Z".
			StringBuilder sB = new StringBuilder();
			if( !string.IsNullOrWhiteSpace( value.Address.Street ) )
			{
				sB.Append( value.Address.Street );
			}

			if( !string.IsNullOrWhiteSpace( value.Address.City ) )
			{
				if( sB.Length > 0 ) sB.Append( ", " );
				sB.Append( value.Address.City );
			}

			if( !string.IsNullOrWhiteSpace( value.Address.State ) )
			{
				if( sB.Length > 0 ) sB.Append( ", " );
				sB.Append( value.Address.State );
			}

			if( !string.IsNullOrWhiteSpace( value.Address.Zip ) )
			{
				if( sB.Length > 0 ) sB.Append( " " );
				sB.Append( value.Address.Zip );
			}

			return sB.ToString();
		}

		public static SuggestionData ToSuggestionData( this Listing value )
		{
			if( value == null ) return null;

			return new SuggestionData
			{
				Address = value.ToSuggestionAddress(),
				Group = "Listings",
				Listing = value.ToSuggestionListing(),
				GooglePlaceId = string.Empty,
			};
		}

		public static SuggestionListing ToSuggestionListing( this Listing value )
		{
			if( value == null ) return null;

			return new SuggestionListing
			{
				Id = value.Id,
				Latitude = value.Location.Latitude.GetValueOrDefault(),
				Longitude = value.Location.Longitude.GetValueOrDefault(),
				MlsListingId = value.MlsListingId,
				ShortCode = value.ShortCode.GetValueOrDefault()
			};
		}

		public static IEnumerable<JQuerySuggestion> ToJQuerySuggestions( this IEnumerable<SuggestionAccount> values, bool isPublic = true )
		{
			if( values == null ) return new List<JQuerySuggestion>();

			// Materialized once because the input is filtered four times below.
			var suggestionAccounts = values.ToList();
			var listOfSuggestion = new List<JQuerySuggestion>();
			// Output is grouped as Companies, Offices, Teams, then users, each in input order;
			// accounts of Unknown type are dropped.
			listOfSuggestion.AddRange( suggestionAccounts.Where( v => v.ToAccountType() == AccountType.Company ).Select( v => new JQuerySuggestion
			{
				Data = new SuggestionData
				{
					Id = v.Id,
					Group = "Companies",
					Image = v.Image,
					Owner = v.Alias,
				},
				Value = v.Name,
			} ) );
			listOfSuggestion.AddRange( suggestionAccounts.Where( v => v.ToAccountType() == AccountType.Office ).Select( v => new JQuerySuggestion
			{
				Data = new SuggestionData
				{
					Id = v.Id,
					Group = "Offices",
					Image = v.Image,
					Owner = v.Alias,
				},
				Value = v.Name,
			} ) );
			listOfSuggestion.AddRange( suggestionAccounts.Where( v => v.ToAccountType() == AccountType.Team ).Select( v => new JQuerySuggestion
			{
				Data = new SuggestionData
				{
					Id = v.Id,
					Group = "Teams",
					Image = v.Image,
					Owner = v.Alias,
				},
				Value = v.Name,
			} ) );
			listOfSuggestion.AddRange( suggestionAccounts.Where( v => v.ToAccountType() == AccountType.User ).Select( v => new JQuerySuggestion
			{
				Data = new SuggestionData
				{
					Id = v.Id,
					Group = isPublic ? "Brokers" : "Users",
					Image = v.Image,
					Owner = v.Alias,
				},
				Value = v.Name,
			} ) );

			return listOfSuggestion;
		}

		/// <summary>
		/// Shows the TORBERO short code when the input matches it exactly, otherwise the MLS
		/// number. The result is lazy, and input must not be null.
		/// </summary>
		public static IEnumerable<JQuerySuggestion> ToSuggestions( this IEnumerable<Listing> value, string input )
		{
			if( value == null ) return new List<JQuerySuggestion>( 0 );
			// Suffix is the bracketed street, or "[Undisclosed Address]" when ShowAddress is 0 or
			// the street is empty. Input "123" with short code 123 gives "TORBERO# 123 [street]".
			return value.Select( l => new JQuerySuggestion
			{
				Value = (input.Equals( l.ShortCode.ToString() ) ? "TORBERO# " + l.ShortCode.ToString() : "MLS# " + l.MlsListingId) + (l.ShowAddress != 0 && !string.IsNullOrEmpty( l.Address?.Street ) ? " [" + l.Address.Street + "]" : " [Undisclosed Address]"),
				Data = l.ToSuggestionData(),
			} );
		}

		public static JQuerySuggestion ToSuggestion( this Listing value, string input )
		{
			// Returns an empty suggestion, never null, for a null listing, a hidden address or an
			// address that formats to blank.
			if( value == null ) return new JQuerySuggestion();
			if( value.ShowAddress == 0 || string.IsNullOrWhiteSpace( value.ToSuggestionAddress() ) ) return new JQuerySuggestion();

			return new JQuerySuggestion
			{
				Value = (input.Equals( value.ShortCode.ToString() ) ? $"TORBERO# {value.ShortCode}" : "MLS# " + value.MlsListingId) + " [" + value.Address.Street + "]",
				Data = value.ToSuggestionData(),
			};
		}
	}
}
