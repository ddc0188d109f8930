/*
 * Holds the general application switches as XML-serializable boolean properties on top of the
 * Options base. Each field starts from GetDefaultValue under a string resource key. When a
 * setter's value actually changes, it stores the value, sets Modified and raises
 * NotifyPropertyChanged with that same key. The public checkNew flag is derived from the playlist
 * and version checks, and the constructor and both of their setters keep it in step.
 */
using System.Xml.Serialization;
using System.ComponentModel;
using RALRATRO.Core.Localize;
using System.Windows.Forms;

namespace RALRATRO.Core.Options {
	public class OptionsGeneral:Options {

		/// <summary>
		/// True only when both checkNewPlaylist and checkNewVersions are true. A direct assignment
		/// to it is overwritten the next time either of those setters changes its value.
		/// </summary>
		public bool checkNew;

		private bool allowMultipleInstances;
		private bool allowReport;
		private bool checkNewPlaylist;
		private bool checkNewVersions;
		private bool showErrors;
		private bool autoLoadPlaylist;

		public OptionsGeneral()
			: base() {
				allowMultipleInstances = GetDefaultValue<bool>(StringResources.GetString(-853257233));
				allowReport = GetDefaultValue<bool>(StringResources.GetString(-853257262));
				checkNewPlaylist = GetDefaultValue<bool>(StringResources.GetString(-853257284));
				checkNewVersions = GetDefaultValue<bool>(StringResources.GetString(-853257307));
				showErrors = GetDefaultValue<bool>(StringResources.GetString(-853257326));
				autoLoadPlaylist = GetDefaultValue<bool>(StringResources.GetString(-853257347));

				// Derived only after both inputs are loaded. With playlist checks on and version
				// checks off, this gives false.
				checkNew = checkNewPlaylist && checkNewVersions;
		}

		public OptionsGeneral(Preferences owner)
			: this() {
				this.Owner = owner;
		}

		[XmlElement]
		[DefaultValue(false)]
		public bool AllowMultipleInstances {
			get {
				return allowMultipleInstances;
			}
			set {
				// Assigning the current value does nothing: Modified stays as it was and no
				// notification is raised.
				if (allowMultipleInstances != value) {
					allowMultipleInstances = value;
					Modified = true;
					NotifyPropertyChanged(StringResources.GetString(-853257233));
				}
			}
		}

		[XmlElement]
		[DefaultValue(true)]
		public bool AllowReport {
			get {
				return allowReport;
			}
			set {
				if (allowReport != value) {
					allowReport = value;
					Modified = true;
					NotifyPropertyChanged(StringResources.GetString(-853257262));
				}
			}
		}

		[XmlElement]
		[DefaultValue(true)]
		public bool CheckNewPlaylist {
			get {
				return checkNewPlaylist;
			}
			set {
				if (checkNewPlaylist != value) {
					checkNewPlaylist = value;
					// Recomputed before the notification is raised, so checkNew already matches
					// the new value when listeners run.
					checkNew = checkNewPlaylist && checkNewVersions;
					Modified = true;
					NotifyPropertyChanged(StringResources.GetString(-853257284));
				}
			}
		}

		[XmlElement]
		[DefaultValue(true)]
		public bool CheckNewVersions {
			get {
				return checkNewVersions;
			}
			set {
				if (checkNewVersions != value) {
					checkNewVersions = value;
					checkNew = checkNewPlaylist && checkNewVersions;
					Modified = true;
					NotifyPropertyChanged(StringResources.GetString(-853257307));
				}
			}
		}

		[XmlElement]
		[DefaultValue(false)]
		public bool ShowErrors {
			get {
				return showErrors;
			}
			set {
				if (showErrors != value) {
					showErrors = value;
					Modified = true;
					NotifyPropertyChanged(StringResources.GetString(-853257326));
				}
			}
		}

		[XmlElement]
		[DefaultValue(true)]
		public bool AutoLoadPlaylist {
			get {
				return autoLoadPlaylist;
			}
			set {
				if (autoLoadPlaylist != value) {
					autoLoadPlaylist = value;
					Modified = true;
					NotifyPropertyChanged(StringResources.GetString(-853257347));
				}
			}
		}
	}
}
