/*
 * Lists option pages on the left and shows one at a time on the right. A page loads from the
 * preferences only when first shown, and Save writes back only pages that were shown, then saves
 * the module. Page names are filled in later by ChangeUI, matched to pages by index.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using RALRATRO.Core;
using RALRATRO.Core.Localize;
using Action = RALRATRO.Core.Action;

/// <summary>
/// The preferences window: the option pages listed on the left, the chosen one on the right,
/// with Save, restore defaults and Close.
/// </summary>
internal sealed class PreferencesForm : BaseForm, IPreferences
{
	private IContainer components;
	private readonly Module module;
	private KryptonListBox pageList;
	private KryptonPanel pagePanel;
	private KryptonButton saveButton;
	private KryptonButton defaultsButton;
	private KryptonButton closeButton;
	private Action saveAction;
	private Action defaultsAction;
	private Action closeAction;
	private ModuleControl[] pages;
	private string[] pageKeys;
	private bool[] activated;

	public PreferencesForm(Module module)
	{
		this.module = module;
		// Runs before the pages are built, because the loop below adds them to pagePanel and
		// pageList.
		InitializeComponent();
		pages = new ModuleControl[] {
			new GeneralOptionsControl(module), new OptionsPanel(module), new PlaylistOptionsControl(module), new VideoOptionsPanel(module),
			new StretchOptionsPanel(module), new DisplayOptionsControl(module), new RALRATRO.LanguageOptionsControl(module) };
		// pageKeys[i] is the caption of pages[i], so both arrays must keep the same order and
		// length.
		pageKeys = new string[] { UI.STR_GENERAL, UI.STR_PLAYLIST, UI.STR_AUDIO, UI.STR_VIDEO, UI.STR_STRETCH_TO_FIT, UI.STR_DISPLAY, UI.STR_LOCALIZATION };
		// activated[i] turns true once page i has been shown; unshown pages are never saved, so
		// their preferences stay as they were.
		activated = new bool[pages.Length];
		foreach (ModuleControl page in pages)
		{
			page.Dock = DockStyle.Fill;
			page.Visible = false;
			pagePanel.Controls.Add(page);
			// One empty placeholder per page, so ChangeUI can set Items[i] by index.
			pageList.Items.Add(string.Empty);
		}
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
		pageList = new KryptonListBox();
		pagePanel = new KryptonPanel();
		saveButton = new KryptonButton();
		defaultsButton = new KryptonButton();
		closeButton = new KryptonButton();
		saveAction = new Action(components);
		defaultsAction = new Action(components);
		closeAction = new Action(components);
		SuspendLayout();
		mainPanel.Size = new Size(580, 392);
		pageList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
		pageList.Location = new Point(6, 6);
		pageList.Size = new Size(150, 346);
		pageList.Name = "pageList";
		pageList.SelectedIndexChanged += delegate { ShowPage(pageList.SelectedIndex); };
		pagePanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		pagePanel.Location = new Point(162, 6);
		pagePanel.Size = new Size(412, 346);
		pagePanel.Name = "pagePanel";
		defaultsButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
		defaultsButton.Location = new Point(162, 360);
		defaultsButton.Size = new Size(150, 25);
		saveButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		saveButton.Location = new Point(388, 360);
		saveButton.Size = new Size(90, 25);
		closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		closeButton.Location = new Point(484, 360);
		closeButton.Size = new Size(90, 25);
		saveAction.Click += delegate { SavePages(); };
		defaultsAction.Click += delegate { ResetPage(); };
		closeAction.Key = "Escape";
		closeAction.Click += delegate { Close(); };
		SetAction(saveButton, saveAction);
		SetAction(defaultsButton, defaultsAction);
		SetAction(closeButton, closeAction);
		GetActions().Add(saveAction);
		GetActions().Add(defaultsAction);
		GetActions().Add(closeAction);
		mainPanel.Controls.Add(pageList);
		mainPanel.Controls.Add(pagePanel);
		mainPanel.Controls.Add(defaultsButton);
		mainPanel.Controls.Add(saveButton);
		mainPanel.Controls.Add(closeButton);
		ClientSize = new Size(580, 392);
		Name = "PreferencesForm";
		SetDialogStyle(true);
		ShowInTaskbar = true;
		ResumeLayout(false);
	}

	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);
		// Selecting index 0 raises SelectedIndexChanged, which calls ShowPage(0) and loads the
		// first page.
		pageList.SelectedIndex = 0;
	}

	/// <summary>Shows one page, loading it from the preferences the first time.</summary>
	internal void ShowPage(int index)
	{
		// SelectedIndex is -1 when nothing is selected.
		if (index < 0)
		{
			return;
		}
		for (int i = 0; i < pages.Length; i++)
		{
			pages[i].Visible = i == index;
		}
		// Activate runs only once per page, so switching back to a page keeps its unsaved edits.
		if (!activated[index])
		{
			((IOptionsControl)pages[index]).Activate();
			activated[index] = true;
		}
	}

	private ModuleControl GetPage()
	{
		return pageList.SelectedIndex < 0 ? null : pages[pageList.SelectedIndex];
	}

	private void ResetPage()
	{
		if (GetPage() != null)
		{
			((IOptionsControl)GetPage()).Reset();
		}
	}

	/// <summary>Writes every page that was shown into the preferences and saves them.</summary>
	internal void SavePages()
	{
		for (int i = 0; i < pages.Length; i++)
		{
			if (activated[i])
			{
				((IOptionsControl)pages[i]).Save();
			}
		}
		// Runs after every shown page has written its values.
		module.Save();
	}

	protected override void Idle()
	{
		if (GetPage() != null)
		{
			GetPage().Idle();
		}
	}

	public override void ChangeUI(GetStringDelegate sge)
	{
		Text = sge(UI.STR_PREFERENCES);
		for (int i = 0; i < pages.Length; i++)
		{
			pageList.Items[i] = sge(pageKeys[i]);
			pages[i].ChangeUI(sge);
		}
		saveAction.Caption = sge(UI.STR_SAVE);
		defaultsAction.Caption = sge(UI.STR_RESTORE_DEFAULTS);
		closeAction.Caption = sge(UI.STR_CLOSE);
	}
}
