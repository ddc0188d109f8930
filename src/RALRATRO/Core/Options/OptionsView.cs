/*
 * Holds the display settings for the audio and video views as XML-serializable properties:
 * language, visibility toggles, grouping, docking and displaying choices, a minimize flag and a
 * channel count. The constructor fills each field except language from GetDefaultValue, using the
 * same string resource key its setter later passes to NotifyPropertyChanged. Every setter ignores
 * an assignment equal to the current value; otherwise it stores the value, sets Modified and
 * raises the notification. Audio and video settings live in separate fields, so changing one side
 * never touches the other.
 */
using System.Xml.Serialization;
using System.ComponentModel;
using RALRATRO.Core.Localize;
using System.Windows.Forms;

namespace RALRATRO.Core.Options
{
	public class OptionsView : Options {

		private string language;
		private bool showBitrate;
		private bool showElementsCount;
		private bool showGroupFilterAudio;
		private bool showGroupFilterVideo;
		private bool showGroupsAudio;
		private bool showGroupsVideo;
		/// <summary>
		/// Only the audio side has a group-filter docking field; the video group filter has just
		/// its show flag.
		/// </summary>
		private DockStyle groupFilterAudio;
		private Grouping groupingAudio;
		private Grouping groupingVideo;
		private DockStyle controlsAudio;
		private DockStyle controlsVideo;
		private Displaying displaying;
		private bool minimize;
		/// <summary>
		/// The setter accepts any int, including zero or negatives; no range is enforced here.
		/// </summary>
		private int channels;

		public OptionsView()
			: base() {
				// This is the only field not read through GetDefaultValue: it starts from
				// Localizer.defaultLanguage, while the property carries DefaultValue(null).
				language = Localizer.defaultLanguage;
				showBitrate = GetDefaultValue<bool>(StringResources.GetString(-853251630));
				showElementsCount = GetDefaultValue<bool>(StringResources.GetString(-853251652));
				showGroupFilterVideo = GetDefaultValue<bool>(StringResources.GetString(-853251676));
				showGroupFilterAudio = GetDefaultValue<bool>(StringResources.GetString(-853251703));
				showGroupsAudio = GetDefaultValue<bool>(StringResources.GetString(-853251726));
				showGroupsVideo = GetDefaultValue<bool>(StringResources.GetString(-853251752));
				groupFilterAudio = GetDefaultValue<DockStyle>(StringResources.GetString(-853251770));
				groupingAudio = GetDefaultValue<Grouping>(StringResources.GetString(-853251793));
				groupingVideo = GetDefaultValue<Grouping>(StringResources.GetString(-853251813));
				controlsAudio = GetDefaultValue<DockStyle>(StringResources.GetString(-853251833));
				controlsVideo = GetDefaultValue<DockStyle>(StringResources.GetString(-853250317));
				displaying = GetDefaultValue<Displaying>(StringResources.GetString(-853250337));
				minimize = GetDefaultValue<bool>(StringResources.GetString(-853250354));
				channels = GetDefaultValue<int>(StringResources.GetString(-853250369));
		}

		public OptionsView(Preferences owner)
			: this() {
				this.Owner = owner;
		}

		[XmlElement]
		[DefaultValue(null)]
		public string Language {
			get {
				return language;
			}
			set {
				// String != compares contents, so assigning an equal string held in another
				// instance counts as no change and leaves Modified untouched.
				if (language != value) {
					language = value;
					Modified = true;
					NotifyPropertyChanged(StringResources.GetString(-853252076));
				}
			}
		}

		[XmlElement]
		[DefaultValue(true)]
		public bool ShowBitrate {
			get {
				return showBitrate;
			}
			set {
				// The equality guard keeps repeated assignments of the same value from marking the
				// options modified.
				if (showBitrate != value) {
					showBitrate = value;
					Modified = true;
					NotifyPropertyChanged(StringResources.GetString(-853251630));
				}
			}
		}

		[XmlElement]
		[DefaultValue(true)]
		public bool ShowElementsCount {
			get {
				return showElementsCount;
			}
			set {
				if (showElementsCount != value) {
					showElementsCount = value;
					Modified = true;
					NotifyPropertyChanged(StringResources.GetString(-853251652));
				}
			}
		}

