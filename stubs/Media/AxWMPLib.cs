// Stand-in for the Windows Media Player ActiveX control wrapper (AxWMPLib), a Windows renderer that
// is not rebuilt. A plain Control (Mono's AxHost throws when shown) over the WMPLib stand-in's
// state; it raises MediaError where the player could not open a URL. It decodes and plays nothing.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using WMPLib;

namespace AxWMPLib
{
	public class _WMPOCXEvents_MediaErrorEvent
	{
		public object pMediaObject;

		public _WMPOCXEvents_MediaErrorEvent(object pMediaObject)
		{
			this.pMediaObject = pMediaObject;
		}
	}

	public delegate void _WMPOCXEvents_MediaErrorEventHandler(object sender, _WMPOCXEvents_MediaErrorEvent e);

	public class AxWindowsMediaPlayer : Control, ISupportInitialize
	{
		private readonly WindowsMediaPlayer player = new WindowsMediaPlayer();

		public event _WMPOCXEvents_MediaErrorEventHandler MediaError;

		public AxWindowsMediaPlayer()
		{
			uiMode = "full";
			player.MediaError += media =>
			{
				if (MediaError != null)
					MediaError(this, new _WMPOCXEvents_MediaErrorEvent(media));
			};
		}

		/// <summary>The saved ActiveX state; the stand-in accepts null.</summary>
		public AxHost.State OcxState { get; set; }

		public string uiMode { get; set; }

		public bool enableContextMenu { get; set; }

		public string URL
		{
			get { return player.URL; }
			set { player.URL = value; }
		}

		public bool isOnline
		{
			get { return player.isOnline; }
		}

		public string status
		{
			get { return player.status; }
		}

		public bool fullScreen
		{
			get { return player.fullScreen; }
			set { player.fullScreen = value; }
		}

		public bool stretchToFit
		{
			get { return player.stretchToFit; }
			set { player.stretchToFit = value; }
		}

		public WMPPlayState playState
		{
			get { return player.playState; }
		}

		public IWMPControls Ctlcontrols
		{
			get { return player.controls; }
		}

		public IWMPSettings settings
		{
			get { return player.settings; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
