/*
 * Main player contract: load and close events, a title, the media control, mode switching,
 * playlist reload, a short name, and Type lookups for its dialogs.
 */
using System;

namespace RALRATRO.Core
{
	public interface IPlayer
	{
		event EventHandler Load;

		event System.Windows.Forms.FormClosedEventHandler FormClosed;

		string Text
		{
			get;
			set;
		}

		IMediaControl MediaControl
		{
			get;
		}

		void Initialize();

		void SetMode(PlayerMode mode);

		void ReloadPlaylists();

		string GetShortName();

		Type GetTypeAbout();

		Type GetTypePreferences();

		Type GetPreferences();

		Type GetTypeBitrate();
	}
}
