using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;

namespace EEGlibrary
{
    /// <summary>
    /// Draws on the form's chart exactly what Grapher hands it: curves of block means, bars of
    /// the last block, a box plot of the graded values, and summary bars.
    /// </summary>
    public class Charter
    {
        Chart chart;
        Color backColor;

        public Charter(Chart chart, Color backColor)
        {
            this.chart = chart;
            this.backColor = backColor;
        }

        public void reset()
        {
            chart.Series.Clear();
            chart.Titles.Clear();
            chart.ChartAreas[0].BackColor = backColor;
        }

        /// <summary>
        /// One curve; the performance variable's is drawn thicker, with the grader's min and high
        /// as level lines.
        /// </summary>
        public void addSplines(List<DataPoint> points, string name, bool isDerived, bool usePerfTrigger, Grader grader)
        {
            Series series = chart.Series.Add(name);
            series.ChartType = SeriesChartType.Spline;
            foreach (DataPoint point in points) series.Points.AddXY(point.x, point.value);
            if (!usePerfTrigger) return;
            series.BorderWidth = 3;
            if (grader == null) return;
            foreach (var level in new[] { Tuple.Create("min", grader.min), Tuple.Create("high", grader.high) })
            {
                Series line = chart.Series.Add(level.Item1);
                line.ChartType = SeriesChartType.Line;
                line.Points.AddXY(points.First().x, level.Item2);
                line.Points.AddXY(points.Last().x, level.Item2);
            }
        }

        /// <summary>
        /// Bars of the latest block means of the selected variables.
        /// </summary>
        public void addBars(double[] lastAvgs, List<string> names, List<int> indxSelected, int derivedIndx, Grader grader, DateTime time)
        {
            Series series = chart.Series.Add("last block");
            foreach (int i in indxSelected.Where(i => !double.IsNaN(lastAvgs[i]))) series.Points.AddXY(names[i], lastAvgs[i]);
            title("Last block means", time);
        }

        /// <summary>
        /// Boxes (quartiles, whiskers at the extremes, median) of the graded baseline and
        /// performance values.
        /// </summary>
        public void addBox(List<double> baseValues, string baseName, List<double> perfValues, string perfName, Grader grader, string boxTitle, DateTime time)
        {
            Series series = chart.Series.Add("graded values");
            series.ChartType = SeriesChartType.BoxPlot;
            if (baseValues.Count > 0) series.Points.AddXY(baseName, box(baseValues));
            if (perfValues.Count > 0) series.Points.AddXY(perfName, box(perfValues));
            title(boxTitle, time);
        }

        public void addSummary(List<double> means, List<string> titles, string graphTitle, DateTime time)
        {
            Series series = chart.Series.Add(graphTitle);
            for (int i = 0; i < means.Count; i++) series.Points.AddXY(titles[i], means[i]);
            title(graphTitle, time);
        }

        public void displayUpdates()
        {
            chart.Invalidate();
        }

        void title(string text, DateTime time)
        {
            chart.Titles.Add(new Title(text + "   " + time.ToString("T")));
        }

        /// <summary>
        /// Box plot values in the chart's order: low and high whisker, low and high box, mean,
        /// median.
        /// </summary>
        static double[] box(List<double> values)
        {
            List<double> sorted = values.OrderBy(v => v).ToList();
            Func<double, double> quantile = q => {
                double at = q * (sorted.Count - 1);
                int below = (int)Math.Floor(at);
                return below + 1 < sorted.Count ? sorted[below] + (at - below) * (sorted[below + 1] - sorted[below]) : sorted[below];
            };
            return new[] { sorted.First(), sorted.Last(), quantile(0.25), quantile(0.75), sorted.Average(), quantile(0.5) };
        }
    }
}
