/*
 * Keeps string settings in two dictionaries, one loaded from and saved to an XML file and one
 * holding fallback defaults, and looks a key up in the file values first, then in the defaults.
 * The constructor registers itself in the static theConfig and loads the file; if the load fails,
 * it clears the file values, rewrites the file and sets newFile. Each set through the indexer or
 * Set rewrites the whole file. The static helpers and the add-default methods act on whichever
 * instance was constructed last.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;
using System.IO;

namespace XMLconfigLib {
  /// <summary>
  /// Keyword configuration backed by an XML file, with default values
  /// </summary>
  public partial class XConfig : IDisposable {
    public string fileName;
    public static XConfig theConfig;
    public bool newFile;

    /// <summary>
    /// Each call builds a new instance for the default file, rereads it and replaces theConfig.
    /// </summary>
    public static XConfig getConfig() {
      theConfig = new XConfig(null);
      return theConfig;
    }

    /// <summary>
    /// Values read from the file; they take priority over initValues and are the only values saved.
    /// </summary>
    Dictionary<string, string> keywordConfig = new Dictionary<string, string>(10);
    public Dictionary<string, string> initValues = new Dictionary<string, string>(10);

    /// <summary>
    /// A null name means the default settings file beside the program, so settings survive a
    /// restart.
    /// </summary>
    public XConfig(string fileName)
      : this(fileName ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.xml"), null) {
    }

    /// <summary>
    /// Defaults are stored as their ToString text, so a null value in the map throws here.
    /// </summary>
    public XConfig(string fileName, Dictionary<string, object> initValues) {
      this.fileName = fileName;
      if (initValues == null) {
        initValues = new Dictionary<string, object>(20);
      }
      foreach (var pair in initValues) {
        this.initValues[pair.Key] = pair.Value.ToString();
      }
      theConfig = this;
      this.init();
    }

    public string addInitValue(string key, object initVal) {
      string sval = initVal.ToString();
      theConfig.initValues[key] = sval;
      // Returns the effective value, so a file value for the same key still wins over the new
      // default.
      return this[key];
    }

    public void addInitValues(Dictionary<string, object> initVals) {
      if (initVals == null) {
        return;
      }
      foreach (var pair in initVals) {
        theConfig.initValues[pair.Key] = pair.Value.ToString();
      }
    }
    public static List<String> asList(String input) {
      // Example: "a,,b," gives "a" and "b"; spaces are kept, so "a, b" gives "a" and " b".
      var toks = input.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
      var res = new List<String>(toks.Length + 1);
      foreach (var tok in toks) {
        res.Add(tok);
      }
      return res;
    }

    public string this[string key] {
      get {
        string val;
        if (keywordConfig.TryGetValue(key, out val)) {
          return val;
        }
        if (initValues.TryGetValue(key, out val)) {
          return val;
        }
        return null;
      }
      set {
        this.keywordConfig[key] = value.ToString();
        // Every assignment rewrites the file.
        this.save();
      }
    }

    public void Dispose() {
      // Saves this instance whenever any instance is registered, then clears the static reference.
      if (theConfig != null) {
        this.save();
      }
      theConfig = null;
    }

    public static string GetString(String key) {
      return theConfig[key];
    }
    string init() {
      try {
        // Each child element of a keyword element becomes a key with its text as the value, and
        // later duplicates overwrite earlier ones; a text node there fails the XElement cast and
        // leads to the reset path.
        var q = from el in XDocument.Load(this.fileName).Root.Elements("keyword").Nodes()
                select el;
        foreach (XElement keyEl in q) {
          var key = keyEl.Name.ToString();
          var val = keyEl.Value;
          if (keywordConfig.ContainsKey(key)) {
            keywordConfig[key] = val;
          } else {
            keywordConfig.Add(key, val);
          }
        }
      } catch (Exception) {
        // probably a bad config file, start reseting
        reset();
        newFile = true;
      }
      return null;
    }

    public void reset() {
      keywordConfig.Clear();
      this.save();
    }

    public void remove(string key) {
      // Does not save; the removal reaches the file only on the next save.
      keywordConfig.Remove(key);
    }

    public void save() {
      XDocument doc =
        new XDocument(new XDeclaration("1.0", "UTF-8", "yes"),
        new XElement("config"));
      doc.Root.Add(new XElement("keyword"));
      var xkw = doc.Descendants("keyword").FirstOrDefault();
      foreach (var mc in keywordConfig) {
        var el = new XElement(mc.Key, mc.Value);
        xkw.Add(el);
      }
      // Write errors are ignored, so the values in memory can differ from the file.
      try {
        using (StreamWriter outputFile = new StreamWriter(this.fileName)) {
          doc.Save(outputFile);
        }
      } catch (Exception) {
      }
    }
    /// <summary>
    /// Acts on the last constructed instance and saves at once.
    /// </summary>
    public static void Set(String key, object value) {
      theConfig.keywordConfig[key] = value.ToString();
      theConfig.save();
    }
  }
}
