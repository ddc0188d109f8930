/// <summary>
/// Builds one MediaItem from the playlist element the reader is on and appends it to the caller's
/// list. It reads six attributes, then takes the next text node as the name. Only entries with both
/// a url and a name are added, and category and country are kept only when CategoryIds accepts
/// their numbers.
/// </summary>
internal static class PlaylistReader {
	internal static void ReadPlaylistEntry(System.Xml.XmlTextReader reader, System.Collections.Generic.List<MediaItem> items, RALRATRO.Core.PlayerMode mode) {
		string id = reader.GetAttribute(StringResources.GetString(-853255347));
		string category = reader.GetAttribute(StringResources.GetString(-853250169));
		string country = reader.GetAttribute(StringResources.GetString(-853250177));
		string label = reader.GetAttribute(StringResources.GetString(-853272045));
		string playerType = reader.GetAttribute(StringResources.GetString(-853250185));
		string url = reader.GetAttribute(StringResources.GetString(-853250193));
		
		string name = string.Empty;
		// The attributes are read first because this Read moves off the element. An empty element
		// or a child element leaves name empty, so nothing is added.
		if (reader.Read() && reader.NodeType == System.Xml.XmlNodeType.Text) {
			name = reader.Value;
		}
		if (!string.IsNullOrEmpty(url) && !string.IsNullOrEmpty(name)) {
			int value;
			MediaItem item = new MediaItem(new System.Guid(id), RALRATRO.Core.Playlist.Flag.Element);
			item.SetMode(mode);
			if (!string.IsNullOrEmpty(category)) {
				value = int.Parse(category);
				// A category is checked against the list for the current mode, and in any mode
				// other than Audio or Video it is dropped.
				if (mode == RALRATRO.Core.PlayerMode.Audio) {
					if (CategoryIds.IsAudioCategory(value)) {
						item.SetAudioCategory((RALRATRO.Core.Playlist.CategoryAudio)value);
					}
				}
				else {
					if (mode == RALRATRO.Core.PlayerMode.Video && CategoryIds.IsVideoCategory(value)) {
						item.SetVideoCategory((RALRATRO.Core.Playlist.CategoryVideo)value);
					}
				}
			}
			if (!string.IsNullOrEmpty(country)) {
				value = int.Parse(country);
				if (CategoryIds.IsCountry(value)) {
					item.SetCountry((RALRATRO.Core.Playlist.Country)value);
				}
			}
			item.SetLabel(label);
			if (!string.IsNullOrEmpty(playerType)) {
				item.SetPlayerType((RALRATRO.Core.Player.TypePlayer)int.Parse(playerType));
			}
			item.SetUrl(url);
			item.Name = name;
			items.Add(item);
		}
	}
}
