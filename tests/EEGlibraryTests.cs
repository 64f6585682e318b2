/*
 * Exercises the library without a window: Headset sessions of each device type, the three loggers,
 * the formula Evaluator, the Grader and the Sampler. Each test gets its own temporary folder with
 * a config.xml made in it through XConfig, and Dispose removes the folder with everything in it.
 * Session tests start a Headset through start, gather its status events under a lock because they
 * can arrive from another thread, and poll with waitFor until the events they need have come.
 * Headset.pausing and Headset.lastSampler are static, so the constructor clears pausing, and each
 * session reads the sampler it made from lastSampler.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EEGlibrary;
using RDparser;
using XMLconfigLib;
using Xunit;

public class EEGlibraryTests : IDisposable {
    /// <summary>
    /// A fresh GUID name per instance; xUnit builds a new instance for each test, so no two tests
    /// share files.
    /// </summary>
    string folder = Path.Combine(Path.GetTempPath(), "eegtest" + Guid.NewGuid().ToString("N"));
    List<HeadSetEventArgs> events = new List<HeadSetEventArgs>();

    public EEGlibraryTests() {
        Directory.CreateDirectory(folder);
        new XConfig(Path.Combine(folder, "config.xml"), null);
        Headset.pausing = false;
    }

    public void Dispose() {
        Directory.Delete(folder, true);
    }

    /// <summary>
    /// Subscribes to status events before starting, so no event is missed, and marks the sampler
    /// the new Headset left in lastSampler as in baseline, so the first samples count as baseline;
    /// startupAsync keeps running after start returns, and tests wait on its events instead.
    /// </summary>
    Headset start(DeviceType type, string replayFile = "", int perfIndx = -1, Evaluator evaluator = null) {
        Headset headset = new Headset(type, null, 0, evaluator ?? new Evaluator(), perfIndx, replayFile, 1);
        headset.onStatusUpdate += (s, e) => { lock (events) events.Add(e); };
        Headset.lastSampler.inBaseline = true;
        Task startup = headset.startupAsync();
        return headset;
    }

    /// <summary>
    /// Copies the matching events under the same lock the handler takes, so the list is not changed
    /// while it is read.
    /// </summary>
    List<HeadSetEventArgs> seen(HeadSetEventType type) {
        lock (events) return events.Where(e => e.eventType == type).ToList();
    }

    /// <summary>
    /// Polls every 50 ms for up to secs seconds; the closing Assert turns a timeout into a failure.
    /// </summary>
    void waitFor(Func<bool> done, int secs = 15) {
        DateTime end = DateTime.Now.AddSeconds(secs);
        while (!done() && DateTime.Now < end) Thread.Sleep(50);
        Assert.True(done(), "timed out");
    }

    /// <summary>
    /// Pairs alternating name and value arguments, so ("Alpha1", 3, "Alpha2", 4) gives two pairs;
    /// an odd count throws IndexOutOfRangeException on the last name, and a non-string name throws
    /// InvalidCastException.
    /// </summary>
    static Sample sample(Sampler sampler, params object[] keysAndValues) {
        var values = new List<KeyValuePair<string, double>>();
        for (int i = 0; i < keysAndValues.Length; i += 2) values.Add(new KeyValuePair<string, double>((string)keysAndValues[i], Convert.ToDouble(keysAndValues[i + 1])));
        return new Sample(values, sampler);
    }

    // An emulation session delivers samples that the sampler counts.
    [Fact]
    public void emulationDeliversCountedSamples() {
        using (Headset headset = start(DeviceType.Emulation)) {
            waitFor(() => seen(HeadSetEventType.NewSample).Count >= 2);
            Assert.Single(seen(HeadSetEventType.Connected));
            HeadSetEventArgs e = seen(HeadSetEventType.NewSample)[0];
            // data holds one value per variable and normData one more; attention must lie in
            // 0-100, and Derived is NaN because no formula was parsed.
            Assert.Equal(Sample.variables.Count, e.data.Length);
            Assert.Equal(Sample.variables.Count + 1, e.normData.Length);
            Assert.InRange(e.data[0], 0, 100);
            Assert.True(double.IsNaN(e.data[Sample.derivedIndx]));
            Assert.True(Headset.lastSampler.baseSamples >= 2);
            Assert.Equal(Headset.lastSampler.goodSamples, Headset.lastSampler.sessionData[0].n);
        }
    }

    // A headset session through the stand-in driver.
    [Fact]
    public void headsetConnectsThroughDriverAndDeliversSamples() {
        using (Headset headset = start(DeviceType.Headset)) {
            waitFor(() => seen(HeadSetEventType.NewSample).Count >= 2);
            // TG_Connect accepts any port name, so COM3 is expected both on the headset and saved
            // as portUsed in the config.
            Assert.Equal("COM3", headset.port);
            Assert.Equal("COM3", XConfig.theConfig["portUsed"]);
            Assert.NotEmpty(seen(HeadSetEventType.ValidatingHeadset));
            // TG_ReadPackets always sets poor signal to 0, so the sampler must see a perfect
            // signal.
            Assert.Equal(0, Headset.lastSampler.poorSignal);
            Assert.True(Headset.lastSampler.sessionData[2].n >= 2);
        }
    }

    // Rows written to the named pipe by a CSV log arrive as samples; closing ends it.
    [Fact]
    public void pipeReadsLoggedRowsUntilWriterCloses() {
        using (Headset headset = start(DeviceType.Network)) {
            // The CSV logger writes into the pipe path in the test folder; disposing it closes the
            // writer, which the headset is expected to report as a disconnect with "pipe closed".
            using (var log = new CSVlogger(Path.Combine(folder, DeviceEmulator.pipeName), "title")) {
                // Each row holds twelve values with attention first; the two NaN fill the last two
                // columns.
                log.logSample(new double[] { 40, 60, 1, 2, 3, 4, 5, 6, 7, 8, double.NaN, double.NaN }, "X");
                log.logSample(new double[] { 50, 70, 1, 2, 3, 4, 5, 6, 7, 8, double.NaN, double.NaN }, "X");
            }
            waitFor(() => seen(HeadSetEventType.Disconnected).Count > 0);
            Assert.Equal(new double[] { 40, 50 }, seen(HeadSetEventType.NewSample).Select(e => e.data[0]));
            Assert.Contains("pipe closed", seen(HeadSetEventType.Disconnected)[0].msg);
            // No file with .csv added to the pipe name may be left, so the rows went through the
            // pipe rather than into a file.
            Assert.False(File.Exists(Path.Combine(folder, DeviceEmulator.pipeName + ".csv")));
        }
    }

    // A CSV log replays with its baseline marks and ends normally.
    [Fact]
    public void replayFollowsBaselineMarksAndEnds() {
        string file;
        using (var log = new CSVlogger(Path.Combine(folder, "session"), "title")) {
            file = log.fileName;
            double[] row = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };
            // Class X* marks a baseline row and X a performance row, so replay is expected to
            // count two baseline samples, one performance sample and three in all.
            log.logSample(row, "X*");
            log.logSample(row, "X*");
            log.logSample(row, "X");
        }
        using (Headset headset = start(DeviceType.Log, file)) {
            waitFor(() => seen(HeadSetEventType.Disconnected).Count > 0);
            Sampler sampler = Headset.lastSampler;
            Assert.Equal(2, sampler.baseSamples);
            Assert.Equal(1, sampler.perfSamples);
            Assert.Equal(3, sampler.sessionData[0].n);
            Assert.True(double.IsNaN(seen(HeadSetEventType.NewSample)[0].data[Sample.derivedIndx]));
            Assert.Equal(headset.connectorE.deviceEmul.endInfo.Substring(0, 10), DateTime.Now.ToString("yyyy-MM-dd"));
            Assert.Contains(": replay completed", seen(HeadSetEventType.Disconnected)[0].msg);
        }
    }

    // Each logger's file after two samples; the R log holds the events.
    [Fact]
    public void loggersWriteEachSample() {
        string name = Path.Combine(folder, "log");
        // All three loggers get the same name; the R logger's file ends in .txt, the others in
        // .arff and .csv.
        var loggers = new Logger[] { new Rlogger(name, "my title"), new ARFFlogger(name, "my title"), new CSVlogger(name, "my title") };
        // Formula and start events go only to the R log; baselineEnd goes to each logger in the
        // loop.
        loggers[0].logEvent(Logger.logDeriveFormula, "Alpha1 + Alpha2");
        loggers[0].logEvent(Logger.logStartEvent, "EMULATE");
        double[] data = Enumerable.Repeat(1.5, Sample.variables.Count).ToArray();
        // Variable 1 is NaN to check how each format writes a missing value: NA in the R log, ? in
        // ARFF, an empty field in CSV.
        data[1] = double.NaN;
        foreach (Logger l in loggers) {
            l.logEvent(Logger.logBaselineEndEvent, "");
            l.logSample(data, "X*");
            l.logSample(data, "X");
            l.Dispose();
        }
        string[] r = File.ReadAllLines(name + ".txt");
        Assert.Equal("# my title", r[0]);
        // The three events must appear as lines starting with "# ".
        Assert.Equal(3, r.Count(l => l.StartsWith("# ") && (l.Contains(" formula Alpha1 + Alpha2") || l.Contains(" start EMULATE") || l.Contains(" baselineEnd"))));
        Assert.EndsWith("\t1.5\tNA\t1.5\t1.5\t1.5\t1.5\t1.5\t1.5\t1.5\t1.5\t1.5\t1.5\t\"X\"", r.Last());
        string[] arff = File.ReadAllLines(name + ".arff");
        Assert.Equal("@relation 'my title'", arff[0]);
        Assert.Equal(2, arff.SkipWhile(l => l != "@data").Count(l => l.EndsWith(",1.5,?,1.5,1.5,1.5,1.5,1.5,1.5,1.5,1.5,1.5,1.5,'X*'") || l.EndsWith(",'X'")));
        string[] csv = File.ReadAllLines(name + ".csv");
        Assert.Equal("time," + string.Join(",", Sample.variables) + ",class", csv[0]);
        // The CSV holds the header and the two sample rows only, with no event lines.
        Assert.Equal(3, csv.Length);
        Assert.EndsWith(",1.5,,1.5,1.5,1.5,1.5,1.5,1.5,1.5,1.5,1.5,1.5,X*", csv[1]);
    }

    // A formula parses and evaluates per sample; a bad one gives its position.
    [Fact]
    public void formulaParsesEvaluatesAndReportsErrors() {
        Evaluator evaluator = new Evaluator();
        RDError error;
        // Text after # is taken as a comment, leaving (Alpha1 + Alpha2) * 2.
        Assert.True(evaluator.parse("(Alpha1 + Alpha2) * 2 # mean", out error));
        Assert.Null(error);
        Sampler sampler = new Sampler(new Headset(DeviceType.Emulation, null, 0, evaluator, -1), evaluator, -1);
        // EegPowerAlpha1 is expected to count as Alpha1, so 3 and 4 give (3 + 4) * 2 = 14; without
        // Alpha2 the result is NaN.
        Assert.Equal(14, sample(sampler, "EegPowerAlpha1", 3, "Alpha2", 4).values[Sample.derivedIndx]);
        Assert.True(double.IsNaN(sample(sampler, "EegPowerAlpha1", 3).values[Sample.derivedIndx]));
        Assert.Equal(4, sample(sampler, "Alpha1", 1, "Alpha2", 1).values[Sample.derivedIndx]);
        Assert.Equal(0.5, evaluator.normal(9));
        Assert.Equal(0, evaluator.normal(double.NaN));

        Assert.False(evaluator.parse("Alpha1 + Foo", out error));
        // Positions count from zero: F of Foo is at 9 in "Alpha1 + Foo", and $ at 7 in "Alpha1 $
        // 2". Derived may not be used inside a formula, and a trailing operator fails.
        Assert.Equal(9, error.pos);
        Assert.False(evaluator.parse("Alpha1 + Derived", out error));
        Assert.False(evaluator.parse("Alpha1 +", out error));
        Assert.NotNull(error);
        Assert.False(evaluator.parse("Alpha1 $ 2", out error));
        Assert.Equal(7, error.pos);
        Assert.True(double.IsNaN(sample(sampler, "EegPowerAlpha1", 3).values[Sample.derivedIndx]));
    }

    [Fact]
    public void minusAndDivideGroupToTheLeft() {
        Evaluator evaluator = new Evaluator();
        RDError error;
        double[] values = new double[Sample.variables.Count];
        // values[0] is Attention (20) and values[1] Meditation (5); left grouping gives 20 - 5 - 3
        // + 1 = 13 where right grouping would give 19, and 20 / 5 / 2 * 3 = 6 where right grouping
        // would give 24.
        values[0] = 20;
        values[1] = 5;
        Assert.True(evaluator.parse("Attention - Meditation - 3 + 1", out error));
        Assert.Equal(13, evaluator.evaluate(values));
        Assert.True(evaluator.parse("Attention / Meditation / 2 * 3", out error));
        Assert.Equal(6, evaluator.evaluate(values));
        Assert.True(evaluator.parse("Attention - (Meditation - 3) * 2", out error));
        // Parentheses override that: 20 - (5 - 3) * 2 = 16.
        Assert.Equal(16, evaluator.evaluate(values));
    }

    // Grading counts, best interval, volume and its reversal, use default.
    [Fact]
    public void graderCountsPassesIntervalsAndVolume() {
        Sampler sampler = new Sampler(new Headset(DeviceType.Emulation, null, 0, new Evaluator(), 0), new Evaluator(), 0);
        Grader grader = new Grader(0, 1, 3, 2, false, false, false, sampler);
        grader.setAudioTone();
        foreach (double y in new[] { 0.5, 1.5 }) grader.gradeSample(y, true);
        foreach (double y in new[] { 2.5, 2, 0, 2, 2, 2, 1 }) grader.gradeSample(y, false);
        Assert.Equal(new[] { 1, 1, 6, 1 }, new[] { grader.basePassed, grader.baseFailed, grader.perfPassed, grader.perfFailed });
        Assert.Equal(3, grader.bestInterval);
        grader.gradeSample(1.5, false);
        // 0.25 fits a linear scale from 1 to 3, (1.5 - 1) / 2; reversing gives 1 - 0.25 = 0.75,
        // and 9, past the top, gives 0 once reversed.
        Assert.Equal(0.25, grader.lastYToPercent());
        grader.reverseAudio = true;
        Assert.Equal(0.75, grader.lastYToPercent());
        grader.gradeSample(9, false);
        Assert.Equal(0, grader.lastYToPercent());
        grader.Dispose();

        // A grader built with other flags is expected to pass a single 2.5 sample, give an
        // interval of one and score it 0.5.
        Grader byDefault = new Grader(0, 10, 20, 15, true, false, true, sampler);
        byDefault.gradeSample(2.5, false);
        Assert.Equal(new[] { 1, 1 }, new[] { byDefault.perfPassed, byDefault.bestInterval });
        Assert.Equal(0.5, byDefault.lastYToPercent());
    }

    [Fact]
    public void samplerSortsBadSamplesAndNormalisesAgainstBaseline() {
        Sampler sampler = new Sampler(new Headset(DeviceType.Emulation, null, 0, new Evaluator(), 0), new Evaluator(), 0);
        sampler.inBaseline = false;
        sampler.newSample(sample(sampler, "PoorSignal", 0, "Attention", 10));
        // With no baseline yet, normalising attention gives NaN.
        Assert.True(double.IsNaN(sampler.normData[0]));
        sampler.newSample(sample(sampler, "Attention", 20, "Meditation", 7));
        Assert.Equal(Math.Sqrt(0.5), sampler.normData[1], 9);
        Assert.True(double.IsNaN(sampler.normData[2]));
        Assert.Equal(new[] { 1, 2 }, new[] { sampler.sessionData[1].n, sampler.sessionData[0].n });

        // newSession starts the counts over; the baseline is then attention 10 and 20, mean 15 and
        // sample variance 50.
        sampler.newSession();
        sampler.inBaseline = true;
        sampler.newSample(sample(sampler, "Attention", 10));
        sampler.newSample(sample(sampler, "Attention", 20));
        sampler.inBaseline = false;
        sampler.newSample(sample(sampler, "Attention", 30));
        // Attention 30 normalises to (30 - 15) / √50, and the one baseline value kept is (20 - 15)
        // / √50 = 0.5·√2.
        Assert.Equal(15 / Math.Sqrt(50), sampler.normData[0], 9);
        Assert.Equal(0.5 * Math.Sqrt(2), Assert.Single(sampler.baseSelectSamps), 9);
        Assert.Single(sampler.perfSelectSamps);

        // Poor signal 80 marks the sample bad while the headset stays on the head; 200 marks it
        // off the head.
        sampler.newSample(sample(sampler, "PoorSignal", 80, "Attention", 99));
        Assert.True(sampler.signalIsBad() && !sampler.headSetOffHead);
        sampler.newSample(sample(sampler, "PoorSignal", 200, "Attention", 99));
        Assert.True(sampler.headSetOffHead);
        Assert.Equal(2, sampler.badSamples);
        Assert.Equal(3, sampler.goodSamples);
        // Both 99 samples were bad, so the maximum stays 30 from the good ones: 10, 20 and 30.
        Assert.Equal(30, sampler.sessionData[0].max);
    }
}
