/*
 * Drives AudioPlayerManager and VideoPlayerManager on their own, without the main window, and
 * reads the state of the control each engine wraps. Every test calls CreateControls before any
 * Play. Channel supplies the first library channel of the wanted mode that uses the wanted engine,
 * taken from the primary items for audio and the secondary items for video.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AxAXVLC;
using AxShockwaveFlashObjects;
using AxWMPLib;
using RALRATRO.Core;
using RALRATRO.Core.Player;
using RALRATRO.Core.Playlist;
using WMPLib;
using Xunit;

namespace RALRATRO.Tests
{
	public class PlayerTests
	{
		private readonly RALRATRO.Core.Module module = TestEnvironment.NewModule();

		private MediaItem Channel(PlayerMode mode, TypePlayer type)
		{
			PlaylistManager library = module.GetLibrary();
			// First throws if the library has no channel for that engine.
			return (mode == PlayerMode.Audio ? library.GetPrimaryItems() : library.GetSecondaryItems()).First(i => i.GetPlayerType() == type);
		}

		[Fact]
		public void AudioChannelsReachTheirEngineAndAreControlled()
		{
			using (AudioPlayerManager manager = new AudioPlayerManager())
			{
				manager.CreateControls();
				MediaItem wmpChannel = Channel(PlayerMode.Audio, TypePlayer.WMP);
				manager.Play(wmpChannel);
				AxWindowsMediaPlayer wmp = TestEnvironment.Field<AxWindowsMediaPlayer>(manager.GetActivePlayer(), "wmp");
				Assert.Equal(wmpChannel.GetUrl(), wmp.URL);
				Assert.Equal(WMPPlayState.wmppsPlaying, wmp.playState);
				Assert.True(manager.AllowPause);

				// Play without a channel pauses the playing one, which AllowPause permits.
				manager.Play();
				Assert.Equal(WMPPlayState.wmppsPaused, wmp.playState);
				// Volume and mute are set while Windows Media Player is active and must still hold
				// for the VLC channel played next.
				manager.Volume = 30;
				manager.ToggleMute();
				Assert.Equal(30, wmp.settings.volume);
				Assert.True(wmp.settings.mute);
				manager.Stop();
				Assert.Equal(WMPPlayState.wmppsStopped, wmp.playState);

				MediaItem vlcChannel = Channel(PlayerMode.Audio, TypePlayer.VLC);
				manager.Play(vlcChannel);
				AxVLCPlugin2 vlc = TestEnvironment.Field<AxVLCPlugin2>(manager.GetActivePlayer(), "player");
				Assert.True(vlc.playlist.isPlaying);
				Assert.Equal(30, vlc.Volume);
				Assert.True(vlc.audio.mute);
				Assert.NotEqual(string.Empty, manager.Status);
			}
		}

		[Fact]
		public void VideoChannelsReachTheirEngineInTheHost()
		{
			using (Panel host = new Panel())
			using (VideoPlayerManager manager = new VideoPlayerManager(host))
			{
				manager.CreateControls();
				// One control per engine, three in all, is placed in the host, and playing a
				// channel leaves only the active one visible.
				Assert.Equal(3, host.Controls.Count);

				MediaItem wmpChannel = Channel(PlayerMode.Video, TypePlayer.WMP);
				manager.Play(wmpChannel);
				Control active = (Control)manager.GetActivePlayer();
				Assert.Equal(new[] { active }, host.Controls.Cast<Control>().Where(c => c.Visible).ToArray());
				Assert.Equal(wmpChannel.GetUrl(), TestEnvironment.Field<AxWindowsMediaPlayer>(active, "vWindowsMediaPlayer").URL);
				manager.FullScreen = true;
				// FromFullScreen returns true when it leaves full screen and false when there is
				// no full screen to leave.
				Assert.True(manager.FromFullScreen());
				Assert.False(manager.FromFullScreen());

				manager.Play(Channel(PlayerMode.Video, TypePlayer.VLC));
				AxVLCPlugin2 vlc = TestEnvironment.Field<AxVLCPlugin2>(manager.GetActivePlayer(), "mediaplayer");
				Assert.True(vlc.playlist.isPlaying);
				manager.Stop();
				Assert.False(vlc.playlist.isPlaying);

				MediaItem flashChannel = Channel(PlayerMode.Video, TypePlayer.Shockwave);
				manager.Play(flashChannel);
				AxShockwaveFlash flash = TestEnvironment.Field<AxShockwaveFlash>(manager.GetActivePlayer(), "probePlayer");
				Assert.Equal(flashChannel.GetUrl(), flash.Movie);
				Assert.True(manager.GetActivePlayer().IsPlaying);
				Assert.Contains(flashChannel.Name, manager.Status);

				// The variables after '|' are the movie's as it loads.
				MediaItem withVars = (MediaItem)flashChannel.Clone();
				withVars.SetUrl(flashChannel.GetUrl() + "|x=1");
				string varsAtLoad = null;
				// The handler records FlashVars once the ready state reaches complete, and Movie
				// must then hold only the part before the separator.
				flash.OnReadyStateChange += (sender, e) => { if (e.newState == AxShockwaveFlash.StateComplete) varsAtLoad = flash.FlashVars; };
				manager.Play(withVars);
				Assert.Equal(flashChannel.GetUrl(), flash.Movie);
				Assert.Equal("x=1", varsAtLoad);
			}
		}

		[Fact]
		public void AChannelWhoseEngineIsMissingAsksToInstallIt()
		{
			using (Panel host = new Panel())
			using (VideoPlayerManager manager = new VideoPlayerManager(host))
			{
				manager.CreateControls();
				// As when the engine's control could not be created on this computer.
				TestEnvironment.Field<System.Collections.Generic.Dictionary<TypePlayer, IPlayerControl>>(manager, "players")[TypePlayer.VLC] = null;
				string question = null;
				// The install question is answered No, and its text is kept.
				TestEnvironment.AnswerMessageBox(text => question = text, DialogResult.No);
				manager.Play(Channel(PlayerMode.Video, TypePlayer.VLC));
				TestEnvironment.Pump(100);
				// After a short pump, the question must name VLC and no engine may be active.
				Assert.Equal(RALRATRO.Core.Localize.Localizer.Instance.Format(RALRATRO.Core.Localize.UI.STR_NEED_INSTALL, "VLC"), question);
				Assert.Null(manager.GetActivePlayer());
			}
		}

		[Fact]
		public void AMediaErrorReachesTheManagersErrorEvent()
		{
			using (AudioPlayerManager manager = new AudioPlayerManager())
			{
				manager.CreateControls();
				Exception error = null;
				manager.Error += (sender, e) => error = e.GetException();
				// A new enabled element with a fresh id and the address of a file that does not
				// exist.
				MediaItem broken = new MediaItem(Guid.NewGuid(), Flag.Element);
				broken.Name = "Broken";
				broken.SetIsEnabled(true);
				broken.SetUrl("file:///no/such/file.mp3");
				manager.Play(broken);
				Assert.NotNull(error);
				// The exception passed to Error must carry the code shown in its message.
				Assert.Contains("C00D1197", error.Message);
			}
		}
	}
}
