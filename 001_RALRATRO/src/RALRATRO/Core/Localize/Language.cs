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
		private string _displayName;
		private Version _ver;

		/// <summary>
		/// Unused names for the id and value fields of a text entry.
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
			_dictionary = new Dictionary<string, string>((IEqualityComparer<string>)StringComparer.OrdinalIgnoreCase);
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

		internal string GetDisplayName()
		{
			return this._displayName;
		}

		internal void SetDisplayName(string value)
		{
			if (this._displayName != value)
				this._displayName = value;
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
			Dictionary<string, string> dictionary = _dictionary;
			string key = id;
			if (dictionary.TryGetValue(key, out value))
				return true;
			value = id;
			return false;
		}

		/// <summary>
		/// Dictionary.Add throws when the id is already present, case ignored.
		/// </summary>
		internal void AddText(string id, string value)
		{
			Dictionary<string, string> dictionary = _dictionary;
			string key = id;
			string str = value;
			dictionary.Add(key, str);
		}

		public override string ToString()
		{
			return "<language name=\"" + this.GetCultureName() + "\" items=\"" + this._dictionary.Count + "\" />";
		}
	}
}
