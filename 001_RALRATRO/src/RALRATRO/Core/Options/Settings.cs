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
    }
}
