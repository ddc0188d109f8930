/*
 * Holds the stretch-to-fit video option, which starts from GetDefaultValue. On an actual change it
 * is marked Modified and announced with the same resource key that was used to read its default.
 */
using System.Xml.Serialization;
using System.ComponentModel;

namespace RALRATRO.Core.Options
{
    public class OptionsVideo : Options {

        private bool stretchToFit;

        public OptionsVideo() : base() {
				stretchToFit = GetDefaultValue<bool>(StringResources.GetString(-853270946));
        }

        public OptionsVideo(Preferences owner) : this() {
            this.Owner = owner;
        }

        [XmlElement]
        [DefaultValue(true)]
        public bool StretchToFit {
            get {
                return stretchToFit;
            }
            set {
                // Equal assignments return without marking Modified or notifying.
                if (stretchToFit != value) {
                    stretchToFit = value;
                    Modified = true;
                    NotifyPropertyChanged(StringResources.GetString(-853270946));
                }
            }
        }
    }
}
