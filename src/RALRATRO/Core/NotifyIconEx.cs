/*
 * Connects a form to a tray NotifyIcon. A left click or the Show/Hide menu item brings the form
 * back, minimizing hides it to the tray when the options ask for it, and Exit closes the form.
 * Initialize subscribes to the form's Resize and Disposed events and the icon's MouseClick, and
 * Dispose removes those handlers. Dispose also runs by itself when the form is disposed. The state
 * field keeps the last window state that is not Minimized, so ShowForm returns the form to that
 * state. The menu items start with no text until ChangeUI is called.
 */
namespace RALRATRO.Core
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using RALRATRO.Core.Localize;
    using RALRATRO.Core.Options;

    public class NotifyIconEx : ILocalizable, IDisposable
    {
        private Form form;
        private NotifyIcon notifyIcon;
        private OptionsView optionsView;
        /// <summary>
        /// Last window state that is not Minimized, kept up to date by ralratro_Resize and applied
        /// by ShowForm so the form returns to Normal or Maximized.
        /// </summary>
        private FormWindowState state;
        private ContextMenuStrip strip;

        public NotifyIconEx(Form form, NotifyIcon notifyIcon, OptionsView optionsView)
        {
            this.notifyIcon = notifyIcon;
            this.form = form;
            this.optionsView = optionsView;
            this.Initialize();
        }

        /// <summary>
        /// Builds the tray menu with a bold Show/Hide item, a separator and Exit. ChangeUI finds
        /// the items later by these Name keys, so the names here and there must match.
        /// </summary>
        private void CreateContextMenuStrip()
        {
            this.strip = new ContextMenuStrip();
            this.strip.Name = "CMS_NotifyIcon";
            ToolStripMenuItem item = new ToolStripMenuItem();
            item.Font = new Font(this.strip.Font, FontStyle.Bold);
            item.Name = "TSMI_ShowHide";
            ToolStripSeparator separator = new ToolStripSeparator();
            ToolStripMenuItem item2 = new ToolStripMenuItem();
            item2.Name = "TSMI_Exit";
            this.strip.Items.AddRange(new ToolStripItem[] { item, separator, item2 });
            item.Click += new EventHandler(this.tsmiShowHide_Click);
            item2.Click += new EventHandler(this.tsmiExit_Click);
            this.notifyIcon.ContextMenuStrip = this.strip;
        }

        /// <summary>
        /// Needs the strip from CreateContextMenuStrip, which the constructor builds first. The
        /// string-keyed indexer returns null for an unknown name, and the assignment would then
        /// throw.
        /// </summary>
        public void ChangeUI(GetStringDelegate GetString)
        {
            ((ToolStripMenuItem) this.strip.Items["TSMI_ShowHide"]).Text = GetString(UI.STR_SHOW_HIDE);
            this.strip.Items["TSMI_Exit"].Text = GetString(UI.STR_EXIT);
        }

        /// <summary>
        /// Removes the handlers and disposes the strip, but leaves the form and the NotifyIcon,
        /// which came from the caller, undisposed. Removing a handler that is already gone does
        /// nothing, so the handler removal has no effect on a second call.
        /// </summary>
        public void Dispose()
        {
            if (this.strip != null)
            {
                this.strip.Dispose();
            }
            this.notifyIcon.MouseClick -= new MouseEventHandler(this.niRALRATRO_MouseClick);
            this.form.Resize -= new EventHandler(this.ralratro_Resize);
            this.form.Disposed -= new EventHandler(this.ralratro_Disposed);
        }

        private void HideForm()
        {
            this.form.Hide();
        }

        private void Initialize()
        {
            this.notifyIcon.Icon = Core.SystemImages.Icon;
            this.notifyIcon.Text = Info.Program;
            this.form.Disposed += new EventHandler(this.ralratro_Disposed);
            this.form.Resize += new EventHandler(this.ralratro_Resize);
            this.notifyIcon.MouseClick += new MouseEventHandler(this.niRALRATRO_MouseClick);
            // A form that starts minimized would otherwise be restored to Minimized by ShowForm,
            // so Normal is stored instead.
            this.state = this.form.WindowState == FormWindowState.Minimized ? FormWindowState.Normal : this.form.WindowState;
            this.CreateContextMenuStrip();
        }

        /// <summary>
        /// Only the left button restores the form, so a right click just opens the context menu.
        /// </summary>
        private void niRALRATRO_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.ShowForm();
            }
        }

        private void tsmiExit_Click(object sender, EventArgs e)
        {
            this.form.Close();
        }

        /// <summary>
        /// Toggles the form. A minimized or hidden form is shown, and any other form is hidden
        /// without changing its window state or the icon's visibility.
        /// </summary>
        private void tsmiShowHide_Click(object sender, EventArgs e)
        {
            if ((this.form.WindowState == FormWindowState.Minimized) || !this.form.Visible)
            {
                this.ShowForm();
            }
            else
            {
                this.HideForm();
            }
        }

        /// <summary>
        /// The form is restored only when it is minimized or hidden. Activate then brings it
        /// forward in every case.
        /// </summary>
        private void ShowForm()
        {
            if ((this.form.WindowState == FormWindowState.Minimized) || !this.form.Visible)
            {
                this.form.Visible = true;
                // Setting a state that is not Minimized raises Resize, and ralratro_Resize stores
                // the same value back into state.
                this.form.WindowState = this.state;
                // After a restore the icon stays only when Displaying is NotificationArea. With
                // only the Minimize option set, the icon disappears once the form is back.
                this.notifyIcon.Visible = this.optionsView.Displaying == Core.Options.Displaying.NotificationArea;
            }
            this.form.Activate();
        }

        private void ralratro_Disposed(object sender, EventArgs e)
        {
            this.Dispose();
        }

        private void ralratro_Resize(object sender, EventArgs e)
        {
            // Resize can fire before the handle exists or while the form is being torn down, and
            // the handler does nothing in those cases.
            if (!this.form.IsHandleCreated || this.form.IsDisposed)
            {
                return;
            }
            if (this.form.WindowState == FormWindowState.Minimized)
            {
                // The form hides to the tray if either option is set. The icon is shown before the
                // form is hidden, so the user still has a way to bring it back.
                if ((this.optionsView.Displaying == Core.Options.Displaying.NotificationArea) || this.optionsView.Minimize)
                {
                    this.notifyIcon.Visible = true;
                    this.HideForm();
                }
            }
            else
            {
                // Records Normal or Maximized, so a form that was maximized before it was
                // minimized comes back maximized.
                this.state = this.form.WindowState;
            }
        }
    }
}
