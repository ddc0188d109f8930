// Stand-in for the ComponentFactory.Krypton.Toolkit UI library, which no package registry here
// serves. Each class derives from the matching Windows Forms control and does that control's
// work; only the members the program calls are here. No palettes, no custom drawing.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
	/// <summary>Label looks the program asks for; the stand-in maps them onto the font style.</summary>
	public enum LabelStyle
	{
		NormalPanel,
		ItalicControl,
		TitleControl
	}

	/// <summary>The text values of a Krypton control, kept on the control itself.</summary>
	public class ContentValues
	{
		private readonly Control owner;

		public ContentValues(Control owner)
		{
			this.owner = owner;
		}

		public string Text
		{
			get { return owner.Text; }
			set { owner.Text = value; }
		}

		public string Heading
		{
			get { return owner.Text; }
			set { owner.Text = value; }
		}
	}

	internal static class LabelStyles
	{
		public static Font Apply(Font font, LabelStyle style)
		{
			switch (style)
			{
				case LabelStyle.ItalicControl:
					return new Font(font, FontStyle.Italic);
				case LabelStyle.TitleControl:
					return new Font(font, FontStyle.Bold);
				default:
					return new Font(font, FontStyle.Regular);
			}
		}
	}

	public class KryptonForm : Form
	{
	}

	/// <summary>Sets the look of every Krypton control; the stand-in has one look only.</summary>
	public class KryptonManager : Component
	{
		public KryptonManager()
		{
		}

		public KryptonManager(IContainer container)
		{
			if (container != null)
				container.Add(this);
		}
	}

	public class KryptonPanel : Panel, ISupportInitialize
	{
		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	public class KryptonSplitContainer : SplitContainer
	{
	}

	public class KryptonGroupBox : GroupBox, ISupportInitialize
	{
		private readonly KryptonPanel panel;
		private readonly ContentValues values;

		public KryptonGroupBox()
		{
			values = new ContentValues(this);
			panel = new KryptonPanel();
			panel.Dock = DockStyle.Fill;
			Controls.Add(panel);
		}

		/// <summary>The client area that holds the group's controls.</summary>
		public KryptonPanel Panel
		{
			get { return panel; }
		}

		public ContentValues Values
		{
			get { return values; }
		}

		/// <summary>
		/// The panel follows the client area at once, also while layout is suspended, so that
		/// controls anchored in it keep the distances they were designed with.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			panel.Bounds = DisplayRectangle;
			base.OnSizeChanged(e);
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	/// <summary>A button shown on a header; an Action drives it through Click, Enabled and Checked.</summary>
	public class ButtonSpecAny : Component
	{
		private string text;
		private string toolTipText;
		private bool enabled = true;
		private bool visible = true;
		private bool isChecked;

		public event EventHandler Click;

		/// <summary>Raised when a property the header shows changes.</summary>
		public event EventHandler Changed;

		public string Text
		{
			get { return text; }
			set { text = value; OnChanged(); }
		}

		public string ToolTipText
		{
			get { return toolTipText; }
			set { toolTipText = value; OnChanged(); }
		}

		public Image Image { get; set; }

		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; OnChanged(); }
		}

		public bool Visible
		{
			get { return visible; }
			set { visible = value; OnChanged(); }
		}

		public bool Checked
		{
			get { return isChecked; }
			set { isChecked = value; OnChanged(); }
		}

		public void PerformClick()
		{
			if (Click != null)
				Click(this, EventArgs.Empty);
		}

		private void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}
	}

	/// <summary>The buttons of a header, shown at its right end.</summary>
	public class ButtonSpecCollection
	{
		private readonly KryptonHeader owner;

		internal ButtonSpecCollection(KryptonHeader owner)
		{
			this.owner = owner;
		}

		public void Add(ButtonSpecAny spec)
		{
			CheckBox button = new CheckBox();
			button.Appearance = Appearance.Button;
			button.AutoCheck = false;
			button.Dock = DockStyle.Right;
			button.AutoSize = true;
			button.Click += delegate { spec.PerformClick(); };
			ToolTip tip = new ToolTip();
			EventHandler update = delegate
			{
				button.Text = string.IsNullOrEmpty(spec.Text) ? spec.ToolTipText : spec.Text;
				button.Enabled = spec.Enabled;
				button.Visible = spec.Visible;
				button.Checked = spec.Checked;
				tip.SetToolTip(button, spec.ToolTipText);
			};
			spec.Changed += update;
			update(spec, EventArgs.Empty);
			owner.Controls.Add(button);
		}
	}

	public class KryptonHeader : Label
	{
		private readonly ContentValues values;
		private readonly ButtonSpecCollection buttonSpecs;

		public KryptonHeader()
		{
			values = new ContentValues(this);
			buttonSpecs = new ButtonSpecCollection(this);
			Dock = DockStyle.Top;
			AutoSize = false;
			Height = 24;
			TextAlign = ContentAlignment.MiddleLeft;
			Font = new Font(Font, FontStyle.Bold);
		}

		public ContentValues Values
		{
			get { return values; }
		}

		public ButtonSpecCollection ButtonSpecs
		{
			get { return buttonSpecs; }
		}
	}

	public class KryptonButton : Button
	{
		private readonly ContentValues values;

		public KryptonButton()
		{
			values = new ContentValues(this);
		}

		public ContentValues Values
		{
			get { return values; }
		}
	}

	public class KryptonLabel : Label
	{
		private readonly ContentValues values;
		private LabelStyle labelStyle;

		public KryptonLabel()
		{
			values = new ContentValues(this);
			AutoSize = true;
		}

		public ContentValues Values
		{
			get { return values; }
		}

		public LabelStyle LabelStyle
		{
			get { return labelStyle; }
			set
			{
				labelStyle = value;
				Font = LabelStyles.Apply(Font, value);
			}
		}
	}

	public class KryptonWrapLabel : Label
	{
		private LabelStyle labelStyle;

		public LabelStyle LabelStyle
		{
			get { return labelStyle; }
			set
			{
				labelStyle = value;
				Font = LabelStyles.Apply(Font, value);
			}
		}
	}

	public class KryptonCheckBox : CheckBox
	{
		private readonly ContentValues values;
		private LabelStyle labelStyle;

		public KryptonCheckBox()
		{
			values = new ContentValues(this);
		}

		public ContentValues Values
		{
			get { return values; }
		}

		public LabelStyle LabelStyle
		{
			get { return labelStyle; }
			set
			{
				labelStyle = value;
				Font = LabelStyles.Apply(Font, value);
			}
		}
	}

	public class KryptonRadioButton : RadioButton
	{
		private readonly ContentValues values;
		private LabelStyle labelStyle;

		public KryptonRadioButton()
		{
			values = new ContentValues(this);
		}

		public ContentValues Values
		{
			get { return values; }
		}

		public LabelStyle LabelStyle
		{
			get { return labelStyle; }
			set
			{
				labelStyle = value;
				Font = LabelStyles.Apply(Font, value);
			}
		}
	}

	public class KryptonTextBox : TextBox
	{
	}

	public class KryptonComboBox : ComboBox, ISupportInitialize
	{
		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		/// <summary>The Windows Forms combo box inside; the stand-in is that combo box itself.</summary>
		public ComboBox ComboBox
		{
			get { return this; }
		}
	}

	public class KryptonListBox : ListBox
	{
		/// <summary>The Windows Forms list box inside; the stand-in is that list box itself.</summary>
		public ListBox ListBox
		{
			get { return this; }
		}
	}
}
