using System.ComponentModel;
using System.Xml.Serialization;

namespace RALRATRO.Core.Options
{
    /// <summary>
    /// Serialized settings holder; Application defaults to false and is omitted from XML while it
    /// stays false.
    /// </summary>
    public class Settings
    {
        private bool application;

        public Settings()
        {
            this.application = false;
        }

        [XmlElement, DefaultValue(false)]
        public bool Application
        {
            get
            {
                return this.application;
            }
            set
            {
                if (this.application != value)
                {
                    this.application = value;
                }
            }
        }

        /// <summary>
        /// The address that answers "version" (the newest program version on its first line and
        /// channel list version on its second) and "channels" (the channel list).
        /// </summary>
        [XmlElement, DefaultValue(null)]
        public string UrlUpdate { get; set; }

        /// <summary>
        /// The address that takes the usage statistics and the broken-channel reports.
        /// </summary>
        [XmlElement, DefaultValue(null)]
        public string UrlStats { get; set; }
    }
}
