/*
 * A trackbar that lets its parent show through, by painting the parent's background and content
 * into its own device context during custom-draw notifications. It then draws the channel and
 * thumb itself, through visual styles when they are supported and as hand-drawn 3D shapes
 * otherwise. WndProc records the thumb and channel rectangles and the thumb state from
 * item-prepaint notifications. DrawChannel and DrawThumb read those fields later, at post-paint,
 * and do nothing until a rectangle has been recorded. The constructor enables a transparent back
 * colour and turns ticks off.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Forms.VisualStyles;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;

namespace RALRATRO.Core.Controls
{
	[ ToolboxBitmap( typeof( TrackBar ) ) ]
	public sealed class TransparentTrackBar : TrackBar
	{
		public TransparentTrackBar( )
		{

			this.SetStyle( ControlStyles.SupportsTransparentBackColor, true );

			this.BackColor = Color.Transparent;
			TickStyle = TickStyle.None;

		}

		static readonly string VisualStyleClass = "TrackBar";

		private Rectangle rcChannel = Rectangle.Empty;
		private Rectangle rcThumb = Rectangle.Empty;
		/// <summary>
		/// Theme state for the thumb: pressed while the thumb is selected, disabled when the
		/// control is disabled, otherwise normal.
		/// </summary>
		private int thumbState;

		protected override void WndProc( ref Message m )
		{
			if ( m.Msg == 0x14 )
			{
				m.Result = IntPtr.Zero;
				return;
			}

			base.WndProc( ref m );

			// After base handling, this message is read as a notification header; for one code it
			// is reread as a custom-draw structure, and the draw stage picks the work.
			if ( m.Msg == 8270 )
			{
				NativeMethods.NMHDR nmhr = ( NativeMethods.NMHDR )Marshal.PtrToStructure( m.LParam, typeof( NativeMethods.NMHDR ) );
				if ( nmhr.code == -12 )
				{
					Marshal.StructureToPtr( nmhr, m.LParam, false );
					IntPtr value;
					NativeMethods.NMCUSTOMDRAW nmcd = ( NativeMethods.NMCUSTOMDRAW )Marshal.PtrToStructure( m.LParam, typeof( NativeMethods.NMCUSTOMDRAW ) );
					if ( nmcd.dwDrawStage == NativeMethods.CustomDrawDrawStage.CDDS_PREPAINT )
					{
						var gr = Graphics.FromHdc( nmcd.hdc );
						var pe = new PaintEventArgs( gr, Bounds );
						// Parent painting uses parent coordinates, so it is shifted by the
						// control's location. With the trackbar at (20,30), the parent's point
						// (20,30) lands at (0,0), and only the part under the trackbar is drawn.
						pe.Graphics.TranslateTransform( -Left, -Top );
						InvokePaintBackground( Parent, pe );
						InvokePaint( Parent, pe );
						SolidBrush b = new SolidBrush( BackColor );
						pe.Graphics.FillRectangle( b, Bounds );
						b.Dispose( );
						pe.Graphics.ResetTransform( );
						pe.Dispose( );
						gr.Dispose( );
						value = new IntPtr( 0x30 );
						m.Result = value;
						return;
					}
					else if ( nmcd.dwDrawStage == NativeMethods.CustomDrawDrawStage.CDDS_POSTPAINT )
					{
						// Channel first and thumb second, so the thumb ends up on top of the
						// channel after the parent painting.
						DrawChannel( nmcd.hdc );
						DrawThumb( nmcd.hdc );
						return;
					}
					else if ( nmcd.dwDrawStage == NativeMethods.CustomDrawDrawStage.CDDS_ITEMPREPAINT )
					{
						if ( ( ( IntPtr )nmcd.dwItemSpec ).ToInt32( ) == ( int )NativeMethods.CustomDrawItemSpec.TKCD_THUMBTOP )
						{
							// Cached so the post-paint stage can redraw the thumb with the same
							// rectangle and state.
							rcThumb = nmcd.rc.ToRectangle( );
							if ( Enabled )
							{
								if ( nmcd.uItemState == NativeMethods.CustomDrawItemState.CDIS_SELECTED )
									thumbState = ( int )NativeMethods.TrackBarTHUMBSTATE.TUS_PRESSED;
								else
									thumbState = ( int )NativeMethods.TrackBarTHUMBSTATE.TUS_NORMAL;
							}
							else
								thumbState = ( int )NativeMethods.TrackBarTHUMBSTATE.TUS_DISABLED;

							DrawThumb( nmcd.hdc );
						}
						else if ( ( ( IntPtr )nmcd.dwItemSpec ).ToInt32( ) == ( int )NativeMethods.CustomDrawItemSpec.TKCD_THUMBBOTTOM )
						{
							// The rectangle passed with this item is kept as the channel area,
							// which DrawChannel later fills.
							rcChannel = nmcd.rc.ToRectangle( );
							DrawChannel( nmcd.hdc );

						}
						value = new IntPtr( 4 );
						m.Result = value;
					}
				}
			}
		}

		/// <summary>
		/// Fallback thumb shaped as a downward-pointing pentagon. For rcThumb (0,0,10,20) the
		/// points are (5,19),(0,14),(0,0),(9,0),(9,14),(5,19). The shape is clipped and filled,
		/// then edged light on the left and top and dark on the right and tip, with an inner ring
		/// inset by one pixel.
		/// </summary>
		private void DrawThumb( Graphics g )
		{
			Point[] ptThumb = new Point[ 6 ];
			ptThumb[ 0 ] = new Point( ( int )( rcThumb.Left + ( rcThumb.Width / 2 ) ), ( rcThumb.Bottom - 1 ) );
			ptThumb[ 1 ] = new Point( rcThumb.Left, ( rcThumb.Bottom - ( rcThumb.Width / 2 ) - 1 ) );
			ptThumb[ 2 ] = rcThumb.Location;
			ptThumb[ 3 ] = new Point( ( rcThumb.Right - 1 ), rcThumb.Top );
			ptThumb[ 4 ] = new Point( ( rcThumb.Right - 1 ), ( rcThumb.Bottom - ( rcThumb.Width / 2 ) - 1 ) );
			ptThumb[ 5 ] = new Point( ( rcThumb.Left + ( rcThumb.Width / 2 ) ), rcThumb.Bottom - 1 );
			Point[] points = ptThumb;
			GraphicsPath path = new GraphicsPath( );
			path.AddLines( points );
			Region region = new Region( path );
			g.Clip = region;
			if ( ( thumbState == ( int )NativeMethods.TrackBarTHUMBSTATE.TUS_PRESSED ) || !Enabled )
				ControlPaint.DrawButton( g, rcThumb, ButtonState.All );
			else
				g.Clear( SystemColors.Control );

			g.ResetClip( );
			region.Dispose( );
			path.Dispose( );
			Point[] pts = new Point[] { points[ 0 ], points[ 1 ], points[ 2 ], points[ 3 ] };
			g.DrawLines( SystemPens.ControlLightLight, pts );
			pts = new Point[] { points[ 3 ], points[ 4 ], points[ 5 ] };
			g.DrawLines( SystemPens.ControlDarkDark, pts );
			points[ 0 ].Offset( 0, -1 );
			points[ 1 ].Offset( 1, 0 );
			points[ 2 ].Offset( 1, 1 );
			points[ 3 ].Offset( -1, 1 );
			points[ 4 ].Offset( -1, 0 );
			// Closes the inner ring back at its moved tip.
			points[ 5 ] = points[ 0 ];
			pts = new Point[] { points[ 0 ], points[ 1 ], points[ 2 ], points[ 3 ] };
			g.DrawLines( SystemPens.ControlLight, pts );
			pts = new Point[] { points[ 3 ], points[ 4 ], points[ 5 ] };
			g.DrawLines( SystemPens.ControlDark, pts );
		}

		private void DrawThumb( IntPtr hdc )
		{
			// A post-paint stage that arrives before any thumb item has been recorded draws
			// nothing.
			if ( rcThumb.Equals( Rectangle.Empty ) )
				return;

			using ( Graphics g = Graphics.FromHdc( hdc ) )
			{
				// Keeps the themed drawing inside the recorded thumb rectangle.
				g.SetClip( rcThumb );
				if ( VisualStyleRenderer.IsSupported )
				{
					VisualStyleRenderer renderer = new VisualStyleRenderer( VisualStyleClass, ( int )NativeMethods.TrackBarParts.TKP_THUMBBOTTOM,
						thumbState );
					renderer.DrawBackground( g, rcThumb );
				}
				else
					DrawThumb( g );

				g.ResetClip( );
			}
		}

		private void DrawChannel( IntPtr hdc )
		{
			// Nothing is drawn until an item-prepaint notification has supplied the channel
			// rectangle.
			if ( rcChannel.Equals( Rectangle.Empty ) )
				return;

			using ( Graphics g = Graphics.FromHdc( hdc ) )
			{
				if ( VisualStyleRenderer.IsSupported )
				{
					// The channel is always drawn in the normal state, whether the control is
					// enabled or disabled.
					VisualStyleRenderer renderer = new VisualStyleRenderer( VisualStyleClass, ( int )NativeMethods.TrackBarParts.TKP_TOP,
						( int )NativeMethods.TrackBarTHUMBSTATE.TUS_NORMAL );
					renderer.DrawBackground( g, rcChannel );
					g.ResetClip( );
				}
				else
				{
					// Without visual styles, the channel is drawn as a sunken 3D border.
					ControlPaint.DrawBorder3D( g, rcChannel, Border3DStyle.Sunken );
				}
			}
		}
	} 
}
