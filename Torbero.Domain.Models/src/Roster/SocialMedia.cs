namespace Torbero.Domain.Models.Roster
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Text;
    using Utility;

    /// <summary>
    /// Mapped to facebook, linkedin, twitter, instagram, tumblr, youtube
    /// and any others
    /// </summary>
    [DataContract]
    public class SocialMedia
    {
        /// <summary>
        /// Holds all links, but only the per-network URL properties below serialize. A link whose
        /// SocialTypeId has no property here is lost through DataContract serialization.
        /// </summary>
        private IEnumerable<SocialLink> socialLinks;

        /// <summary>
        /// JSON and XML serilization ignored to handle obsolete URLs and will allow storage for varied SM
        /// and do not have a MDS model to use SocialType
        /// </summary>
        [IgnoreDataMember]
        public IEnumerable<SocialLink> SocialLinks
        {
            // Lazily creates an empty list, so reads never return null, even after null is
            // assigned.
            get { return socialLinks ?? (socialLinks = new List<SocialLink>()); }
            set { socialLinks = value; }
        }

        /// <summary>
        /// SocialType includes Tumblr which should not appear on profiles,
        /// any links with this type will not be returned external account members,
        /// and must be purged when we have a SocialType implementation to store
        /// then stakeholders can prioritize
        /// </summary>
        [DataMember]
        public string TwitterUrl
        {
            // Each URL property maps to one SocialType. Setting one to blank removes that
            // network's link.
            get { return GetLink(SocialType.Twitter); }
            set { SetLink(SocialType.Twitter, value); }
        }

        [DataMember]
        public string LinkedInUrl
        {
            get { return GetLink(SocialType.LinkedIn); }
            set { SetLink(SocialType.LinkedIn, value); }
        }

        [DataMember]
        public string FacebookUrl
        {
            get { return GetLink(SocialType.Facebook); }
            set { SetLink(SocialType.Facebook, value); }
        }
        
        [DataMember]
        public string InstagramUrl
        {
            get { return GetLink(SocialType.Instagram); }
            set { SetLink(SocialType.Instagram, value); }
        }
        
        /// <summary>
        /// Still serialized and settable, though ToString leaves it out.
        /// </summary>
        [System.Obsolete]
        [DataMember]
        public string TumblrUrl
        {
            get { return GetLink(SocialType.Tumblr); }
            set { SetLink(SocialType.Tumblr, value); }
        }

        [DataMember]
        public string YouTubeUrl
        {
            get { return GetLink(SocialType.YouTube); }
            set { SetLink(SocialType.YouTube, value); }
        }

        [DataMember]
        public string PinterestUrl
        {
            get { return GetLink(SocialType.Pinterest); }
            set { SetLink(SocialType.Pinterest, value); }
        }

        [DataMember]
        public string VimeoUrl
        {
            get { return GetLink(SocialType.Vimeo); }
            set { SetLink(SocialType.Vimeo, value); }
        }

        private string GetLink(SocialType type)
        {
            // When several links share a type, only the first is read.
            var link = SocialLinks.Where(s => s.SocialTypeId == (int) type).FirstOrDefault();
            return link?.Url;
        }

        private void SetLink(SocialType type, string url)
        {
            // Updates the first match in place; a blank URL passes that match to RemoveTo instead.
            // Without a match, a blank URL does nothing.
            var link = SocialLinks.Where(s => s.SocialTypeId == (int) type).FirstOrDefault();
            if (link != null)
            {
                if (!string.IsNullOrWhiteSpace(url))
                {
                    link.Url = url;
                }
                else
                {
                    SocialLinks = SocialLinks.RemoveTo(link);
                }
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(url))
                {
                    // Links added here always carry Id -1, so several new links share that Id.
                    SocialLinks = SocialLinks.AddTo(new SocialLink { Id = -1, SocialTypeId = (int) type, Url = url }, false);
                }
            }
        }

        public override string ToString()
        {
            var s = new StringBuilder();
            s.AppendLine(base.ToString());
            s.AppendLine("FacebookUrl: " + FacebookUrl);
            s.AppendLine("InstagramUrl: " + InstagramUrl);
            s.AppendLine("LinkedInUrl: " + LinkedInUrl);
            s.AppendLine("TwitterUrl: " + TwitterUrl);
            s.AppendLine("YouTubeUrl: " + YouTubeUrl);
            s.AppendLine("PinterestUrl: " + PinterestUrl);
            s.AppendLine("VimeoUrl:" + VimeoUrl);
            return s.ToString();
        }
    }
}
