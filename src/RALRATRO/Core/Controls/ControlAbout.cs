/*
 * Shows an about panel: a painted banner (gradient, 48-pixel icon, product name) above an
 * owner-drawn details list, and lets the user drag the host form by pressing and moving the mouse.
 * Attach stores a module, and UpdateValues rebuilds the list, adding library and media-count rows
 * only when a module has been attached, so Attach must come first for those rows to appear. On
 * Load the control finds its form and hooks three mouse handlers that share needMoving and the
 * saved press point.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using RALRATRO.Core.Localize;

namespace RALRATRO.Core.Controls
{
	public class ControlAbout : UserControl
	{
		private IContainer components = null;
		private PictureBox pbLogo;
		private DetailsListView lvInfo;
		private Form frmForm = null;
		/// <summary>
		/// Set by a left-button press and cleared by a left-button release; while set, every mouse
		/// move shifts the form.
		/// </summary>
		private bool needMoving;
		/// <summary>
		/// Press point in the client coordinates of whichever control had its mouse events hooked
		/// in OnLoad.
		/// </summary>
		private int savedX;
		private int savedY;
		private Module module;

		public ControlAbout()
		{
			InitializeComponent();

			DoubleBuffered = true;
			pbLogo.BackColor = BackColor = Color.White;
			// Hooking is deferred to Load because FindForm only finds a form once the control has
			// been placed on one.
			Load += OnLoad;
			pbLogo.Paint += OnLogoPaint;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.pbLogo = new System.Windows.Forms.PictureBox();
			this.lvInfo = new DetailsListView();
			((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
			this.SuspendLayout();
			// 
			// pbLogo
			// 
			this.pbLogo.Dock = System.Windows.Forms.DockStyle.Top;
			this.pbLogo.Location = new System.Drawing.Point(0, 0);
			this.pbLogo.Name = "pbLogo";
			this.pbLogo.Size = new System.Drawing.Size(378, 52);
			this.pbLogo.TabIndex = 0;
			this.pbLogo.TabStop = false;
			// 
			// lvInfo
			// 
			this.lvInfo.View = System.Windows.Forms.View.Details;
			this.lvInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvInfo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lvInfo.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvInfo.Location = new System.Drawing.Point(0, 52);
			this.lvInfo.MultiSelect = false;
			this.lvInfo.Name = "lvInfo";
			this.lvInfo.OwnerDraw = true;
			this.lvInfo.Size = new System.Drawing.Size(378, 263);
			this.lvInfo.TabIndex = 1;
			this.lvInfo.UseCompatibleStateImageBehavior = false;
			// 
			// ControlAbout
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lvInfo);
			this.Controls.Add(this.pbLogo);
			this.Name = "ControlAbout";
			this.Size = new System.Drawing.Size(378, 315);
			((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
			this.ResumeLayout(false);

		}

		public void Attach(Module module)
		{
			this.module = module;
		}

		private void OnLogoPaint( object sender, PaintEventArgs e )
		{
			Graphics g = e.Graphics;
			// The gradient spans the whole logo strip, so a partial repaint fills its part of the
			// same gradient.
			using ( LinearGradientBrush gb = new LinearGradientBrush( pbLogo.ClientRectangle, Color.SkyBlue, Color.GhostWhite, LinearGradientMode.Horizontal ) )
			{
				// With focus 0.25 and scale 0.75, GhostWhite reaches 75 percent strength a quarter
				// of the way across, and both ends stay SkyBlue.
				gb.SetSigmaBellShape( 0.25F, 0.75F );
				g.FillRectangle( gb, e.ClipRectangle );
			}

			if ( SystemImages.Icon48 != null )
			{
				g.DrawIcon( SystemImages.Icon48, 5, 2 );
			}

			g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

			using ( Font font = new Font( "Tahoma", 15.75F, FontStyle.Bold | FontStyle.Italic ) )
			{
				g.DrawString( Info.NAME, font, Brushes.Navy, new Point( 90, 12 ) );
			}
		}

		private void OnLoad( object sender, EventArgs e )
		{
			this.frmForm = this.FindForm();

			// The form itself is the drag handle, unless its first child's type name matches that
			// panel type; then that panel is hooked, because presses on its area go to it rather
			// than to the form.
			Control head = this.frmForm;
			if ( frmForm.Controls.Count > 0 )
				if ( frmForm.Controls[ 0 ].GetType().Name == "KryptonPanel" )
					head = frmForm.Controls[ 0 ];

			head.MouseDown += OnCaptionMouseDown;
			head.MouseMove += OnCaptionMouseMove;
			head.MouseUp += OnCaptionMouseUp;
		}

		private void OnCaptionMouseDown( object sender, MouseEventArgs e )
		{
			if ( e.Button != MouseButtons.Left ) return;

			needMoving = true;
			this.savedX = e.X;
			savedY = e.Y;
		}

		private void OnCaptionMouseMove( object sender, MouseEventArgs e )
		{
			if ( this.needMoving )
			{
				// Press at (10,5), move to (14,8): the form shifts by (4,3). The hooked control
				// moves with the form, so later coordinates stay relative to the same press point,
				// and the saved point needs no update.
				frmForm.Location = new Point( frmForm.Location.X + ( e.X - savedX ), frmForm.Location.Y + ( e.Y - savedY ) );
			}
		}

		private void OnCaptionMouseUp( object sender, MouseEventArgs e )
		{
			if ( e.Button != MouseButtons.Left ) return;

			this.needMoving = false;
		}

		public void UpdateValues( GetStringDelegate GetString )
		{
			try
			{
				int year = DateTime.Now.Year;
				if ( year < 2011 ) year = 2011;

				this.lvInfo.BeginUpdate();
				// Clearing first makes repeated calls replace the rows instead of appending to
				// them.
				this.lvInfo.ClearRows();

				this.lvInfo.AddRow( Info.GetDescription(), string.Format( "v{0}.{1}.{2}", Info.Version.Major, Info.Version.Minor, Info.Version.Build ) );
				this.lvInfo.AddRow( GetString( UI.STR_BUILD_DATE ), Info.GetBuildDate().ToLongDateString() );
				this.lvInfo.AddRow( GetString( UI.STR_COPYRIGHT ), string.Format( "2011-{0} " + Info.COMPANY, year ) );
				this.lvInfo.AddRow( GetString( UI.STR_WEB ), Info.MAIL_SUPPORT, Info.SITE );

				if ( this.module != null )
				{
					// An empty row separates the product details from the module statistics.
					this.lvInfo.AddRow( string.Empty, string.Empty );
					this.lvInfo.AddRow( GetString( UI.STR_PLAYLIST ), this.module.GetLibrary().GetName() );
					this.lvInfo.AddRow( GetString( UI.STR_AUDIO ), this.module.GetMediaCount( PlayerMode.Audio ).ToString() );
					this.lvInfo.AddRow( GetString( UI.STR_VIDEO ), this.module.GetMediaCount( PlayerMode.Video ).ToString() );
					this.lvInfo.AddRow( GetString( UI.STR_TOTAL ), this.module.GetMediaCount( PlayerMode.None ).ToString() );
				}
			}
			finally
			{
				// Runs in finally so list redrawing resumes even if GetString or a module call
				// throws.
				this.lvInfo.EndUpdate();
			}
		}
	}
}
