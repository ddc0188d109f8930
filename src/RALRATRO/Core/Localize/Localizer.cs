/*
 * Keeps a table of Language objects loaded from the .lng files in one directory and looks up UI
 * text by key. A lookup tries the selected language, then the default language, then returns the
 * key itself. Construction first scans the directory, then rebuilds and writes the English and
 * Svenska files when they are absent or older than Info.Version. Setting the Language property
 * passes a string lookup delegate to each open localizable form. Instance lazily builds one shared
 * object over the program directory.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
namespace RALRATRO.Core.Localize
{
  public sealed class Localizer : IDisposable
  {
    #region Fields (5)

    /// <summary>
    /// Fallback language for lookups; Initialize registers it when it is missing or outdated.
    /// </summary>
    internal static readonly string defaultLanguage = "English";
    private string _languageDir;
    private string _languageName;
    private Dictionary<string, Language> _languages;
    private static Localizer _shared;

    #endregion Fields

    #region Constructors (1)

    public Localizer(string dir)
    {
      _languageDir = dir;
      Initialize();
    }

    #endregion Constructors

    #region Properties (4)

    public static Localizer Instance
    {
      get
      {
        // Built on first read and reused after that.
        if (_shared == null)
        {
          _shared = new Localizer(Paths.GetProgramDirectory());
        }
        return _shared;
      }
    }

    public string Language
    {
      get
      {
        return _languageName;
      }
      set
      {
        // Setting the same name does nothing, so no form is refreshed; the name is not checked
        // against Languages, and lookups in an unknown language fall back to English.
        if (_languageName != value)
        {
          _languageName = value;
          UpdateInterface();
        }
      }
    }

    public int Count
    {
      get
      {
        return _languages.Count;
      }
    }

    public Dictionary<string, Language> Languages
    {
      get
      {
        return _languages;
      }
    }

    #endregion Properties

    #region Methods (11)

    /// <summary>
    /// The directory is scanned before the built-in languages are added, so an outdated or
    /// unversioned file entry with the same name is replaced and rewritten.
    /// </summary>
    private void Initialize()
    {
      _languages = new Dictionary<string, Language>();

      _languageName = defaultLanguage;

      LoadLanguages();
      if (!_languages.ContainsKey(Localizer.defaultLanguage) || NeedsUpdate(Localizer.defaultLanguage))
      {
        AddDefaultLanguage("English.lng", LanguageStringLoader.LoadLanguageStrings, Localizer.defaultLanguage);
      }

      if (!_languages.ContainsKey("Svenska") || NeedsUpdate("Svenska"))
      {
        AddDefaultLanguage("Svenska.lng", LocalizationStrings.ApplyLocalizedStrings, "Svenska");
      }
    }

    private void UpdateInterface()
    {
      for (int i = 0; i < OpenForms.Forms.Count; i++)
      {
        // Forms without a created handle are skipped.
        if (OpenForms.Forms[i] is ILocalizable && OpenForms.Forms[i].IsHandleCreated)
        {
          ((ILocalizable)OpenForms.Forms[i]).ChangeUI(new GetStringDelegate(GetString));
        }
      }
    }

    public void Dispose()
    {
      Clear();
    }

    /// <summary>
    /// After this the table is empty and every lookup returns the key.
    /// </summary>
    private void Clear()
    {
      foreach (Language lng in _languages.Values)
      {
        lng.Dispose();
      }
      _languages.Clear();
    }

    /// <summary>
    /// If "K" maps to "{0} of {1}" and args are 3 and 7, the result is "3 of 7"; if String.Format
    /// throws, as with a "{2}" placeholder, the unformatted text is returned instead.
    /// </summary>
    public string Format(string resName, params object[] args)
    {
      string format = null;
      try
      {
        format = GetString(resName);
        return String.Format(format, args);
      }
      catch
      {
        if (format != null)
        {
          return format;
        }
        else
        {
          return resName;
        }
      }
    }

    public string GetString(string resName)
    {
      string Result;
      if (!GetString(_languageName, resName, out Result))
      {
        GetString(Localizer.defaultLanguage, resName, out Result);
      }
      return Result;
    }

    private bool GetString(string langName, string resName, out string value)
    {
      Language lang;
      if (_languages.TryGetValue(langName, out lang))
      {
        if (lang.TryGetText(resName, out value))
        {
          return true;
        }
      }

      // On any miss the key itself becomes the value.
      value = resName;
      return false;
    }

    private void LoadLanguages()
    {
      // A missing directory leaves the table empty.
      if (!Directory.Exists(_languageDir))
      {
        return;
      }

      string[] files = Directory.GetFiles(_languageDir, "*.lng");
      foreach (string name in files)
      {
        Language lang = null;

        try
        {
          lang = new Language(name);
          lang.ReadInformation();

          // Files that do not load, or that throw while loading, are disposed and skipped.
          if (lang.IsLoaded())
          {
            if (_languages.ContainsKey(lang.GetCultureName()))
            {
              // A repeated culture name gets a numbered suffix so the Add below does not throw.
              lang.SetCultureName(GetValidName(lang.GetCultureName()));
            }

            _languages.Add(lang.GetCultureName(), lang);
          }
          else
          {
            lang.Dispose();
            lang = null;
          }
        }
        catch
        {
          if (lang != null)
          {
            lang.Dispose();
            lang = null;
          }
        }
      }
    }

    /// <summary>
    /// With "Deutsch" and "Deutsch (2)" already present, this returns "Deutsch (3)"; numbering
    /// starts at 2.
    /// </summary>
    private string GetValidName(string name)
    {
      int index = 2;

      string newName = name + " (" + index + ")";
      while (_languages.ContainsKey(newName))
      {
        index++;
        newName = name + " (" + index + ")";
      }

      return newName;
    }

    private bool NeedsUpdate(string lngName)
    {
      Language lng;
      if (_languages.TryGetValue(lngName, out lng))
      {
        // A language with no version, or one older than Info.Version, needs rewriting; an absent
        // one returns false.
        return lng.GetVersion() == null || (lng.GetVersion() < Info.Version);
      }
      return false;
    }

    /// <summary>
    /// The path is joined to _languageDir unless that is null. The metadata is set, langCreator
    /// fills the strings, and the indexer replaces any entry with the same culture name. Only then
    /// are the strings written to the file.
    /// </summary>
    private void AddDefaultLanguage(string fileName, Action<Language> langCreator, string langName)
    {
      string lngName = fileName;
      if (_languageDir != null)
      {
        lngName = Path.Combine(_languageDir, lngName);
      }

      Language lng = new Language(lngName);

      lng.SetCultureName(langName);
      lng.SetAuthor(Info.GetCompany());
      lng.SetVersion(Info.Version);

      if (langCreator != null)
      {
        langCreator(lng);
      }

      _languages[lng.GetCultureName()] = lng;
      lng.WriteStrings();
    }

    #endregion Methods
  } // class Localizer
} // namespace RALRATRO.Core.Localize
