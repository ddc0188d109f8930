using System.Windows.Forms;
using System.Drawing;

namespace RALRATRO.Core.Controls
{
	/// <summary>
	/// Same strip item but it hosts a TransparentTrackBar that custom-draws itself over its
	/// parent's background.
	/// </summary>
	public sealed class ToolStripTransparentTrackBar : ToolStripTrackBar
	{
		public ToolStripTransparentTrackBar() : base( CreateControlInstance() )
		{
		}
		/// <summary>
		/// necessary to properly size the underlying trackbar control
		/// </summary>
		private static Control CreateControlInstance()
		{
			TrackBar t = new TransparentTrackBar();

			t.AutoSize = false;
			t.TabStop = false;
			// TickStyle is not set here, because the TransparentTrackBar constructor already turns
			// ticks off.
			t.Size = new Size( 100, 15 );

			return t;
		}
	}
}
