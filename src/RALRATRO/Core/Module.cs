using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using RALRATRO.Core.Localize;
using RALRATRO.Core.Options;
using RALRATRO.Library;

namespace RALRATRO.Core
{
	/// <summary>
	/// The running program: loads the settings, preferences, bitrate rules and playlists, creates
	/// the player window and saves everything again when the window closes.
	/// </summary>
	public sealed class Module
	{
		/// <summary>File names of the data the module keeps beside the other settings.</summary>
		internal const string ExtensionsFileName = "Extensions.xml";
		internal const string FavoritesFileName = "Favorites.xml";
		internal const string LibraryFileName = "Channels.xml";
		private const string InstanceFileName = "Instance.port";

		private readonly string[] args;
		private readonly Type playerType;
		private readonly EventHandler callback;
		private Settings settings;
		private Preferences preferences;
		private Extensions extensions;
		private ChannelLibrary library;
		private FavoritesPlaylist favorites;
		private PlayerMode mode = PlayerMode.Audio;
		private Guid currentId;
		private IPlayer player;
		private UpdateChecker updateChecker;
		private TcpListener instanceListener;

		public Module(string[] args, Type playerType, EventHandler callback)
		{
			this.args = args;
			this.playerType = playerType;
			this.callback = callback;
			Load();
		}

		/// <summary>The current mode; the main window changes it with its audio and video actions.</summary>
		public PlayerMode Mode
		{
			get { return mode; }
			set { mode = value; }
		}

		public Preferences Preferences
		{
			get { return preferences; }
		}

		public Settings Settings
		{
			get { return settings; }
		}

		internal Extensions Extensions
		{
			get { return extensions; }
		}

		internal FavoritesPlaylist GetFavorites()
		{
			return favorites;
		}

		internal PlaylistManager GetLibrary()
		{
			return library;
		}

		/// <summary>Channels of the full list for one mode; None counts both.</summary>
		internal int GetMediaCount(PlayerMode forMode)
		{
			switch (forMode)
			{
				case PlayerMode.Audio:
					return library.GetPrimaryItems().Count;
				case PlayerMode.Video:
					return library.GetSecondaryItems().Count;
				default:
					return library.GetPrimaryItems().Count + library.GetSecondaryItems().Count;
			}
		}

		/// <summary>Told by the playlists when the selected channel changes.</summary>
		internal void SetCurrentId(Guid id)
		{
			currentId = id;
		}

		/// <summary>The channel selected last.</summary>
		internal Guid GetCurrentId()
		{
			return currentId;
		}

		/// <summary>Sends a broken-channel report to the address the preferences name.</summary>
		internal void SendReport(string text)
		{
			string address = preferences.OptionsUpdate.UrlStats;
			if (!string.IsNullOrEmpty(address))
			{
				ThreadPool.QueueUserWorkItem(delegate { WebHelper.TryPost(address, text, GetUserAgent()); });
			}
		}

		/// <summary>The object the statistics timer raises its events through: the main window.</summary>
		internal object GetSynchronizingObject()
		{
			return player;
		}

		internal string GetShortName()
		{
			return player == null ? Info.Title : player.GetShortName();
		}

		/// <summary>The user agent of every post.</summary>
		internal string GetUserAgent()
		{
			return Info.Title + "/" + Info.Version;
		}

		/// <summary>
		/// Fills the language list: file, language, version and author, with the language's key as
		/// the row's tag.
		/// </summary>
		internal void BuildLanguages(ListView listView)
		{
			listView.BeginUpdate();
			try
			{
				listView.Items.Clear();
				foreach (System.Collections.Generic.KeyValuePair<string, Language> pair in Localizer.Instance.Languages)
				{
					Language language = pair.Value;
					ListViewItem item = new ListViewItem(Path.GetFileName(language.GetFileName()));
					item.SubItems.Add(language.GetCultureName());
					item.SubItems.Add(language.GetVersion() == null ? string.Empty : language.GetVersion().ToString());
					item.SubItems.Add(language.GetAuthor() ?? string.Empty);
					item.Tag = pair.Key;
					listView.Items.Add(item);
				}
			}
			finally
			{
				listView.EndUpdate();
			}
		}

