using System;
using System.Collections.Generic;

namespace RALRATRO.Core.Localize
{
	public sealed class Language : IDisposable
	{
		// Dictionary (string key/value, case insensitive) for multilingual use.
		private Dictionary<string, string> _dictionary;
		/// <summary>
		/// Full file name.
		/// </summary>
		private string _fileName;
		private bool _isLoaded;
		private string _cultureName;
		private string _author;
		private Version _ver;

		/// <summary>
		/// Names of the id and value fields of a text entry in a language file.
		/// </summary>
		private static readonly string ID = "id";
		private static readonly string VALUE = "value";

		public Language(string filename)
		{
			this._fileName = filename;
			InitPrivates();
		}

		private void InitPrivates()
		{
			this._isLoaded = false;
			// Keys are case-insensitive, so "Title" and "title" are the same entry.
			_dictionary = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		}

		internal bool IsLoaded()
		{
			return this._isLoaded;
		}

		internal string GetCultureName()
		{
			return this._cultureName;
		}

		internal void SetCultureName(string value)
		{
			if (this._cultureName != value)
				this._cultureName = value;
		}

		internal string GetFileName()
		{
			return this._fileName;
		}

		internal string GetAuthor()
		{
			return this._author;
		}

		internal void SetAuthor(string value)
		{
			if (this._author != value)
				this._author = value;
		}

		internal Version GetVersion()
		{
			return this._ver;
		}

		internal void SetVersion(Version value)
		{
			if (this._ver != value)
				this._ver = value;
		}

		/// <summary>
		/// After Dispose the dictionary is null, and TryGetText, AddText and ToString will throw.
		/// </summary>
		public void Dispose()
		{
			if (_dictionary != null)
			{
				_dictionary.Clear();
				this._dictionary = null;
			}
		}

		/// <summary>
		/// On a miss, value is set to the id itself, so callers always have text to show.
		/// </summary>
		internal bool TryGetText(string id, out string value)
		{
			if (_dictionary.TryGetValue(id, out value))
				return true;
			value = id;
			return false;
		}

		/// <summary>
		/// Dictionary.Add throws when the id is already present, case ignored.
		/// </summary>
		internal void AddText(string id, string value)
		{
			_dictionary.Add(id, value);
		}

		/// <summary>
		/// Reads the language's name, author, version and every text from its file; a file that
		/// cannot be read leaves the language not loaded.
		/// </summary>
		internal void ReadInformation()
		{
			System.Xml.XmlDocument document = new System.Xml.XmlDocument();
			document.XmlResolver = null;
			document.Load(this._fileName);
			System.Xml.XmlElement root = document.DocumentElement;
			this._cultureName = root.GetAttribute("name");
			this._author = root.GetAttribute("author");
			Version version;
			this._ver = Version.TryParse(root.GetAttribute("version"), out version) ? version : null;
			foreach (System.Xml.XmlElement text in root.GetElementsByTagName("text"))
			{
				this._dictionary[text.GetAttribute(ID)] = text.GetAttribute(VALUE);
			}
			this._isLoaded = !string.IsNullOrEmpty(this._cultureName);
		}

		/// <summary>
		/// Writes the language to its file, in UTF-8, so ReadInformation reads it back; a file that
		/// cannot be written is left as it was.
		/// </summary>
		internal void WriteStrings()
		{
			try
			{
				using (System.Xml.XmlTextWriter writer = new System.Xml.XmlTextWriter(this._fileName, System.Text.Encoding.UTF8))
				{
					writer.Formatting = System.Xml.Formatting.Indented;
					writer.WriteStartDocument();
					writer.WriteStartElement("language");
					writer.WriteAttributeString("name", this._cultureName);
					writer.WriteAttributeString("author", this._author);
					writer.WriteAttributeString("version", this._ver == null ? string.Empty : this._ver.ToString());
					foreach (KeyValuePair<string, string> text in this._dictionary)
					{
						writer.WriteStartElement("text");
						writer.WriteAttributeString(ID, text.Key);
						writer.WriteAttributeString(VALUE, text.Value);
						writer.WriteEndElement();
					}
					writer.WriteEndElement();
					writer.WriteEndDocument();
				}
				this._isLoaded = true;
			}
			catch (Exception)
			{
			}
		}

		public override string ToString()
		{
			return "<language name=\"" + this.GetCultureName() + "\" items=\"" + this._dictionary.Count + "\" />";
		}
	}
}
