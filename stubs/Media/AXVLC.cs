// Stand-in for the VLC browser plugin's type library (AXVLC), a renderer that is not rebuilt: it
// keeps the playlist, play state (VLC's numbering: 0 idle, 3 playing, 4 paused, 5 stopping, 7
// error), mute and full screen that the program sets and reads. It decodes and plays nothing.
using System;
using System.Collections.Generic;
using System.IO;

namespace AXVLC
{
	public interface IVLCAudio
	{
		bool mute { get; set; }
	}

	public interface IVLCInput
	{
		int state { get; }
		bool hasVout { get; }
	}

	public interface IVLCPlaylistItems
	{
		int count { get; }
		void clear();
	}

	public interface IVLCPlaylist
	{
		IVLCPlaylistItems items { get; }
		bool isPlaying { get; }
		int add(string mrl, object name, object options);
		void playItem(int itemId);
		void play();
		void togglePause();
		void stop();
	}

	public interface IVLCVideo
	{
		bool fullscreen { get; set; }
	}

	/// <summary>The plugin's state behind its audio, input, playlist and video objects.</summary>
	public class VLCPlugin : IVLCAudio, IVLCInput, IVLCPlaylist, IVLCPlaylistItems, IVLCVideo
	{
		public const int Idle = 0, Playing = 3, Paused = 4, Stopping = 5, Error = 7;

		private readonly List<KeyValuePair<int, string>> entries = new List<KeyValuePair<int, string>>();
		private int nextId;
		private int current = -1;

		public VLCPlugin()
		{
			Volume = 50;
		}

		public int Volume { get; set; }

		public bool mute { get; set; }

		public bool fullscreen { get; set; }

		public int state { get; private set; }

		/// <summary>The URL of the item that was played last, or null.</summary>
		public string CurrentUrl
		{
			get
			{
				foreach (KeyValuePair<int, string> entry in entries)
					if (entry.Key == current)
						return entry.Value;
				return null;
			}
		}

		public bool hasVout
		{
			get { return state == Playing || state == Paused; }
		}

		public IVLCPlaylistItems items
		{
			get { return this; }
		}

		public int count
		{
			get { return entries.Count; }
		}

		public bool isPlaying
		{
			get { return state == Playing; }
		}

		public void clear()
		{
			entries.Clear();
			current = -1;
			state = Idle;
		}

		public int add(string mrl, object name, object options)
		{
			int id = nextId++;
			entries.Add(new KeyValuePair<int, string>(id, mrl));
			return id;
		}

		/// <summary>Plays the item with that id; a URL that cannot be opened leaves the error state.</summary>
		public void playItem(int itemId)
		{
			current = itemId;
			string url = CurrentUrl;
			Uri uri;
			if (url == null || !Uri.TryCreate(url, UriKind.Absolute, out uri) || (uri.IsFile && !File.Exists(uri.LocalPath)))
				state = Error;
			else
				state = Playing;
		}

		public void play()
		{
			if (current >= 0)
				playItem(current);
			else if (entries.Count > 0)
				playItem(entries[0].Key);
		}

		public void togglePause()
		{
			if (state == Playing)
				state = Paused;
			else if (state == Paused)
				state = Playing;
		}

		public void stop()
		{
			if (entries.Count > 0)
				state = Stopping;
		}
	}
}
