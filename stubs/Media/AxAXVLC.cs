// Stand-in for the VLC plugin's ActiveX wrapper (AxAXVLC), a renderer that is not rebuilt. A plain
// Control (Mono's AxHost throws when shown) over the AXVLC stand-in's state. It plays nothing.
using System.ComponentModel;
using System.Windows.Forms;
using AXVLC;

namespace AxAXVLC
{
	public class AxVLCPlugin2 : Control, ISupportInitialize
	{
		private readonly VLCPlugin plugin = new VLCPlugin();

		/// <summary>The saved ActiveX state; the stand-in accepts null.</summary>
		public AxHost.State OcxState { get; set; }

		public int Volume
		{
			get { return plugin.Volume; }
			set { plugin.Volume = value; }
		}

		public IVLCAudio audio
		{
			get { return plugin; }
		}

		public IVLCInput input
		{
			get { return plugin; }
		}

		public IVLCPlaylist playlist
		{
			get { return plugin; }
		}

		public IVLCVideo video
		{
			get { return plugin; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
