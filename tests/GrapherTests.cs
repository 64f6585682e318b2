/*
 * Builds a sampler by hand, with four baseline samples and four graded performance samples, and
 * checks each graph Grapher draws on a chart: curves, blocks, the ratio summary and the box plot.
 * Each test first makes a config over a temporary file, then a sampler and grader without a
 * running headset, with windowSize set to 0 before any samples. The second test checks that no
 * curve is drawn until it has three points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms.DataVisualization.Charting;
using EEG;
using EEGlibrary;
using Xunit;

// Each graph as the form asks Grapher for it, on a sampler that has seen samples.
public class GrapherTests {
    static Sample sample(Sampler sampler, double attention, double theta) {
        return new Sample(new List<KeyValuePair<string, double>> {
            new KeyValuePair<string, double>("Attention", attention), new KeyValuePair<string, double>("Theta", theta) }, sampler);
    }

    [Fact]
    public void graphsPutTheSamplersDataOnTheChart() {
        new XMLconfigLib.XConfig(System.IO.Path.GetTempFileName(), null);
        Sampler sampler = new Sampler(new Headset(DeviceType.Emulation, null, 0, new Evaluator(), 0), new Evaluator(), 0);
        Grader grader = new Grader(0, 1, 2, 1.5, false, false, true, sampler);
        sampler.windowSize = 0;
        sampler.inBaseline = true;
        foreach (double a in new double[] { 10, 20, 10, 20 }) sampler.newSample(sample(sampler, a, a));
        sampler.inBaseline = false;
        foreach (double a in new double[] { 50, 60, 50, 60 }) {
            Sample s = sample(sampler, a, 15);
            // Each performance sample is timed one second after the last one the sampler saw.
            s.time = sampler.lastSampleTime.AddSeconds(1);
            sampler.newSample(s);
            // normData[0] grades attention against a baseline of 10, 20, 10, 20, mean 15.
            grader.gradeSample(sampler.normData[0], false);
        }

        Chart chart = new Chart();
        chart.ChartAreas.Add(new ChartArea());
        Grapher grapher = new Grapher(new Charter(chart, System.Drawing.Color.Gainsboro));
        grapher.init(new List<string> { "Attention", "Theta" });
        grapher.graphCurves(sampler, Sample.derivedIndx, grader);
        Assert.Equal(new[] { "Attention", "min", "high", "Theta" }, chart.Series.Select(s => s.Name));
        Assert.Equal(sampler.curveData[0].Select(p => p.value), chart.Series[0].Points.Select(p => p.YValues[0]));
        // The min series is expected as two points at 1.0.
        Assert.Equal(new[] { 1.0, 1.0 }, chart.Series[1].Points.Select(p => p.YValues[0]));

        grapher.init(new List<string> { "Attention", "Theta" });
        grapher.graphBlocks(sampler, Sample.derivedIndx, grader);
        Assert.Equal(new[] { "Attention", "Theta" }, chart.Series[0].Points.Select(p => p.AxisLabel));

        grapher.init(new List<string>());
        // graphSummary is not public, so reflection calls it with RATIO.
        typeof(Grapher).GetMethod("graphSummary", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grapher, new object[] { sampler, Grapher.SummaryType.RATIO });
        Assert.Equal(new[] { "Attention*", "Theta" }, chart.Series[0].Points.Select(p => p.AxisLabel));
        // Attention's ratio is its performance mean 55 over its baseline mean 15; Theta's baseline
        // mean is 15 and its performance values are all 15, so its ratio is 15 / 15 = 1.
        Assert.Equal(new[] { 55 / 15.0, 1 }, chart.Series[0].Points.Select(p => p.YValues[0]));
        Assert.StartsWith("Performance/Baseline", chart.Titles[0].Text);

        grapher.init(new List<string>());
        grapher.graphBox(sampler, grader, "Attention");
        double[] perfBox = chart.Series[0].Points[1].YValues;
        List<double> graded = sampler.perfSelectSamps;
        // The performance box's low, high and mean must equal the min, max and mean of
        // perfSelectSamps, at YValues 0, 1 and 4.
        Assert.Equal(new[] { graded.Min(), graded.Max(), graded.Average() }, new[] { perfBox[0], perfBox[1], perfBox[4] });
        Assert.Equal(new[] { "baseline", "performance" }, chart.Series[0].Points.Select(p => p.AxisLabel));
    }

    [Fact]
    public void curvesNeedThreePoints() {
        new XMLconfigLib.XConfig(System.IO.Path.GetTempFileName(), null);
        Sampler sampler = new Sampler(new Headset(DeviceType.Emulation, null, 0, new Evaluator(), -1), new Evaluator(), -1);
        sampler.windowSize = 0;
        // Attention 0, 10, 20 and 30 give only two curve points, one short of three, so no series
        // is drawn; the fifth sample makes the third point.
        for (int i = 0; i < 4; i++) sampler.newSample(sample(sampler, 10 * i, 1));
        Chart chart = new Chart();
        chart.ChartAreas.Add(new ChartArea());
        Grapher grapher = new Grapher(new Charter(chart, System.Drawing.Color.Gainsboro));
        grapher.init(new List<string> { "Attention" });
        grapher.graphCurves(sampler, Sample.derivedIndx, null);
        Assert.Equal(2, sampler.curveData[0].Count);
        Assert.Empty(chart.Series);
        sampler.newSample(sample(sampler, 40, 1));
        grapher.graphCurves(sampler, Sample.derivedIndx, null);
        Assert.Equal(3, chart.Series.Single().Points.Count);
    }
}
