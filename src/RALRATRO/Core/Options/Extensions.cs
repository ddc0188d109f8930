/*
 * Groups the audio and video rule sets, stored as BA and BV under the Extensions root, and sends
 * each media item to the set for its mode. RefreshAll must run after loading so both sets have
 * their matchers before IsAllowedFor is called.
 */
namespace RALRATRO.Core.Options
{
    using System.Xml.Serialization;

    [XmlRoot(ElementName="Extensions")]
    public class Extensions
    {
        private BitrateConditions audioConditions;
        private BitrateConditions videoConditions;

        /// <summary>
        /// Media with a non-positive bitrate is never filtered.
        /// </summary>
        internal bool IsAllowedFor(MediaItem media)
        {
            // The bitrate is what gets checked against the rules for the media's mode.
            if (media.GetBitrate() <= 0)
            {
                return true;
            }
            // Audio and Video each use their own set, and any other mode passes unfiltered.
            if (media.GetMode() == PlayerMode.Audio)
            {
                return this.BitrateAudio.IsBitrateAllowed(media.GetBitrate());
            }
            if (media.GetMode() == PlayerMode.Video)
            {
                return this.BitrateVideo.IsBitrateAllowed(media.GetBitrate());
            }
            return true;
        }

        internal void RefreshAll()
        {
            this.BitrateAudio.RefreshMatcher();
            this.BitrateVideo.RefreshMatcher();
        }

        /// <summary>
        /// An unknown mode gets a new, disabled set that is not attached to this object, so changes
        /// made to it are not kept or saved.
        /// </summary>
        internal BitrateConditions GetConditions(PlayerMode mode)
        {
            if (mode == PlayerMode.Audio)
            {
                return this.BitrateAudio;
            }
            if (mode == PlayerMode.Video)
            {
                return this.BitrateVideo;
            }
            return new BitrateConditions();
        }

        /// <summary>
        /// Created when first read, so a file with no BA element still yields a usable set that has
        /// filtering off.
        /// </summary>
        [XmlElement("BA")]
        public BitrateConditions BitrateAudio
        {
            get
            {
                if (this.audioConditions == null)
                {
                    this.audioConditions = new BitrateConditions();
                }
                return this.audioConditions;
            }
            set
            {
                this.audioConditions = value;
            }
        }

        [XmlElement("BV")]
        public BitrateConditions BitrateVideo
        {
            get
            {
                if (this.videoConditions == null)
                {
                    this.videoConditions = new BitrateConditions();
                }
                return this.videoConditions;
            }
            set
            {
                this.videoConditions = value;
            }
        }
    }
}
