/*
 * Holds the program's option groups (view, video, audio, general, update) and relays each group's
 * PropertyChanged events to this object's own subscribers. Each group is created on first read of
 * its property, with this object as owner. Assigning a group from outside also rewires the event
 * subscription. XmlSerializer reads and writes the view, video, audio and general groups, but
 * skips OptionsUpdate, which is always rebuilt on first read. Two static helpers fill a ComboBox
 * with the grouping choices and find an item's index by enum value.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace RALRATRO.Core.Options
{
    [XmlRoot("Preferences")]
    public class Preferences : INotifyPropertyChanged
    {
        /// <summary>
        /// This object's own flag. Setting it to true does not reach the groups; only setting it to
        /// false has a side effect.
        /// </summary>
        private bool modified;
        private OptionsView optionsView;
        private OptionsVideo optionsVideo;
        private OptionsAudio optionsAudio;
        private OptionsGeneral optionsGeneral;
        private OptionsUpdate optionsUpdate;
        private PropertyChangedEventHandler propertyChanged;

        public Preferences()
        {
        }

        [XmlIgnore]
        public bool Modified
        {
            get
            {
                return this.modified;
            }
            set
            {
                this.modified = value;
                // Only a false value is pushed down; true is just recorded here.
                if (!this.modified)
                {
                    this.ResetModified();
                }
            }
        }

        /// <summary>
        /// Goes through the property getters, so any group not yet built is created and subscribed
        /// before its flag is cleared.
        /// </summary>
        private void ResetModified()
        {
            this.OptionsGeneral.Modified = false;
            this.OptionsView.Modified = false;
            this.OptionsVideo.Modified = false;
            this.OptionsAudio.Modified = false;
            this.OptionsUpdate.Modified = false;
        }

        [XmlElement("OptionsView")]
        public virtual OptionsView OptionsView
        {
            get
            {
                if (this.optionsView == null)
                {
                    // The new group gets this object as owner and is subscribed at once, so its
                    // changes are forwarded from the start.
                    this.optionsView = new OptionsView(this);
                    this.OnSubscribeEvents(this.optionsView);
                }
                return this.optionsView;
            }
            set
            {
                // The old group is unsubscribed before the swap so it stops forwarding events; a
                // null old value is skipped inside OnUnsubscribeEvents. The new value must not be
                // null, because Owner is set on it directly.
                this.OnUnsubscribeEvents(this.optionsView);
                this.optionsView = value;
                this.optionsView.Owner = this;
                this.OnSubscribeEvents(this.optionsView);
            }
        }

        [XmlElement("OptionsVideo")]
        public virtual OptionsVideo OptionsVideo
        {
            get
            {
                if (this.optionsVideo == null)
                {
                    this.optionsVideo = new OptionsVideo(this);
                    this.OnSubscribeEvents(this.optionsVideo);
                }
                return this.optionsVideo;
            }
            set
            {
                this.OnUnsubscribeEvents(this.optionsVideo);
                this.optionsVideo = value;
                this.optionsVideo.Owner = this;
                this.OnSubscribeEvents(this.optionsVideo);
            }
        }

        [XmlElement("OptionsAudio")]
        public virtual OptionsAudio OptionsAudio
        {
            get
            {
                if (this.optionsAudio == null)
                {
                    this.optionsAudio = new OptionsAudio(this);
                    this.OnSubscribeEvents(this.optionsAudio);
                }
                return this.optionsAudio;
            }
            set
            {
                this.OnUnsubscribeEvents(this.optionsAudio);
                this.optionsAudio = value;
                this.optionsAudio.Owner = this;
                this.OnSubscribeEvents(this.optionsAudio);
            }
        }

        [XmlElement("OptionsGeneral")]
        public virtual OptionsGeneral OptionsGeneral
        {
            get
            {
                if (this.optionsGeneral == null)
                {
                    this.optionsGeneral = new OptionsGeneral(this);
                    this.OnSubscribeEvents(this.optionsGeneral);
                }
                return this.optionsGeneral;
            }
            set
            {
                this.OnUnsubscribeEvents(this.optionsGeneral);
                this.optionsGeneral = value;
                this.optionsGeneral.Owner = this;
                this.OnSubscribeEvents(this.optionsGeneral);
            }
        }

        /// <summary>
        /// Not read or written by XmlSerializer, so after loading this group always comes from the
        /// lazy getter.
        /// </summary>
        [XmlIgnore]
        public virtual OptionsUpdate OptionsUpdate
        {
            get
            {
                if (this.optionsUpdate == null)
                {
                    this.optionsUpdate = new OptionsUpdate(this);
                    this.OnSubscribeEvents(this.optionsUpdate);
                }
                return this.optionsUpdate;
            }
            set
            {
                this.OnUnsubscribeEvents(this.optionsUpdate);
                this.optionsUpdate = value;
                this.optionsUpdate.Owner = this;
                this.OnSubscribeEvents(this.optionsUpdate);
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException if the stored view is not a T.
        /// </summary>
        public T GetOptionsView<T>() where T: OptionsView
        {
            return (T) this.OptionsView;
        }

        /// <summary>
        /// Both accessors lock on the instance, so concurrent add and remove calls cannot lose a
        /// handler while the delegate chain is rebuilt.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.propertyChanged = (PropertyChangedEventHandler) Delegate.Combine(this.propertyChanged, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.propertyChanged = (PropertyChangedEventHandler) Delegate.Remove(this.propertyChanged, value);
            }
        }

        /// <summary>
        /// Keeps the original sender, which is the group that changed, but passes new event args
        /// that copy only PropertyName.
        /// </summary>
        protected void NotifyPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this.propertyChanged != null)
            {
                this.propertyChanged(sender, new PropertyChangedEventArgs(e.PropertyName));
            }
        }

        protected void OnSubscribeEvents(Options options)
        {
            if (options != null)
            {
                options.PropertyChanged += new PropertyChangedEventHandler(this.NotifyPropertyChanged);
            }
        }

        protected void OnUnsubscribeEvents(Options options)
        {
            if (options != null)
            {
                // Removing with a fresh delegate works because delegates compare equal when their
                // target and method match.
                options.PropertyChanged -= new PropertyChangedEventHandler(this.NotifyPropertyChanged);
            }
        }

        /// <summary>
        /// Clears the list first, so repeated calls do not duplicate entries. After this, indexes
        /// are Country=0, Category=1, CountryCategory=2, CategoryCountry=3.
        /// </summary>
        public static void BuildGrouping(ComboBox.ObjectCollection items)
        {
            items.Clear();
            items.AddRange(new object[] { new EnumDescriptionWrapper(Grouping.Country), new EnumDescriptionWrapper(Grouping.Category), new EnumDescriptionWrapper(Grouping.CountryCategory), new EnumDescriptionWrapper(Grouping.CategoryCountry) });
        }

        /// <summary>
        /// Every item must implement IEnumWrapper, or the cast throws. The loop returns the first
        /// match or -1 if there is none; after BuildGrouping, Grouping.CategoryCountry gives 3.
        /// </summary>
        public static int FindIndex(ComboBox.ObjectCollection items, Enum value)
        {
            for (int i = 0; i < items.Count; i++)
            {
                if (((IEnumWrapper)items[i]).Value.Equals(value))
                {
                    return i;                  
                }
            }
            return -1;
        }
    }
}