		private void Load()
		{
			settings = Serializer.Load<Settings>(Paths.GetLocalDataFile(), typeof(Settings)) ?? new Settings();
			Paths.InitializePaths(settings.Application ? Paths.PathApplication : Paths.PathLocal);
			preferences = Serializer.Load<Preferences>(Paths.GetSettingsFile(), typeof(Preferences)) ?? new Preferences();
			preferences.OptionsUpdate.UrlStats = settings.UrlStats;
			preferences.Modified = false;
			Localizer.Instance.Language = preferences.OptionsView.Language;
			extensions = Serializer.Load<Extensions>(GetExtensionsFile(), typeof(Extensions)) ?? new Extensions();
			extensions.RefreshAll();
			library = new ChannelLibrary(this, Path.Combine(Paths.PathApplication, LibraryFileName));
			library.Load();
			favorites = new FavoritesPlaylist(this, Path.Combine(Paths.GetDataDirectory(), FavoritesFileName));
			favorites.Load();
		}

		/// <summary>Reads the channel list file again, after a newer one was downloaded.</summary>
		internal void ReloadLibrary()
		{
			library.Load();
		}

		internal static string GetExtensionsFile()
		{
			return Path.Combine(Paths.GetSettingsDirectory(), ExtensionsFileName);
		}

		/// <summary>Writes the preferences, settings, bitrate rules and favorites.</summary>
		internal void Save()
		{
			Serializer.Save(Paths.GetSettingsFile(), preferences);
			preferences.Modified = false;
			Serializer.Save(Paths.GetLocalDataFile(), settings);
			Serializer.Save(GetExtensionsFile(), extensions);
			favorites.Refresh();
		}

		/// <summary>
		/// Runs the program: hands over to a running instance when only one is allowed, otherwise
		/// shows the player window until it closes.
		/// </summary>
		public void Execute()
		{
			if (!preferences.OptionsGeneral.AllowMultipleInstances && HandOver())
			{
				return;
			}
			Application.EnableVisualStyles();
			player = (IPlayer)Activator.CreateInstance(playerType, new object[] { this });
			player.Initialize();
			player.SetMode(mode);
			player.FormClosed += delegate { Save(); };
			if (preferences.OptionsGeneral.AllowReport)
			{
				updateChecker = new UpdateChecker(this);
			}
			try
			{
				Application.Run((Form)player);
			}
			finally
			{
				if (updateChecker != null)
				{
					updateChecker.Dispose();
				}
				if (instanceListener != null)
				{
					instanceListener.Stop();
				}
			}
		}

		/// <summary>
		/// True when another instance took the start over. Otherwise this instance listens on the
		/// loopback address for later starts and writes the port where they look for it.
		/// </summary>
		private bool HandOver()
		{
			string portFile = Path.Combine(Paths.GetSettingsDirectory(), InstanceFileName);
			try
			{
				int port;
				if (File.Exists(portFile) && int.TryParse(File.ReadAllText(portFile), out port))
				{
					using (TcpClient client = new TcpClient())
					{
						client.Connect(IPAddress.Loopback, port);
						byte[] data = Encoding.UTF8.GetBytes(string.Join("\n", args ?? new string[0]));
						client.GetStream().Write(data, 0, data.Length);
						return true;
					}
				}
			}
			catch (SocketException)
			{
			}
			catch (IOException)
			{
			}
			try
			{
				instanceListener = new TcpListener(IPAddress.Loopback, 0);
				instanceListener.Start();
				File.WriteAllText(portFile, ((IPEndPoint)instanceListener.LocalEndpoint).Port.ToString());
				instanceListener.BeginAcceptTcpClient(OnInstanceStarted, null);
			}
			catch (Exception)
			{
				instanceListener = null;
			}
			return false;
		}

		/// <summary>A later start came: bring the window forward and run the start handlers.</summary>
		private void OnInstanceStarted(IAsyncResult result)
		{
			try
			{
				instanceListener.EndAcceptTcpClient(result).Close();
				instanceListener.BeginAcceptTcpClient(OnInstanceStarted, null);
			}
			catch (Exception)
			{
				return;
			}
			Form form = player as Form;
			if (form == null || !form.IsHandleCreated)
			{
				return;
			}
			form.BeginInvoke((MethodInvoker)delegate
			{
				form.Show();
				if (form.WindowState == FormWindowState.Minimized)
				{
					form.WindowState = FormWindowState.Normal;
				}
				form.Activate();
				if (callback != null)
				{
					callback(this, EventArgs.Empty);
				}
			});
		}
	}
}
