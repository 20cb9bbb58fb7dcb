/*
 * Holds the fields shared by roster accounts; Company, Office, OfficeGroup and AgentTile all
 * derive from it. SocialLinks reads and writes through the SocialMedia object and creates one when
 * it is null. ImageUrl keeps whatever was assigned until SetImageUrl recomputes it. The new value
 * comes from a folder URI, the Alias used as a .png file name, the HasImage flag and a non-blank
 * Name. Video keeps a parsed absolute Uri behind a string property.
 */
namespace Torbero.Domain.Models.Roster
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Text;
    using Contracts;
    using Geography;
    using Newtonsoft.Json;
    using Utility;

    public class Account : Domain.Models.Authorization.Resource<int, int>, IIdentifiable, IIdentifiable<int>, INamed
    {
        /// <summary>
        /// Brief descriptor suitable for display in lists
        /// </summary>
        public string Alias { get; set; }

        /// <summary>
        /// Display name (when entity is not private)
        /// </summary>
        public virtual string Name { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<SocialLink> SocialLinks
        {
            // The getter returns a new list copied from SocialMedia, so adding to or removing from
            // the result leaves the stored links unchanged; assign the property to change them.
            get
            {
                if (SocialMedia == null)
                {
                    SocialMedia = new SocialMedia();
                }

                return SocialMedia.SocialLinks.ToList();
            }
            set
            {
                if (SocialMedia == null)
                {
                    SocialMedia = new SocialMedia();
                }

                SocialMedia.SocialLinks = value.ToListEmptyForNull();
            }
        }

        /// <summary>
        /// DefaultValue only describes the default to serializers and tools; the initializer is
        /// what makes new accounts active.
        /// </summary>
        [DefaultValue(true)]
        public bool IsActive { get; set; } = true;

        [DefaultValue(false)]        
        public bool IsDeleted { get; set; }

        /// <summary>
        /// Both stamps are taken in UTC at construction, each by its own call, so they can differ
        /// by a few ticks.
        /// </summary>
        public DateTime Created { get; set; } = DateTime.UtcNow;

        public DateTime Updated { get; set; } = DateTime.UtcNow;

        public int? UpdatedUserId { get; set; }

        public int? RosterAdminId { get; set; }

        /// <summary>
        /// Serialized as the enum member name. Company, Office and OfficeGroup override this with
        /// getter-only constants, so on them a set still runs the base setter but reads keep
        /// returning the fixed type.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        [System.ComponentModel.DefaultValue(AccountType.Unknown)]
        public virtual AccountType Type { get; set; }

        public Location Location { get; set; } = new Location();

        public virtual string LocationName { get; set; } = string.Empty;

        public IEnumerable<EmailAddress> EmailAddresses { get; set; } = new List<EmailAddress>();

        public EmailAddress TorberoEmailAddress
        {
            // Picks the first address whose Email contains the domain text, using case-sensitive
            // ordinal matching; yields null when EmailAddresses is null or nothing matches.
            get { return EmailAddresses?.FirstOrDefault(a => a.Email.Contains("@brokerage.example")); }
        }

        public IEnumerable<Phone> Phones { get; set; } = new List<Phone>();

        public Phone PrimaryPhone
        {
            // Takes the first phone in sequence order; the Phone.Primary flag is not consulted.
            get { return Phones?.FirstOrDefault(); }
        }

        public IEnumerable<Link> Links { get; set; } = new List<Link>();

        public bool HasImage { get; set; }

        public Uri ImageUrl { get; set; }

        private Uri _video;

        public string Video
        {
            // Reads back the normalized absolute form of the stored Uri, which need not match the
            // exact string that was set.
            get { return _video?.AbsoluteUri; }
            // Blank input clears the video; a string that is not an absolute URI, such as a bare
            // file name, is ignored and the previous value stays.
            set
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    _video = null;
                    return;
                }

                if (Uri.TryCreate(value, UriKind.Absolute, out var uri))
                {
                    _video = uri;
                }
            }
        }

        public int? RelianceId { get; set; }

        public SocialMedia SocialMedia { get; set; } = new SocialMedia();

        /// <summary>
        /// Throws on a null folder, then always overwrites ImageUrl, so a result that cannot be
        /// calculated sets it to null; returns this for chaining.
        /// </summary>
        public virtual Account SetImageUrl(Uri imageFolder)
        {
            if (imageFolder == null)
            {
                throw new ArgumentNullException(nameof(imageFolder));
            }

            var uri = CalculateImageUrl(imageFolder);
            ImageUrl = uri;
            return this;
        }

        public override string ToString()
        {
            var s = new StringBuilder();
            s.AppendLine(base.ToString());
            s.AppendLine("Alias: " + Alias);
            s.AppendLine("Name: " + Name);
            s.AppendLine($"{nameof(Type)}: {Type}");
            s.AppendLine($"{nameof(PrimaryPhone)}: {PrimaryPhone}");
            s.AppendLine($"{nameof(IsActive)}: {IsActive}");
            s.AppendLine($"{nameof(IsDeleted)}: {IsDeleted}");
            s.AppendLine($"{nameof(RosterAdminId)}: {RosterAdminId}");
            s.AppendLine("Video: " + Video);
            return s.ToString();
        }

        /// <summary>
        /// Example: with HasImage true, a non-blank Name, Alias ABC and a folder whose path is
        /// /images/, the path becomes /images/ABC.png. The file name is appended as is, so the
        /// folder path needs a trailing slash; /images would give /imagesABC.png.
        /// </summary>
        protected Uri CalculateImageUrl(Uri imageFolder)
        {
            // DO assume the calling function knows this is a good time
            // to request calculation of an image.
            // Returning empty lets the logic calling this function choose
            // what to do with a non-calculable result.

            // DO NOT assume lack of a flag implies no image

            if (!HasImage)
            {
                return null;
            }

            if (imageFolder == null)
            {
                return null;
            }

            if (string.IsNullOrWhiteSpace(Name))
            {
                return null;
            }

            // DO use inputs rather than global state.
            // Caller will already be inspecting stateful
            // information regarding whether this calculation
            // is a good time or not.
            // This improves testability. 
            var uriEditor = new UriBuilder(imageFolder);
            var imageFileName = CalculateImageFileName();
            if (string.IsNullOrWhiteSpace(imageFileName))
            {
                return null;
            }

            uriEditor.Path += imageFileName;
            return uriEditor.Uri;
        }

        /// <summary>
        /// Returns Alias plus .png, or empty when Alias is blank, which CalculateImageUrl turns
        /// into a null URL.
        /// </summary>
        protected string CalculateImageFileName()
        {
            if (string.IsNullOrWhiteSpace(Alias))
            {
                return string.Empty;
            }

            return $"{Alias}.png";
        }
    }
}
