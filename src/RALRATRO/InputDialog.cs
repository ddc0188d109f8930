/*
 * Shows a modal prompt with a text box and returns the entered text. It also loads the program's
 * display strings from an embedded resource, and provides an options page for choosing the
 * interface language. In the dialog, the OK action runs Validate and then RaiseValueInput. Each
 * ValueInput handler receives the text and can set Handled to keep the dialog open; otherwise the
 * dialog closes with OK. After that, ShowInputDialog copies the text back to the caller. Designer
 * setup code in both forms takes control names and captions from StringResources.LoadString, which
 * keeps its results in a shared cache.
 */
namespace RALRATRO
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Drawing;
	using System.IO;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Text;
	using System.Windows.Forms;
	using ComponentFactory.Krypton.Toolkit;
	using RALRATRO.Core;
	using RALRATRO.Core.Localize;
	using Action = RALRATRO.Core.Action;

	internal class InputDialog : BaseForm
	{
		private IContainer components;

		/// <summary>
		/// Clicking the OK button reaches OkAction_Click through this action, which SetAction binds
		/// to the button; the same holds for CancelAction.
		/// </summary>
		public Action OkAction;

		public Action CancelAction;

		public KryptonWrapLabel PromptLabel;

		public KryptonButton OkButton;

		/// <summary>
		/// This field hides Form.CancelButton, so code that reads CancelButton on this type gets
		/// the button and not the form's Escape-key button.
		/// </summary>
		public new KryptonButton CancelButton;

		public KryptonTextBox InputTextBox;

		/// <summary>
		/// Backing delegate for ValueInput; it is changed only through the two synchronized methods
		/// below.
		/// </summary>
		private ValueInputEventHandler valueInput;

		public InputDialog()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			this.PromptLabel = new KryptonWrapLabel();
			this.CancelButton = new KryptonButton();
			this.OkButton = new KryptonButton();
			this.OkAction = new Action(components);
			this.CancelAction = new Action(components);
			this.InputTextBox = new KryptonTextBox();
			((ISupportInitialize)this.mainPanel).BeginInit();
			this.mainPanel.SuspendLayout();
			base.SuspendLayout();
			this.mainPanel.Controls.Add(this.InputTextBox);
			this.mainPanel.Controls.Add(this.OkButton);
			this.mainPanel.Controls.Add(this.CancelButton);
			this.mainPanel.Controls.Add(this.PromptLabel);
			this.mainPanel.Size = new Size(344, 88);
			this.PromptLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.PromptLabel.AutoSize = false;
			this.PromptLabel.Font = new Font(StringResources.LoadString(-1215407071), 9f);
			this.PromptLabel.ForeColor = Color.FromArgb(30, 57, 91);
			this.PromptLabel.LabelStyle = LabelStyle.TitleControl;
			this.PromptLabel.Location = new Point(6, 9);
			this.PromptLabel.Name = StringResources.LoadString(-1215411058);
			this.PromptLabel.Size = new Size(330, 20);
			this.PromptLabel.Text = StringResources.LoadString(-1215411071);
			SetAction(this.CancelButton, CancelAction);
			this.CancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.CancelButton.Location = new Point(242, 58);
			this.CancelButton.Name = StringResources.LoadString(-1215410245);
			this.CancelButton.Size = new Size(90, 25);
			this.CancelButton.TabIndex = 2;
			this.CancelButton.Values.Text = StringResources.LoadString(-1215410261);
			SetAction(this.OkButton, OkAction);
			this.OkButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.OkButton.Location = new Point(146, 58);
			this.OkButton.Name = StringResources.LoadString(-1215410240);
			this.OkButton.Size = new Size(90, 25);
			this.OkButton.TabIndex = 1;
			this.OkButton.Values.Text = StringResources.LoadString(-1215410228);
			this.OkAction.Caption = StringResources.LoadString(-1215410228);
			this.OkAction.Key = StringResources.LoadString(-1215410303);
			this.OkAction.Click += new EventHandler(OkAction_Click);
			this.CancelAction.Caption = StringResources.LoadString(-1215410261);
			this.CancelAction.Key = StringResources.LoadString(-1215410282);
			this.CancelAction.Click += new EventHandler(CancelAction_Click);
			this.InputTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.InputTextBox.Location = new Point(6, 32);
			this.InputTextBox.Name = StringResources.LoadString(-1215411074);
			this.InputTextBox.Size = new Size(330, 20);
			this.InputTextBox.TabIndex = 0;
			this.InputTextBox.Text = StringResources.LoadString(-1215411089);
			GetActions().Add(this.OkAction);
			GetActions().Add(this.CancelAction);
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(344, 88);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = StringResources.LoadString(-1215411135);
			SetDialogStyle(true);
			base.ShowInTaskbar = false;
			this.Text = StringResources.LoadString(-1215411135);
			((ISupportInitialize)this.mainPanel).EndInit();
			this.mainPanel.ResumeLayout(false);
			this.mainPanel.PerformLayout();
			base.ResumeLayout(false);
		}

		public event ValueInputEventHandler ValueInput
		{
			add
			{
				AddValueInputHandler(value);
			}
			remove
			{
				RemoveValueInputHandler(value);
			}
		}

		/// <summary>
		/// Synchronized locks the instance, so two concurrent subscriptions cannot both read the
		/// old delegate and lose one handler. Combining with a null handler leaves the delegate
		/// unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void AddValueInputHandler(ValueInputEventHandler handler)
		{
			this.valueInput = (ValueInputEventHandler)Delegate.Combine(this.valueInput, handler);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void RemoveValueInputHandler(ValueInputEventHandler handler)
		{
			this.valueInput = (ValueInputEventHandler)Delegate.Remove(this.valueInput, handler);
		}

		internal void SetTitleAndPrompt(string title, string prompt)
		{
			this.Text = title;
			this.PromptLabel.Text = prompt;
		}

		private void CancelAction_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
		}

		private void OkAction_Click(object sender, EventArgs e)
		{
			// Validation runs first so the text box's pending validation finishes before handlers
			// read its Text.
			base.Validate();
			RaiseValueInput();
		}

		/// <summary>
		/// All subscribed handlers share one args object, so the last handler to set Handled
		/// decides the outcome. With no handlers, or with Handled left false, setting DialogResult
		/// closes the modal dialog with OK.
		/// </summary>
		protected virtual void RaiseValueInput()
		{
			if (this.valueInput != null)
			{
				ValueInputEventArgs valueInputEventArgs = new ValueInputEventArgs();
				this.valueInput(this.InputTextBox.Text, valueInputEventArgs);
				if (valueInputEventArgs.Handled)
				{
					return;
				}
			}
			base.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// value both fills the box in advance and receives the result, but it is overwritten only
		/// on OK. Cancel or closing the window returns false and leaves value as it was.
		/// </summary>
		internal static bool ShowInputDialog(string title, string prompt, ref string value, ValueInputEventHandler handler)
		{
			using (InputDialog dialog = new InputDialog())
			{
				dialog.SetTitleAndPrompt(title, prompt);
				dialog.InputTextBox.Text = value;
				dialog.ValueInput += handler;
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					value = dialog.InputTextBox.Text;
					return true;
				}
			}
			return false;
		}

		public override void ChangeUI(GetStringDelegate proc)
		{
			this.OkAction.Caption = proc(UI.STR_OK);
			this.CancelAction.Caption = proc(UI.STR_CANCEL);
		}
	}
	internal static class StringResources
	{
		/// <summary>
		/// The initial capacity of 340 matches the count at which LoadString releases its reader.
		/// </summary>
		private static readonly Dictionary<int, string> cache = new Dictionary<int, string>(340);

		internal static string GetString(int id)
		{
			return global::StringResources.GetString(id);
		}

		private static BinaryReader reader;

		private static byte[] sharedKey;

		private static short keyLength;

		private static int state;

		private static byte[] publicKeyToken;

		/// <summary>
		/// On first use this reads a header from the resource. Each id then seeks to its own
		/// offset, computed as id XOR a fixed mask, and reads an optional key and a flagged length.
		/// The bytes are decoded through XorCipher, may be XORed with the assembly's public key
		/// token, and the result is cached and interned.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string LoadString(int id)
		{
			// The lock protects both the cache and the shared reader, whose seek-then-read steps
			// must not interleave between threads.
			lock (cache)
			{
				string text;
				if (cache.TryGetValue(id, out text))
				{
					return text;
				}
				if (reader == null)
				{
					Assembly executingAssembly = Assembly.GetExecutingAssembly();
					state = 1610370;
					Stream manifestResourceStream = executingAssembly.GetManifestResourceStream("\u2004\u2000\u2008\u2007\u2008\u2000\u2007\u2007\u2002");
					// Without the table every id gets its own placeholder, a valid name and Guid text.
					if (manifestResourceStream == null)
					{
						text = "f" + id.ToString("x31");
						cache.Add(id, text);
						return text;
					}
					int depth = 1;
					// Skipping one frame makes frame 0 the caller of LoadString; that caller's
					// declaring type feeds into state.
					StackTrace trace = new StackTrace(depth, false);
					state ^= 6470 | depth;
					depth--;
					StackFrame frame = trace.GetFrame(depth);
					MethodBase method = frame == null ? null : frame.GetMethod();
					state ^= depth + 128;
					Type callerType = method == null ? null : method.DeclaringType;
					if (frame == null)
					{
						state ^= 219315;
					}
					bool unexpectedCaller = callerType == typeof(RuntimeMethodHandle);
					state ^= 160;
					if (!unexpectedCaller)
					{
						unexpectedCaller = callerType == null;
						if (unexpectedCaller)
						{
							state ^= 219283;
						}
					}
					if (unexpectedCaller == (trace != null))
					{
						state ^= 32;
					}
					state ^= 6502 | depth + 1;
					reader = new BinaryReader(manifestResourceStream);
					// A nonzero header length means one shared key is used for every entry. Zero
					// means a fixed key length follows, where -1 tells each entry to carry its own
					// length.
					short headerLength = (short)(reader.ReadInt16() ^ 10044);
					if (headerLength == 0)
					{
						keyLength = (short)(reader.ReadInt16() ^ 5781);
					}
					else
					{
						sharedKey = reader.ReadBytes(headerLength);
					}
					AssemblyName name;
					try
					{
						name = executingAssembly.GetName();
					}
					catch
					{
						// If GetName throws, the name is parsed from FullName instead.
						name = new AssemblyName(executingAssembly.FullName);
					}
					publicKeyToken = name.GetPublicKeyToken();
					// An empty token is treated as no token, so the token pass is decided only by
					// whether the token exists and by state.
					if (publicKeyToken != null && publicKeyToken.Length == 0)
					{
						publicKeyToken = null;
					}
					state = (state & 268435314) ^ 6788;
				}
				int position = id ^ -1215406349;
				reader.BaseStream.Position = position;
				byte[] key;
				if (sharedKey != null)
				{
					key = sharedKey;
				}
				else
				{
					// A length of zero gives a null key for this entry.
					short length = keyLength == -1 ? (short)(reader.ReadInt16() ^ 4529 ^ position) : keyLength;
					key = length == 0 ? null : reader.ReadBytes(length);
				}
				int dataLength = reader.ReadInt32() ^ position ^ 1252087103;
				// The high bit marks one byte per character and is cleared to get the byte count.
				// For example, 0x80000005 yields 5 bytes and 5 characters.
				bool singleByte = (dataLength & int.MinValue) != 0;
				if (singleByte)
				{
					dataLength &= int.MaxValue;
				}
				byte[] data = XorCipher.ApplyKeyStream(key, reader.ReadBytes(dataLength));
				if ((publicKeyToken != null) != (state != 1607814))
				{
					for (int i = 0; i < dataLength; i++)
					{
						// The token is cycled eight bytes at a time, and each byte is rotated left
						// by 3 bits; for example, 0x81 becomes 0x0C.
						byte b = publicKeyToken[i & 7];
						b = (byte)((b << 3) | (b >> 5));
						data[i] = (byte)(data[i] ^ b);
					}
				}
				int check = state - 12;
				if (singleByte && check == 1607802)
				{
					char[] chars = new char[dataLength];
					for (int j = 0; j < dataLength; j++)
					{
						chars[j] = (char)data[j];
					}
					text = new string(chars);
				}
				else
				{
					// Otherwise the bytes are read as UTF-16 little-endian, two bytes per
					// character.
					text = Encoding.Unicode.GetString(data, 0, data.Length);
				}
				check += (127 + (check & 3)) << 5;
				if (check != 1611930)
				{
					// When check does not match, the entry is replaced by hex digits computed from
					// id and dataLength.
					text = ((id + dataLength) ^ 936568 ^ (check & 1293)).ToString("X");
				}
				// Interning lets repeated names and captions share one string instance.
				text = string.Intern(text);
				cache.Add(id, text);
				// Once 340 ids are cached, the stream and keys are released. A later miss finds
				// reader null and reopens the resource.
				if (cache.Count == 340)
				{
					reader.Close();
					reader = null;
					publicKeyToken = null;
					sharedKey = null;
				}
				return text;
			}
		}
	}
}
namespace RALRATRO
{
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using ComponentFactory.Krypton.Toolkit;
	using RALRATRO.Core;
	using RALRATRO.Core.Controls;
	using RALRATRO.Core.Localize;

