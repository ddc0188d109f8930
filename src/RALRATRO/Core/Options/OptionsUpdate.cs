/*
 * Stores the update interval and a statistics URL as XML elements. Here the setters only assign
 * the field, leaving Modified and change notifications untouched.
 */
using System.Xml.Serialization;
using System.ComponentModel;

namespace RALRATRO.Core.Options
{
	public class OptionsUpdate : Options{

		private int interval;
		/// <summary>
		/// Neither constructor sets this field, so it stays null until assigned.
		/// </summary>
		private string urlStats;

		public OptionsUpdate()
			: base() {
				interval = GetDefaultValue<int>(StringResources.GetString(-853272446));
		}

		public OptionsUpdate(Preferences owner)
			: this() {
				this.Owner = owner;
		}

		[XmlElement]
		[DefaultValue(600000)]
		public int Interval {
			get {
				return interval;
			}
			set {
				if (interval != value) {
					interval = value;
				}
			}
		}

		[XmlElement]
		[DefaultValue(null)]
		public string UrlStats {
			get {
				return urlStats;
			}
			set {
				if (urlStats != value) {
					urlStats = value;
				}
			}
		}
	}
}
