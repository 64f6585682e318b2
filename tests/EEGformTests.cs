/*
 * Runs the whole window the way a user would, under a message pump. Each test opens an EEGform,
 * drives its buttons, tabs and fields through reflection on its non-public fields, and lets
 * Application.DoEvents run until a condition holds or fifteen seconds pass. The constructor
 * deletes config.xml and formulae.txt beside the program and clears the static
 * Headset.lastSampler, so each test starts on defaults and sees only the sampler its own session
 * makes. Dispose closes and disposes whatever window is still open, so a failed assertion does not
 * leave one behind.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EEG;
using EEGlibrary;
using ErrorLog;
using Xunit;

// The program's jobs through its window, as a user drives it (under Xvfb).
public class EEGformTests : IDisposable {
    static readonly string folder = AppDomain.CurrentDomain.BaseDirectory;
    EEGform form;

    public EEGformTests() {
        File.Delete(Path.Combine(folder, "config.xml"));
        File.Delete(Path.Combine(folder, "formulae.txt"));
        Headset.lastSampler = null;
    }

    public void Dispose() {
        if (form != null) {
            form.Close();
            form.Dispose();
        }
    }

    /// <summary>
    /// Reads an instance field by name, public or not; a wrong name makes GetField return null and
    /// the call throw NullReferenceException, and a wrong T throws InvalidCastException.
    /// </summary>
    static T get<T>(object o, string name) {
        return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
    }

    /// <summary>
    /// Keeps the UI thread handling messages every 20 ms, so the form's timers and events can run,
    /// until done is true or secs pass; the closing Assert turns a timeout into a failure instead
    /// of letting the test go on.
    /// </summary>
    static void pump(Func<bool> done, int secs = 15) {
        DateTime end = DateTime.Now.AddSeconds(secs);
        while (!done() && DateTime.Now < end) {
            Application.DoEvents();
            Thread.Sleep(20);
        }
        Assert.True(done(), "timed out");
    }

    /// <summary>
    /// Keeps the window in form so Dispose can close it, and pumps once so the messages queued by
    /// showing it are handled before controls are read.
    /// </summary>
    EEGform open() {
        form = new EEGform();
        form.Show();
        Application.DoEvents();
        return form;
    }

    /// <summary>
    /// PerformClick raises the button's Click handler; pumping afterwards lets work the handler
    /// posted run before the test goes on.
    /// </summary>
    void click(string button) {
        get<Button>(form, button).PerformClick();
        Application.DoEvents();
    }

    // The window starts on parms with the defaults, and a closed window's settings
    // and music parms are there at the next start; help names the system; saved formulas listed.
    [Fact]
    public void startShowsSettingsOfTheLastCloseAndTheSystem() {
        // Written before the window opens, so the list of saved formulas is expected to show this
        // line first.
        File.WriteAllText(Path.Combine(folder, "formulae.txt"), "Alpha1 / Theta\n");
        open();
        Assert.Equal("2", form.minTextBox.Text);
        Assert.Equal("parms", get<TabControl>(form, "mainTabControl").SelectedTab.Text);
        Assert.Equal("Alpha1 / Theta", get<ListBox>(form, "useFormulaBox").Items[0]);
        Assert.Contains("OS: " + SystemInfo.ExecInfo.osVersion(), form.versionBox.Text);
        Assert.Contains("ports:" + Environment.NewLine + "\tCOM3", form.versionBox.Text);
        form.minTextBox.Text = "1.5";
        form.pipeOn.Checked = true;
        ((CheckBox)get<Control>(form, "chorusCntl").Controls["Theta"]).Checked = true;
        // The test relies on closing to save these settings; the second open reads them back,
        // since config.xml is deleted only in the constructor.
        form.Close();
        form.Dispose();

        open();
        Assert.Equal("1.5", form.minTextBox.Text);
        Assert.True(form.pipeOn.Checked);
        Assert.True(((CheckBox)get<Control>(form, "chorusCntl").Controls["Theta"]).Checked);
    }

    // An emulation session with mind music, paused and resumed, then the
    // report of its statistics.
    [Fact]
    public void sessionPausesPlaysMusicAndReports() {
        open();
        var chorus = get<ChorusCntl.ChorusCntl>(form, "chorusCntl");
        ((CheckBox)chorus.Controls["musicBox"]).Checked = true;
        ((CheckBox)chorus.Controls["Attention"]).Checked = true;
        click("connectButton");
        // Two good samples show the session is running; only Attention was checked, so voice 0 is
        // expected to exist and voice 1 not.
        pump(() => Headset.lastSampler.goodSamples >= 2);
        Assert.NotNull(chorus.voices[0]);
        Assert.Null(chorus.voices[1]);

        click("pauseButton");
        double paused = Headset.lastSampler.goodSamples;
        // The pause is held for 1.5 s; the sample count must not move, and the running time must
        // stay within half a second of where it was.
        TimeSpan elapsed = form.timeRunning();
        DateTime until = DateTime.Now.AddSeconds(1.5);
        pump(() => DateTime.Now > until);
        Assert.Equal(paused, Headset.lastSampler.goodSamples);
        Assert.InRange((form.timeRunning() - elapsed).TotalSeconds, -0.5, 0.5);
        click("pauseButton");
        // The second click resumes, shown by the count growing past its paused value.
        pump(() => Headset.lastSampler.goodSamples > paused);

        // Clicking connect again ends the session, which is expected to silence voice 0.
        click("connectButton");
        Assert.Equal(0, chorus.voices[0].Volume);
        var tabs = get<TabControl>(form, "mainTabControl");
        tabs.SelectedTab = get<TabPage>(form, "reptPage");
        Application.DoEvents();
        ListView rept = get<ListView>(form, "reptView");
        // The report is expected to list one row fewer than Sample.variables, Attention first,
        // with the good-sample count in its second column.
        Assert.Equal(Sample.variables.Count - 1, rept.Items.Count);
        Assert.Equal("Attention", rept.Items[0].Text);
        Assert.Equal(Headset.lastSampler.goodSamples.ToString(), rept.Items[0].SubItems[1].Text);
    }

    // With a formula and a picked image, the picture fades with the formula's value.
    [Fact]
    public void pictureGameFadesTheImageWithTheFormula() {
        open();
        form.formulaBox.Text = "Alpha1 / Theta";
        var picked = new BlendImg(new Bitmap(40, 30));
        // blendImg is set through reflection in place of picking a file, giving a blank 40 by 30
        // target.
        typeof(EEGform).GetField("blendImg", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, picked);
        get<TabControl>(form, "gameTabControl").SelectedTab = get<TabPage>(form, "picturePage");
        get<TabControl>(form, "mainTabControl").SelectedTab = get<TabPage>(form, "gamesPage");
        click("connectButton");
        ProgressBar progress = get<ProgressBar>(form, "imgProgressBar");
        // A progress value above zero shows the formula has been graded; the picture shown must
        // then be a new image of the target's size, not the target itself.
        pump(() => progress.Value > 0);
        Image shown = get<PictureBox>(form, "gamePictureBox").Image;
        Assert.NotSame(picked.target, shown);
        Assert.Equal(picked.target.Size, shown.Size);
    }

    // With Blink hidden, the performance variable Derived stays selected in the shorter
    // variable list of the graph tab.
    [Fact]
    public void graphListSelectsTheRightRowWhenBlinkIsHidden() {
        open();
        form.formulaBox.Text = "Alpha1 / Theta";
        get<ListBox>(form, "selectPerfBox").SelectedItem = "Derived";
        click("connectButton");
        // Blink detection is turned off after connecting, and the tabs are switched away and back
        // so the graph list is built again with Blink hidden.
        get<Headset>(form, "headset").blinkDetectionEnabled = false;
        var tabs = get<TabControl>(form, "mainTabControl");
        tabs.SelectedTab = get<TabPage>(form, "parmPage");
        tabs.SelectedTab = get<TabPage>(form, "graphPage");
        Application.DoEvents();
        ListBox graphs = get<ListBox>(form, "selectGraphBox");
        Assert.Equal(Sample.variables.Count - 1, graphs.Items.Count);
        Assert.Equal(new object[] { "Derived" }, graphs.SelectedItems.Cast<object>());
        // Ends the session so Dispose closes an idle window.
        click("connectButton");
    }

    // An unhandled error is written to the error log beside the program.
    [Fact]
    public void errorLogHoldsTheUnhandledError() {
        // A file name of its own keeps this log apart, and finally deletes it whatever the
        // outcome.
        ErrorLogger.logFileName = "test.elog.txt";
        try {
            ErrorLogger.log("Unhandled exception--m01--test fault", makeSound: true);
            string[] lines = File.ReadAllLines(ErrorLogger.logPath);
            Assert.StartsWith("Error Log started", lines[0]);
            // After a first line that starts the log, the last two lines are expected to be the
            // version line and then the message itself.
            Assert.Contains(SystemInfo.ExecInfo.versionInfo, lines[lines.Length - 2]);
            Assert.Equal("Unhandled exception--m01--test fault", lines[lines.Length - 1]);
        } finally {
            File.Delete(ErrorLogger.logPath);
        }
    }
}