	internal sealed class LanguageOptionsControl : ModuleControl, IOptionsControl
	{
		/// <summary>
		/// Save writes only after Activate has run, so a page that was never shown does not store
		/// whatever language Localizer currently holds.
		/// </summary>
		private bool activated;

		private IContainer components;

		private KryptonGroupBox localizationGroupBox;

		private KryptonLabel installedLanguagesLabel;

		private VistaListView languagesListView;

		private ColumnHeader fileColumnHeader;

		private ColumnHeader languageColumnHeader;

		private ColumnHeader versionColumnHeader;

		private ColumnHeader authorColumnHeader;

		public LanguageOptionsControl()
		{
			InitializeComponent();
		}

		public LanguageOptionsControl(Module module) : this()
		{
			this.module = module;
		}

		private void LanguagesListView_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			ListViewHitTestInfo listViewHitTestInfo = this.languagesListView.HitTest(e.Location);
			if (listViewHitTestInfo.Item != null)
			{
				// Double-clicking switches the live language at once, with the row's Tag holding
				// the language value. Save then persists it.
				Localizer.Instance.Language = (string)listViewHitTestInfo.Item.Tag;
			}
		}

		void IOptionsControl.Activate()
		{
			this.module.BuildLanguages(this.languagesListView);
			// If the current language is not found, the first row is selected. The Count check
			// keeps an empty list from throwing.
			int index = Utils.FindIndex(this.languagesListView, Localizer.Instance.Language);
			if (index < 0)
			{
				index = 0;
			}
			if (index < languagesListView.Items.Count)
			{
				languagesListView.Items[index].Focused = true;
				languagesListView.Items[index].Selected = true;
			}
			activated = true;
		}