		[XmlElement]
		[DefaultValue(false)]
		public bool ShowGroupFilterAudio {
			get {
				return showGroupFilterAudio;
			}
			set {
				// Setting the audio filter flag leaves showGroupFilterVideo unchanged; the two are
				// independent.
				if (showGroupFilterAudio != value) {
					showGroupFilterAudio = value;
					Modified = true;
					NotifyPropertyChanged(StringResources.GetString(-853251703));
				}
			}
		}

		[XmlElement]
		[DefaultValue(true)]
		public bool ShowGroupsAudio {
			get {
				return showGroupsAudio;
			}
			set {
				if (showGroupsAudio != value) {
					showGroupsAudio = value;
					Modified = true;
					NotifyPropertyChanged(StringResources.GetString(-853251726));
				}
			}
		}

		[XmlElement]
		[DefaultValue(false)]
		public bool ShowGroupFilterVideo {
			get {
				return showGroupFilterVideo;
			}
			set {
				// Uses the same resource key the constructor read for this field's default, so key
				// and field stay paired.
				if (showGroupFilterVideo != value) {
					showGroupFilterVideo = value;
					Modified = true;
					NotifyPropertyChanged(StringResources.GetString(-853251676));
				}
			}
		}

		[XmlElement]
		[DefaultValue(true)]
		public bool ShowGroupsVideo {
			get {
				return showGroupsVideo;
			}
			set {
				if (showGroupsVideo != value) {
					showGroupsVideo = value;
					Modified = true;
					NotifyPropertyChanged(StringResources.GetString(-853251752));
				}
			}
		}

		[XmlElement]
		[DefaultValue(DockStyle.Top)]
		public DockStyle GroupFilterAudio {
			get {
				return groupFilterAudio;
			}
			set {
				// DockStyle is not range-checked; a value cast from an undefined integer is stored
				// as given.
				if (groupFilterAudio != value) {
					groupFilterAudio = value;
					Modified = true;
					NotifyPropertyChanged(StringResources.GetString(-853251770));
				}
			}
		}

		[XmlElement]
		[DefaultValue(Grouping.Country)]
		public Grouping GroupingAudio {
			get {
				return groupingAudio;
			}
			set {
				// Audio and video grouping are kept in separate fields, so they can differ;
				// setting one raises only its own key.
				if (groupingAudio != value) {
					groupingAudio = value;
					Modified = true;
					NotifyPropertyChanged(StringResources.GetString(-853251793));
				}
			}
		}

		[XmlElement]
		[DefaultValue(Grouping.Country)]
		public Grouping GroupingVideo {
			get {
				return groupingVideo;
			}
			set {
				if (groupingVideo != value) {
					groupingVideo = value;
					Modified = true;
					NotifyPropertyChanged(StringResources.GetString(-853251813));
				}
			}
		}

		[XmlElement]
		[DefaultValue(DockStyle.Top)]
		public DockStyle ControlsAudio {
			get {
				return controlsAudio;
			}
			set {
				// Controls docking is stored per media kind, like grouping.
				if (controlsAudio != value) {
					controlsAudio = value;
					Modified = true;
					NotifyPropertyChanged(StringResources.GetString(-853251833));
				}
			}
		}

		[XmlElement]
		[DefaultValue(DockStyle.Top)]
		public DockStyle ControlsVideo {
			get {
				return controlsVideo;
			}
			set {
				if (controlsVideo != value) {
					controlsVideo = value;
					Modified = true;
					NotifyPropertyChanged(StringResources.GetString(-853250317));
				}
			}
		}

		[XmlElement]
		[DefaultValue(Displaying.Taskbar)]
		public Displaying Displaying {
			get {
				return displaying;
			}
			set {
				// The Displaying enum value is stored as given, without validation.
				if (displaying != value) {
					displaying = value;
					Modified = true;
					NotifyPropertyChanged(StringResources.GetString(-853250337));
				}
			}
		}

		[XmlElement]
		[DefaultValue(false)]
		public bool Minimize {
			get {
				return minimize;
			}
			set {
				// Every real change marks the options modified, true to false as well as false to
				// true.
				if (minimize != value) {
					minimize = value;
					Modified = true;
					NotifyPropertyChanged(StringResources.GetString(-853250354));
				}
			}
		}

		[XmlElement]
		[DefaultValue(7)]
		public int Channels {
			get {
				return channels;
			}
			set {
				// For example, assigning 7 when the value is 7 does nothing, while assigning 5
				// stores 5, sets Modified and notifies.
				if (channels != value) {
					channels = value;
					Modified = true;
					NotifyPropertyChanged(StringResources.GetString(-853250369));
				}
			}
		}
	}
}
