/*
 * Playlist side of a player: favorites and grouping settings, add, edit, remove, find and reload
 * commands, load and close hooks, status and online text, and flags for which edits are enabled.
 */
using RALRATRO.Core.Options;

namespace RALRATRO.Core
{
	public interface IMediaControl
	{
		bool Favorites
		{
			get;
			set;
		}

		Grouping Grouping
		{
			get;
			set;
		}

		void AddElement();

		void AddGroup();

		void Edit();

		void Find();

		string GetOnline();

		string GetStatus();

		void OnClosed();

		void OnLoad();

		void ReloadPlaylist();

		void SetFocus();

		void UpdatePlaylist();

		void Remove();

		bool IsEditEnabled
		{
			get;
		}

		bool IsRemoveEnabled
		{
			get;
		}

		bool IsAddGroupEnabled
		{
			get;
		}

		bool IsAddElementEnabled
		{
			get;
		}
	}
}