		void IOptionsControl.Reset()
		{
		}

		void IOptionsControl.Save()
		{
			if (this.activated)
			{
				this.module.Preferences.OptionsView.Language = Localizer.Instance.Language;
			}
		}

		/// <summary>
		/// Relabels the page when the language changes; proc maps each UI key to text in the active
		/// language.
		/// </summary>
		public override void ChangeUI(GetStringDelegate proc)
		{
			this.localizationGroupBox.Text = proc(UI.STR_LOCALIZATION);
			this.installedLanguagesLabel.Text = proc(UI.STR_INSTALLED_LANGUAGES);
			fileColumnHeader.Text = proc(UI.STR_FILE);
			languageColumnHeader.Text = proc(UI.STR_LANGUAGE);
			versionColumnHeader.Text = proc(UI.STR_VERSION);
			authorColumnHeader.Text = proc(UI.STR_AUTHOR);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.localizationGroupBox = new KryptonGroupBox();
			this.languagesListView = new VistaListView();
			this.fileColumnHeader = new ColumnHeader();
			this.languageColumnHeader = new ColumnHeader();
			this.versionColumnHeader = new ColumnHeader();
			this.authorColumnHeader = new ColumnHeader();
			this.installedLanguagesLabel = new KryptonLabel();
			((ISupportInitialize)this.mainPanel).BeginInit();
			this.mainPanel.SuspendLayout();
			((ISupportInitialize)this.localizationGroupBox).BeginInit();
			((ISupportInitialize)this.localizationGroupBox.Panel).BeginInit();
			this.localizationGroupBox.Panel.SuspendLayout();
			this.localizationGroupBox.SuspendLayout();
			this.SuspendLayout();
			this.mainPanel.Controls.Add(this.localizationGroupBox);
			this.mainPanel.Size = new Size(463, 345);
			this.localizationGroupBox.Dock = DockStyle.Fill;
			this.localizationGroupBox.Location = new Point(0, 0);
			this.localizationGroupBox.Name = StringResources.LoadString(-1215408180);
			this.localizationGroupBox.Panel.Controls.Add(this.languagesListView);
			this.localizationGroupBox.Panel.Controls.Add(this.installedLanguagesLabel);
			this.localizationGroupBox.Size = new Size(463, 345);
			this.localizationGroupBox.TabIndex = 0;
			this.localizationGroupBox.Text = StringResources.LoadString(-1215411163);
			this.localizationGroupBox.Values.Heading = StringResources.LoadString(-1215411163);
			this.languagesListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.languagesListView.Columns.AddRange(new ColumnHeader[4] { this.fileColumnHeader, this.languageColumnHeader, this.versionColumnHeader, this.authorColumnHeader });
			this.languagesListView.Font = new Font(StringResources.LoadString(-1215407071), 9f, FontStyle.Regular, GraphicsUnit.Point, 204);
			this.languagesListView.FullRowSelect = true;
			this.languagesListView.HideSelection = false;
			this.languagesListView.Location = new Point(12, 29);
			this.languagesListView.MultiSelect = false;
			this.languagesListView.Name = StringResources.LoadString(-1215411174);
			this.languagesListView.Size = new Size(436, 281);
			this.languagesListView.TabIndex = 1;
			this.languagesListView.UseCompatibleStateImageBehavior = false;
			this.languagesListView.View = View.Details;
			this.languagesListView.MouseDoubleClick += new MouseEventHandler(LanguagesListView_MouseDoubleClick);
			this.fileColumnHeader.Text = StringResources.LoadString(-1215406683);
			this.fileColumnHeader.Width = 110;
			this.languageColumnHeader.Text = StringResources.LoadString(-1215406278);
			this.languageColumnHeader.Width = 110;
			this.versionColumnHeader.Text = StringResources.LoadString(-1215411186);
			this.versionColumnHeader.Width = 90;
			this.authorColumnHeader.Text = StringResources.LoadString(-1215410696);
			this.authorColumnHeader.Width = 120;
			this.installedLanguagesLabel.LabelStyle = LabelStyle.TitleControl;
			this.installedLanguagesLabel.Location = new Point(12, 3);
			this.installedLanguagesLabel.Name = StringResources.LoadString(-1215410709);
			this.installedLanguagesLabel.Size = new Size(115, 20);
			this.installedLanguagesLabel.TabIndex = 0;
			this.installedLanguagesLabel.Values.Text = StringResources.LoadString(-1215410722);
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Name = StringResources.LoadString(-1215410764);
			this.Size = new Size(463, 345);
			((ISupportInitialize)this.mainPanel).EndInit();
			this.mainPanel.ResumeLayout(false);
			((ISupportInitialize)this.localizationGroupBox.Panel).EndInit();
			this.localizationGroupBox.Panel.ResumeLayout(false);
			this.localizationGroupBox.Panel.PerformLayout();
			((ISupportInitialize)this.localizationGroupBox).EndInit();
			this.localizationGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}

}
