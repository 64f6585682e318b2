/*
 * Exercises XConfig's XML storage. Values set through the indexer reach the file, survive a new
 * instance and take precedence over addInitValue and constructor defaults. Removals are written by
 * Dispose, and an unreadable file is replaced by an empty one. xUnit builds a new class instance
 * for each test, so each test gets its own temporary file, which is deleted in Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using XMLconfigLib;
using Xunit;

public class XConfigTests : IDisposable {
    readonly string file = Path.Combine(Path.GetTempPath(), "xconfig-" + Guid.NewGuid() + ".xml");

    public void Dispose() { File.Delete(file); }

    [Fact]
    public void SavedValuesSurviveARestartAndWinOverDefaults() {
        using (var c = new XConfig(file)) {
            Assert.True(c.newFile);
            Assert.Equal("5", c.addInitValue("rate", 5));
            c["rate"] = "9"; // each assignment is written at once
            // Reading the file while c is still open shows the value stored as an element under
            // the root's keyword element.
            Assert.Equal("9", (string)XDocument.Load(file).Root.Element("keyword").Element("rate"));
            c["port"] = "COM3";
        }
        using (var c = new XConfig(file)) {
            Assert.False(c.newFile);
            // The saved 9 is returned, not the default 5.
            Assert.Equal("9", c.addInitValue("rate", 5));
            Assert.Equal("COM3", c["port"]);
        }
    }

    [Fact]
    public void DefaultsServeUnsavedKeysAndDisposeSavesRemovals() {
        using (var c = new XConfig(file, new Dictionary<string, object> { { "mode", "auto" } })) {
            Assert.Equal("auto", c["mode"]);
            Assert.Null(c["missing"]);
            c["mode"] = "manual";
            c["gone"] = "x";
            c.remove("gone"); // saved only by Dispose
        }
        using (var c = new XConfig(file)) {
            Assert.Equal("manual", c["mode"]);
            Assert.Null(c["gone"]);
        }
    }

    [Fact]
    public void CorruptFileIsResetToAnEmptyConfig() {
        File.WriteAllText(file, "<config><keyword><rate>9</rate>");
        using (var c = new XConfig(file)) {
            Assert.True(c.newFile);
            Assert.Null(c["rate"]);
            // The file on disk is itself rewritten, leaving the keyword element with no children.
            Assert.Empty(XDocument.Load(file).Root.Element("keyword").Elements());
        }
    }

    [Fact]
    public void NullNameMeansConfigXmlBesideTheProgram() {
        string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.xml");
        // A null name points at config.xml in the test's base directory, so any existing file is
        // saved first and restored afterwards.
        string before = File.Exists(path) ? File.ReadAllText(path) : null;
        try {
            using (var c = new XConfig(null)) Assert.Equal(path, c.fileName);
            Assert.True(File.Exists(path));
        } finally {
            if (before == null) File.Delete(path); else File.WriteAllText(path, before);
        }
    }
}
