/*
 * Binds one command's state and events to any number of Windows Forms components by reflection, so
 * menu items, toolbar buttons and other targets stay in step with the action. Property setters
 * store the value and, only when it changes, push it by name to every registered target through
 * UpdateTag, which skips targets lacking that property. AddTarget records a target, copies the
 * current state onto it and, outside design mode, subscribes OnClick, OnCheckedChanged and
 * OnCheckStateChanged to its same-named events; RemoveTarget unsubscribes them. Those handlers
 * copy the target's check state back and re-raise the action's own events with the action as
 * sender.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

namespace RALRATRO.Core
{
    [Serializable]
    [DesignTimeVisible(false)]
    [DefaultEvent("Click")]
    public sealed class Action : Component
    {
        public Action()
        {
        }

        public Action(IContainer container)
            : this()
        {
            // Registering with the container ties this component's disposal to the container's.
            container.Add(this);
        }

        /// <summary>
        /// Single store for both Checked and CheckState; Checked is derived as anything other than
        /// Unchecked.
        /// </summary>
        private CheckState FCheckState;

        public event EventHandler Click;
        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;

        [DefaultValue("")]
        public string Key
        {
            get
            {
                return FKey;
            }
            set
            {
                if (value != FKey)
                {
                    // Tag, ToolTipText and accessible text on targets are refreshed from the new
                    // key before FKeyData is reparsed.
                    FKey = value;
                    UpdateTagAll();
                    UpdateKeyData();
                }
            }
        }

        private string FKey = string.Empty;
        private void UpdateKeyData()
        {
            try
            {
                // KeysConverter parses text such as "Ctrl+S" into Keys.Control | Keys.S; text it
                // cannot parse throws, and the catch turns that into Keys.None.
                FKeyData = (Keys)new KeysConverter().ConvertFromString(FKey);
            }
            catch
            {
                FKeyData = Keys.None;
            }
        }

        private Keys FKeyData;

        /// <summary>
        /// Returns the value cached by UpdateKeyData when Key was set, not a fresh parse.
        /// </summary>
        public Keys KeyData()
        {
            return FKeyData;
        }

        [DefaultValue("")]
        public string Hint
        {
            get
            {
                return FHint;
            }
            set
            {
                if (value != FHint)
                {
                    FHint = value;
                    UpdateTagAll();
                }
            }
        }

        private string FHint = string.Empty;

        /// <summary>
        /// Public with the EventHandler signature so it can be attached to target events; it
        /// re-raises Click with this action as sender, dropping the original sender.
        /// </summary>
        public void OnClick(object sender, EventArgs e)
        {
            if (Click != null)
            {
                Click(this, e);
            }
        }

        public void OnCheckedChanged(object sender, EventArgs e)
        {
            // Takes the state from the target that raised the event, so the one the user changed
            // decides. A bool Checked maps only to Checked or Unchecked, never to Indeterminate.
            if (sender is Component Target)
            {
                PropertyInfo pi = Target.GetType().GetProperty("CheckState");
                if (pi != null)
                {
                    // Assigned to the field, not the CheckState property, so UpdateTag isn't run
                    // and other targets are not pushed the new state from here.
                    FCheckState = (CheckState)pi.GetValue(Target, null);
                }
                else
                {
                    pi = Target.GetType().GetProperty("Checked");
                    if (pi != null)
                    {
                        FCheckState = (bool)pi.GetValue(Target, null) ? CheckState.Checked : CheckState.Unchecked;
                    }
                }
            }
            // Raised after the state is read, so handlers reading Checked or CheckState see the
            // value just taken from the target.
            if (CheckedChanged != null)
            {
                CheckedChanged(this, e);
            }
        }

        public void OnCheckStateChanged(object sender, EventArgs e)
        {
            // Reads only CheckState, from the target that raised the event. Targets that have just
            // Checked are handled by OnCheckedChanged.
            if (sender is Component Target)
            {
                PropertyInfo pi = Target.GetType().GetProperty("CheckState");
                if (pi != null)
                {
                    FCheckState = (CheckState)pi.GetValue(Target, null);
                }
            }
            if (CheckStateChanged != null)
            {
                CheckStateChanged(this, e);
            }
        }

        /// <summary>
        /// Only stored on the action; targets' Tag properties receive Key through UpdateKey, not
        /// this value.
        /// </summary>
        [DefaultValue(0), TypeConverter(typeof(System.ComponentModel.StringConverter))]
        public object Tag
        {
            get { return FTag; }
            set { FTag = value; }
        }
        private object FTag = 0;

        [DefaultValue("")]
        public string Caption
        {
            get
            {
                return FCaption;
            }
            set
            {
                if (value != FCaption)
                {
                    FCaption = value;
                    // Both Text and Caption are tried because a target may expose either;
                    // UpdateTag ignores whichever it lacks.
                    UpdateTag("Text", FCaption);
                    UpdateTag("Caption", FCaption);
                    UpdateTagAll();
                }
            }
        }

        private string FCaption = string.Empty;

        [DefaultValue(true)]
        public bool Enabled
        {
            get
            {
                return FEnabled;
            }
            set
            {
                if (value != FEnabled)
                {
                    FEnabled = value;
                    UpdateTag("Enabled", FEnabled);
                }
            }
        }

        private bool FEnabled = true;

        [DefaultValue(false)]
        public bool Checked
        {
            get
            {
                // Indeterminate also counts as checked, so with CheckState.Indeterminate this
                // returns true.
                return FCheckState != CheckState.Unchecked;
            }
            set
            {
                // Comparing with the derived value means setting true while Indeterminate changes
                // nothing; the state stays Indeterminate.
                if (value != Checked)
                {
                    CheckState = value ? CheckState.Checked : CheckState.Unchecked;
                }
            }
        }

        [DefaultValue(CheckState.Unchecked)]
        public CheckState CheckState
        {
            get
            {
                return FCheckState;
            }
            set
            {
                // Only a real change is pushed, as "CheckState" to targets that have it or as a
                // bool Checked to those that don't.
                if (value != FCheckState)
                {
                    FCheckState = value;
                    UpdateTag("CheckState", FCheckState);
                }
            }
        }

        [DefaultValue(true)]
        public bool Visible
        {
            get
            {
                return FVisible;
            }
            set
            {
                if (value != FVisible)
                {
                    FVisible = value;
                    // In the designer UpdateTag skips Visible, so targets keep their own Visible
                    // there while this flag still changes.
                    UpdateTag("Visible", FVisible);
                }
            }
        }

        private bool FVisible = true;

        [Editor("System.Windows.Forms.Design.ImageIndexEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor)), TypeConverter(typeof(System.Windows.Forms.ImageIndexConverter)), DefaultValue(-1)]
        public int ImageIndex
        {
            get
            {
                return FImageIndex;
            }
            set
            {
                // -1 means no image; UpdateImageIndex ignores -1 and indexes past the end of the
                // list, so those values push the number but no Image.
                if (value != FImageIndex)
                {
                    FImageIndex = value;
                    UpdateTag("ImageIndex", FImageIndex);
                    UpdateImageIndex();
                }
            }
        }

        private int FImageIndex = -1;

        [Browsable(false)]
        public ImageList ImageList
        {
            get
            {
                // Returns the shared SystemImages.Images16x16 list on every call; ImageIndex
                // counts into it.
                return SystemImages.Images16x16;
            }
        }

        /// <summary>
        /// Registered targets, walked by every broadcasting setter; List.Add accepts duplicates.
        /// </summary>
        private List<Component> FComponents = new List<Component>();

        #region Components
        /// <summary>
        /// State is copied onto the target before events are hooked; adding one target twice stores
        /// it twice and subscribes each handler twice.
        /// </summary>
        public void AddTarget(Component Target)
        {
            FComponents.Add(Target);
            UpdateTagAll(Target);
            if (!Design.InDesign(this))
            {
                UpdateAll(Target);
            }
        }

        public void RemoveTarget(Component Target)
        {
            // Remove drops only the first occurrence; the target keeps whatever property values
            // the action last gave it.
            bool Active = FComponents.Remove(Target);
            if (!Design.InDesign(this))
            {
                ReleaseAll(Target);
            }
        }

        #endregion

        #region Update
        /// <summary>
        /// Looks each event up by name and attaches the matching handler, skipping targets without
        /// it; AddEventHandler throws if the event's delegate type isn't EventHandler.
        /// </summary>
        private void UpdateAll(Component Target)
        {
            if (Target != null)
            {
                EventInfo ei = Target.GetType().GetEvent("Click");
                if (ei != null)
                {
                    ei.AddEventHandler(Target, new EventHandler(OnClick));
                }
                ei = Target.GetType().GetEvent("CheckedChanged");
                if (ei != null)
                {
                    ei.AddEventHandler(Target, new EventHandler(OnCheckedChanged));
                }
                ei = Target.GetType().GetEvent("CheckStateChanged");
                if (ei != null)
                {
                    ei.AddEventHandler(Target, new EventHandler(OnCheckStateChanged));
                }
            }
        }

        /// <summary>
        /// A fresh delegate over the same method and target compares equal to the one added in
        /// UpdateAll, so RemoveEventHandler finds and removes it.
        /// </summary>
        private void ReleaseAll(Component Target)
        {
            if (Target != null)
            {
                EventInfo ei = Target.GetType().GetEvent("Click");
                if (ei != null)
                {
                    ei.RemoveEventHandler(Target, new EventHandler(OnClick));
                }
                ei = Target.GetType().GetEvent("CheckedChanged");
                if (ei != null)
                {
                    ei.RemoveEventHandler(Target, new EventHandler(OnCheckedChanged));
                }
                ei = Target.GetType().GetEvent("CheckStateChanged");
                if (ei != null)
                {
                    ei.RemoveEventHandler(Target, new EventHandler(OnCheckStateChanged));
                }
            }
        }

        /// <summary>
        /// Copies the full state onto one target; ImageList is set before ImageIndex so the index
        /// refers to that list, and UpdateKey adds Tag, ToolTipText and accessible text.
        /// </summary>
        private void UpdateTagAll(Component Target)
        {
            UpdateTag(Target, "Text", FCaption);
            UpdateTag(Target, "Caption", FCaption);
            UpdateTag(Target, "Enabled", FEnabled);
            UpdateTag(Target, "CheckState", FCheckState);
            UpdateTag(Target, "Visible", FVisible);
            UpdateTag(Target, "ImageList", ImageList);
            UpdateTag(Target, "ImageIndex", FImageIndex);
            UpdateImageIndex(Target);
            UpdateKey(Target);
        }

        /// <summary>
        /// Broadcasts one property to every registered target in list order.
        /// </summary>
        private void UpdateTag(string PropertyName, object PropertyValue)
        {
            foreach (Component Target in FComponents)
            {
                UpdateTag(Target, PropertyName, PropertyValue);
            }
        }

        private void UpdateTag(Component Target, string PropertyName, object PropertyValue)
        {
            switch (PropertyName)
            {
                //在设计器中不能修改此属性
                case "Visible":
                    if (Design.InDesign(this))
                    {
                        return;
                    }
                    break;
            }
            // Looked up by exact name on the runtime type; SetValue throws if the value's type
            // doesn't fit the property.
            PropertyInfo pi = Target.GetType().GetProperty(PropertyName);
            if (pi != null)
            {
                // ToolBarButton's Enabled is a bool, as on every other target.
                if (PropertyName == "Enabled" && Target.GetType().FullName == "System.Windows.Forms.ToolBarButton")
                {
                    pi.SetValue(Target, (bool)PropertyValue, null);
                    return;
                }
                pi.SetValue(Target, PropertyValue, null);
            }
            else if (PropertyName == "CheckState")
            {
                //CheckState 支持转换为 bool( ButtonMenu )
                pi = Target.GetType().GetProperty("Checked");
                if (pi != null)
                {
                    if (Target.GetType().FullName == "System.Windows.Forms.ToolBarButton")
                    {
                        int b = 0;
                        CheckState s = (CheckState)PropertyValue;
                        switch (s) {
                            case CheckState.Checked:
                                b = 1;
                                break;
                            case CheckState.Unchecked:
                                b = 2;
                                break;
                        }
                        pi.SetValue(Target, b, null);
                        return;
                    }
                    // Targets with only a bool Checked get the derived Checked value, so
                    // Indeterminate becomes true.
                    pi.SetValue(Target, Checked, null);
                }
            }
        }

        private void UpdateImageIndex()
        {
            foreach (Component Target in FComponents)
            {
                UpdateImageIndex(Target);
            }
        }

        private void UpdateImageIndex(Component Target)
        {
            if (ImageList == null) return;
            if (ImageIndex < 0 || ImageIndex >= ImageList.Images.Count) return;
            // A target with its own Image property gets the bitmap directly; otherwise the object
            // in its ToolTipProvider, if any, gets it.
            PropertyInfo pi = Target.GetType().GetProperty("Image");
            if (pi != null)
            {
                object o = ImageList.Images[ImageIndex];
                pi.SetValue(Target, o, null);
            }
            else if (pi == null)
            {
                pi = Target.GetType().GetProperty("ToolTipProvider");
                if (pi != null)
                {
                    object tt = pi.GetValue(Target, null);
                    if (tt != null)
                    {
                        pi = tt.GetType().GetProperty("Image");
                        if (pi != null)
                        {
                            object o = ImageList.Images[ImageIndex];
                            pi.SetValue(tt, o, null);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Refreshes only the Key and Hint derived properties on every target, through UpdateKey.
        /// </summary>
        private void UpdateTagAll()
        {
            foreach (Component Target in FComponents)
            {
                UpdateKey(Target);
            }
        }

        /// <summary>
        /// Skipped entirely in the designer, so Tag, ToolTipText and accessible text are set only
        /// at run time.
        /// </summary>
        private void UpdateKey(Component Target)
        {
            if (Design.InDesign(this))
            {
                return;
            }
            UpdateTag(Target, "Tag", Key);
            UpdateTag(Target, "ToolTipText", Hint);
            if (!string.IsNullOrEmpty(Key))
            {
                // A key of "S" gives the accessible name "(ALT+S)".
                UpdateTag(Target, "AccessibleName", string.Concat("(ALT+", Key, ")"));
            }
            if (!string.IsNullOrEmpty(Hint))
            {
                // With Key "S" and Hint "Save" this gives "Save(ALT+S)"; with no Key it is just
                // "Save". An empty Hint leaves the target's description as it was.
                UpdateTag(Target, "AccessibleDescription", string.IsNullOrEmpty(Key) ? Hint : string.Concat(Hint, "(ALT+", Key, ")"));
            }
        }
        #endregion

        /// <summary>
        /// True only when the action is both Enabled and Visible.
        /// </summary>
        [Browsable(false)]
        public bool Active
        {
            get
            {
                return Enabled && Visible;
            }
        }
    }
}
