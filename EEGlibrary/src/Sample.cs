using System;
using System.Collections.Generic;
using MindWaveIF;

namespace EEGlibrary
{
    /// <summary>
    /// One reading: a raw value per variable (NaN where none came), the poor-signal level kept
    /// apart, and Derived computed from the others by the sampler's evaluator.
    /// </summary>
    public class Sample
    {
        public static readonly List<string> variables = new List<string> {
            "Attention", "Meditation", "Delta", "Theta", "Alpha1", "Alpha2",
            "Beta1", "Beta2", "Gamma1", "Gamma2", "Blink", "Derived" };

        public static readonly int derivedIndx = variables.IndexOf("Derived");

        /// <summary>
        /// Device keys and variable names, each to the index of its variable.
        /// </summary>
        static readonly Dictionary<string, int> keyIndex = new Dictionary<string, int> {
            { StringConstants.Attention, 0 }, { StringConstants.Meditation, 1 },
            { StringConstants.EegPowerDelta, 2 }, { StringConstants.EegPowerTheta, 3 },
            { StringConstants.EegPowerAlpha1, 4 }, { StringConstants.EegPowerAlpha2, 5 },
            { StringConstants.EegPowerBeta1, 6 }, { StringConstants.EegPowerBeta2, 7 },
            { StringConstants.EegPowerGamma1, 8 }, { StringConstants.EegPowerGamma2, 9 },
            { StringConstants.BlinkStrength, 10 } };

        static Sample()
        {
            for (int i = 0; i < derivedIndx; i++) keyIndex[variables[i]] = i;
        }

        public double[] values = new double[variables.Count];
        /// <summary>
        /// NaN when the reading had no poor-signal level.
        /// </summary>
        public double poorSignal = double.NaN;
        public DateTime time = DateTime.Now;

        public Sample(List<KeyValuePair<string, double>> readings, Sampler sampler)
        {
            for (int i = 0; i < values.Length; i++) values[i] = double.NaN;
            foreach (var reading in readings)
            {
                int indx;
                if (reading.Key == StringConstants.PoorSignal) poorSignal = reading.Value;
                else if (keyIndex.TryGetValue(reading.Key, out indx)) values[indx] = reading.Value;
            }
            values[derivedIndx] = sampler.evaluator.evaluate(values);
        }
    }

    /// <summary>
    /// Count, range, mean and standard deviation of the values added (Welford's method).
    /// </summary>
    public class Stats
    {
        public int n;
        public double min = double.NaN;
        public double max = double.NaN;
        public double mean = double.NaN;
        double sumSq;

        public void add(double x)
        {
            n++;
            if (n == 1)
            {
                min = max = mean = x;
                return;
            }
            min = Math.Min(min, x);
            max = Math.Max(max, x);
            double delta = x - mean;
            mean += delta / n;
            sumSq += delta * (x - mean);
        }

        public double variance()
        {
            return n < 2 ? 0 : sumSq / (n - 1);
        }

        /// <summary>
        /// The sample standard deviation; 0 until there are two values.
        /// </summary>
        public double stdDev()
        {
            return Math.Sqrt(variance());
        }
    }

    /// <summary>
    /// A point of a curve: value at x seconds into the session.
    /// </summary>
    public class DataPoint
    {
        public double x;
        public double value;

        public DataPoint(double x, double value)
        {
            this.x = x;
            this.value = value;
        }
    }
}
