/*
 * Base class for option groups. It reads default values from DefaultValue attributes, raises
 * PropertyChanged, and keeps a Modified flag that is passed up to the owning Preferences. Owner
 * and Modified are XmlIgnore, so they are not written and Owner has to be set again after loading.
 */
namespace RALRATRO.Core.Options
{
    using System.ComponentModel;
    using System.Xml.Serialization;

    public abstract class Options : INotifyPropertyChanged
    {
        /// <summary>
        /// Property descriptors of the runtime type, fetched on the first GetDefaultValue call and
        /// reused after that.
        /// </summary>
        private PropertyDescriptorCollection properties;
        private bool propertyChanged;
        private RALRATRO.Core.Options.Preferences preferences;

        public event PropertyChangedEventHandler PropertyChanged;

        protected Options()
        {
        }

        /// <summary>
        /// Because the lookup uses the instance, properties declared in subclasses are found by
        /// name.
        /// </summary>
        public T GetDefaultValue<T>(string nameProperty)
        {
            if (this.properties == null)
            {
                this.properties = TypeDescriptor.GetProperties(this);
            }
            PropertyDescriptor property = this.properties[nameProperty];
            if (property == null)
            {
                return default(T);
            }
            AttributeCollection attributes = property.Attributes;
            DefaultValueAttribute attribute = (DefaultValueAttribute) attributes[typeof(DefaultValueAttribute)];
            // A name that is no property, or one with no DefaultValue attribute, gives default(T);
            // a wrong T fails the cast.
            return ((attribute == null) ? default(T) : ((T) attribute.Value));
        }

        /// <summary>
        /// Raises the event only when a handler is attached. It does not set Modified.
        /// </summary>
        protected void NotifyPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        [XmlIgnore]
        public bool Modified
        {
            get
            {
                return this.propertyChanged;
            }
            // Only setting it to true is passed on to Owner. Clearing it here leaves the owner's
            // flag as it was, and PropertyChanged is not raised.
            set
            {
                this.propertyChanged = value;
                if (this.propertyChanged && (this.Owner != null))
                {
                    this.Owner.Modified = true;
                }
            }
        }

        [XmlIgnore]
        public RALRATRO.Core.Options.Preferences Owner
        {
            get
            {
                return this.preferences;
            }
            set
            {
                if (!object.ReferenceEquals(this.preferences, value))
                {
                    this.preferences = value;
                }
            }
        }
    }
}
