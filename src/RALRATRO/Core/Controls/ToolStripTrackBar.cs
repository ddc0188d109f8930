using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Drawing;

namespace RALRATRO.Core.Controls
{
	/// <summary>
	/// Hosts a TrackBar so it can be placed in a ToolStrip or StatusStrip, and forwards its Scroll
	/// and ValueChanged events as events of this item.
	/// </summary>
	[
		// provide a custom bitmap when placed on a toolstrip
		ToolboxBitmap( typeof( TrackBar ) ),
		// indicate to the framework this item is valid for ToolStrip and StatusStrip
		ToolStripItemDesignerAvailability( ToolStripItemDesignerAvailability.ToolStrip | ToolStripItemDesignerAvailability.StatusStrip )
	]
	public class ToolStripTrackBar : ToolStripControlHost
	{
		public ToolStripTrackBar( ) : base( CreateControlInstance( ) )
		{
		}
		/// <summary>
		/// Lets subclasses provide their own preconfigured control; the TrackBar property returns
		/// null if the control is not a TrackBar.
		/// </summary>
		public ToolStripTrackBar( Control c ) : base( c )
		{
		}

		/// <summary>
		/// necessary to properly size the underlying trackbar control
		/// </summary>
		private static Control CreateControlInstance( )
		{
			TrackBar t = new TrackBar( );

			// With AutoSize off the trackbar keeps the fixed 100x15 size below instead of growing
			// to its default height, so it fits a strip row.
			t.AutoSize = false;
			t.TabStop = false;
			t.TickStyle = TickStyle.None;
			t.Size = new Size( 100, 15 );

			return t;
		}

		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public TrackBar TrackBar
		{
			get { return Control as TrackBar; }
		}


		// expose a bunch of events
		public event EventHandler ValueChanged;
		/// <summary>
		/// This hides the inherited Scroll member through the new event, and the handlers re-raise
		/// it with this item as the sender.
		/// </summary>
		public event EventHandler Scroll;

		// configure the real underlying control
		[RefreshProperties( RefreshProperties.All ), DefaultValue( 5 )]
		public int LargeChange
		{
			get { return TrackBar.LargeChange; }
			// Every proxy property dereferences TrackBar, so it throws if the hosted control is
			// not a TrackBar.
			set { TrackBar.LargeChange = value; }
		}
		[RefreshProperties( RefreshProperties.All ), DefaultValue( 10 )]
		public int Maximum
		{
			get { return TrackBar.Maximum; }
			set { TrackBar.Maximum = value; }
		}

		[RefreshProperties( RefreshProperties.All ), DefaultValue( 0 )]
		public int Minimum
		{
			get { return TrackBar.Minimum; }
			set { TrackBar.Minimum = value; }
		}

		[Bindable( true )]
		[DefaultValue( 0 )]
		public int Value
		{
			get { return TrackBar.Value; }
			// TrackBar throws ArgumentOutOfRangeException when a value falls outside
			// Minimum..Maximum, so set the range before the value.
			set { TrackBar.Value = value; }
		}

		/// <summary>
		/// Hook into events generated on the real control
		/// </summary>
		protected override void OnSubscribeControlEvents( Control control )
		{
			var trackBar = control as TrackBar;

			if ( trackBar != null )
			{
				// The base class calls these on attach and detach; each subscribe here needs a
				// matching unsubscribe below, or the hosted control keeps this item alive.
				trackBar.Scroll += HandleScroll;
				trackBar.ValueChanged += HandleValueChanged;
			}

			// subscribe to the base class event(s)
			base.OnSubscribeControlEvents( control );
		}

		/// <summary>
		/// unhook events generated on the real control
		/// </summary>
		protected override void OnUnsubscribeControlEvents( Control control )
		{
			var trackBar = control as TrackBar;

			if ( trackBar != null )
			{
				trackBar.Scroll -= HandleScroll;
				trackBar.ValueChanged -= HandleValueChanged;
			}

			// unsubscribe from the base class event(s)
			base.OnUnsubscribeControlEvents( control );
		}

		/// <summary>
		/// When the control event occurs, raise the ToolStripTrackBar.ValueChanged event
		/// </summary>
		private void HandleValueChanged( object sender, EventArgs e )
		{
			// when the ValueChanged is raised on control, raise ours
			if ( this.ValueChanged != null )
			{
				this.ValueChanged( this, e );
			}
		}
		/// <summary>
		/// When the control event occurs, raise the ToolStripTrackBar.Scroll event
		/// </summary>
		private void HandleScroll( object sender, EventArgs e )
		{
			// when the Scroll is raised on control, raise ours
			if ( this.Scroll != null )
			{
				this.Scroll( this, e );
			}
		}
	}
}
