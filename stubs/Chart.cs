// Stand-in for the chart control (System.Windows.Forms.DataVisualization.Charting), a renderer
// that Mono does not implement. It holds the members the form's Designer and Charter use and
// draws plainly: lines for line and spline series, bars for columns, whiskers and boxes for box
// plots, the titles and the series names as text.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum Docking { Top, Right, Bottom, Left }

    public enum ChartColorPalette { None, EarthTones }

    public enum SeriesChartType { Line, Spline, Column, BoxPlot }

    public class ElementPosition
    {
        public bool Auto = true;
        public float X, Y, Width = 100, Height = 100;
    }

    public class ChartArea
    {
        public string Name;
        public Color BackColor = Color.White;
        public ElementPosition Position = new ElementPosition();
    }

    public class Legend
    {
        public string Name;
        public Docking Docking;
    }

    public class Title
    {
        public string Text;

        public Title(string text)
        {
            Text = text;
        }
    }

    public class DataPoint
    {
        public double XValue;
        public double[] YValues;
        public string AxisLabel = "";
    }

    public class DataPointCollection : List<DataPoint>
    {
        /// <summary>
        /// A text x is a category: the point is placed at its index (from 1) and labelled with it.
        /// </summary>
        public void AddXY(object xValue, params double[] yValues)
        {
            DataPoint point = new DataPoint { YValues = yValues };
            if (xValue is string) {
                point.AxisLabel = (string)xValue;
                point.XValue = Count + 1;
            } else {
                point.XValue = Convert.ToDouble(xValue);
            }
            Add(point);
        }
    }

    public class Series
    {
        public string Name;
        public SeriesChartType ChartType = SeriesChartType.Column;
        public Color Color = Color.Empty;
        public int BorderWidth = 1;
        public DataPointCollection Points = new DataPointCollection();
    }

    public class SeriesCollection : List<Series>
    {
        public Series Add(string name)
        {
            Series series = new Series { Name = name };
            Add(series);
            return series;
        }
    }

    public class Chart : Control, ISupportInitialize
    {
        static readonly Color[] earthTones = { Color.Sienna, Color.OliveDrab, Color.Goldenrod, Color.Maroon,
            Color.SeaGreen, Color.Peru, Color.DarkKhaki, Color.SaddleBrown, Color.Chocolate, Color.DarkOliveGreen };

        public List<ChartArea> ChartAreas = new List<ChartArea>();
        public List<Legend> Legends = new List<Legend>();
        public SeriesCollection Series = new SeriesCollection();
        public List<Title> Titles = new List<Title>();
        public ChartColorPalette Palette;
        public Color BackSecondaryColor;
        public Color BorderlineColor;

        public Chart()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        Color colorOf(Series series)
        {
            // Palette is not read: a series with no color of its own takes an earth tone by its
            // index, whatever Palette is set to, unlike the real Chart, which follows the palette
            // that is set.
            return series.Color != Color.Empty ? series.Color : earthTones[Series.IndexOf(series) % earthTones.Length];
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            float top = 4;
            foreach (Title title in Titles) {
                g.DrawString(title.Text, Font, Brushes.Black, (Width - g.MeasureString(title.Text, Font).Width) / 2, top);
                top += Font.Height + 2;
            }
            float left = 8;
            // Legend Docking is ignored: the names are drawn in one row under the titles, whereas
            // the real Chart places a legend on its docking side.
            foreach (Series series in Series.Where(s => Legends.Count > 0 && s.Name != "")) {
                using (Brush brush = new SolidBrush(colorOf(series))) g.FillRectangle(brush, left, top + 3, 10, 10);
                g.DrawString(series.Name, Font, Brushes.Black, left + 12, top);
                left += 24 + g.MeasureString(series.Name, Font).Width;
            }
            ChartArea area = ChartAreas.FirstOrDefault() ?? new ChartArea();
            ElementPosition p = area.Position;
            RectangleF plot = p.Auto ? new RectangleF(40, top + 20, Width - 60, Height - top - 50)
                : new RectangleF(Width * p.X / 100 + 40, Height * p.Y / 100, Width * p.Width / 100 - 50, Height * p.Height / 100 - 30);
            using (Brush back = new SolidBrush(area.BackColor)) g.FillRectangle(back, plot);
            List<DataPoint> points = Series.SelectMany(s => s.Points).ToList();
            if (points.Count == 0 || plot.Width <= 0 || plot.Height <= 0) return;

            double yMin = points.SelectMany(pt => pt.YValues).Min(), yMax = points.SelectMany(pt => pt.YValues).Max();
            if (yMin > 0) yMin = 0;
            if (yMax <= yMin) yMax = yMin + 1;
            bool categories = Series.Any(s => s.ChartType == SeriesChartType.Column || s.ChartType == SeriesChartType.BoxPlot);
            double xMin = categories ? 0.5 : points.Min(pt => pt.XValue), xMax = categories ? points.Max(pt => pt.XValue) + 0.5 : points.Max(pt => pt.XValue);
            if (xMax <= xMin) xMax = xMin + 1;
            Func<double, float> X = x => plot.Left + (float)((x - xMin) / (xMax - xMin) * plot.Width);
            Func<double, float> Y = y => plot.Bottom - (float)((y - yMin) / (yMax - yMin) * plot.Height);

            g.DrawRectangle(Pens.DimGray, plot.X, plot.Y, plot.Width, plot.Height);
            g.DrawLine(Pens.Gray, plot.Left, Y(0), plot.Right, Y(0));
            // Only the two ends of the y axis get labels and no grid is drawn; the real Chart
            // labels its axes at intervals.
            foreach (double y in new[] { yMin, yMax }) {
                string label = y.ToString("G4");
                g.DrawString(label, Font, Brushes.Black, plot.Left - 2 - g.MeasureString(label, Font).Width, Y(y) - Font.Height / 2);
            }
            if (!categories) {
                string last = xMax.ToString("G4");
                g.DrawString(xMin.ToString("G4"), Font, Brushes.Black, plot.Left, plot.Bottom + 2);
                g.DrawString(last, Font, Brushes.Black, plot.Right - g.MeasureString(last, Font).Width, plot.Bottom + 2);
            }
            foreach (DataPoint pt in points.Where(pt => pt.AxisLabel != "").GroupBy(pt => pt.XValue).Select(group => group.First())) {
                g.DrawString(pt.AxisLabel, Font, Brushes.Black, X(pt.XValue) - g.MeasureString(pt.AxisLabel, Font).Width / 2, plot.Bottom + 2);
            }

            List<Series> columns = Series.Where(s => s.ChartType == SeriesChartType.Column).ToList();
            float slot = plot.Width / (float)(xMax - xMin) * 0.8f;
            foreach (Series series in Series) {
                using (Pen pen = new Pen(colorOf(series), series.BorderWidth))
                using (Brush brush = new SolidBrush(colorOf(series))) {
                    // Spline is drawn with straight segments, the same as Line; the real Chart
                    // draws a smooth curve through the points.
                    if (series.ChartType == SeriesChartType.Line || series.ChartType == SeriesChartType.Spline) {
                        PointF[] line = series.Points.Select(pt => new PointF(X(pt.XValue), Y(pt.YValues[0]))).ToArray();
                        if (line.Length > 1) g.DrawLines(pen, line);
                    }
                    foreach (DataPoint pt in series.Points) {
                        float x = X(pt.XValue);
                        if (series.ChartType == SeriesChartType.Column) {
                            float w = slot / columns.Count, x0 = x - slot / 2 + w * columns.IndexOf(series);
                            float y0 = Math.Min(Y(pt.YValues[0]), Y(0));
                            g.FillRectangle(brush, x0, y0, w, Math.Abs(Y(pt.YValues[0]) - Y(0)));
                        } else if (series.ChartType == SeriesChartType.BoxPlot) {
                            // y values: low whisker, high whisker, box low, box high, mean, median
                            double[] v = pt.YValues;
                            g.DrawLine(pen, x, Y(v[0]), x, Y(v[1]));
                            g.FillRectangle(brush, x - slot / 4, Y(v[3]), slot / 2, Y(v[2]) - Y(v[3]));
                            g.DrawLine(Pens.Black, x - slot / 4, Y(v[5]), x + slot / 4, Y(v[5]));
                            g.DrawLine(pen, x - slot / 8, Y(v[0]), x + slot / 8, Y(v[0]));
                            g.DrawLine(pen, x - slot / 8, Y(v[1]), x + slot / 8, Y(v[1]));
                        }
                    }
                }
            }
        }
    }
}
