using System;
using System.Collections.Generic;

namespace EEGlibrary
{
    /// <summary>
    /// Takes the samples of a session: sorts good from bad, keeps statistics of the raw values
    /// (whole session, baseline, performance), normalises each value against the baseline, and
    /// broadcasts what listeners need. State changes under Headset.lockObj; broadcasts happen
    /// outside it, since the form marshals them to its own thread and takes the lock there.
    /// </summary>
    public class Sampler
    {
        public const int offHeadSignal = 200;
        /// <summary>
        /// A poor-signal level above this marks a sample as bad.
        /// </summary>
        public const int badSignal = 50;
        const double statusSecs = 3;

        public Headset headset;
        public Evaluator evaluator;
        public int perfIndx;
        public Grader grader;

        public bool inBaseline;
        /// <summary>
        /// Seconds of samples averaged into one point of a curve.
        /// </summary>
        public int windowSize = 5;

        public int poorSignal;
        public double goodSamples;
        public double badSamples;
        public int baseSamples;
        public int perfSamples;

        public Stats[] sessionData;
        public Stats[] baselineData;
        public Stats[] performanceData;
        public List<DataPoint>[] curveData;
        public List<double> baseSelectSamps;
        public List<double> perfSelectSamps;
        /// <summary>
        /// [0] is the performance variable's normalised value, then one per variable.
        /// </summary>
        public double[] normData;

        public DateTime startTime;
        public DateTime lastSampleTime;

        DateTime blockStart;
        double[] blockSums;
        int[] blockCounts;
        DateTime lastStatus;

        public Sampler(Headset headset, Evaluator evaluator, int perfIndx)
        {
            this.headset = headset;
            this.evaluator = evaluator;
            this.perfIndx = perfIndx;
            newSession();
        }

        public bool headSetOffHead { get { return poorSignal >= offHeadSignal; } }

        public bool signalIsBad()
        {
            return poorSignal > badSignal;
        }

        /// <summary>
        /// Drops all data of the last session; the settings (baseline, window, grader) stay.
        /// </summary>
        public void newSession()
        {
            int count = Sample.variables.Count;
            lock (Headset.lockObj)
            {
                poorSignal = 0;
                goodSamples = badSamples = 0;
                baseSamples = perfSamples = 0;
                sessionData = newStats(count);
                baselineData = newStats(count);
                performanceData = newStats(count);
                curveData = new List<DataPoint>[count];
                for (int i = 0; i < count; i++) curveData[i] = new List<DataPoint>();
                baseSelectSamps = new List<double>();
                perfSelectSamps = new List<double>();
                normData = new double[count + 1];
                for (int i = 0; i < normData.Length; i++) normData[i] = double.NaN;
                blockSums = new double[count];
                blockCounts = new int[count];
                startTime = lastSampleTime = blockStart = lastStatus = DateTime.MinValue;
            }
        }

        static Stats[] newStats(int count)
        {
            Stats[] stats = new Stats[count];
            for (int i = 0; i < count; i++) stats[i] = new Stats();
            return stats;
        }

        public void newSample(Sample s)
        {
            if (Headset.pausing) return;
            HeadSetEventType eventType;
            double normedY;
            lock (Headset.lockObj)
            {
                if (!double.IsNaN(s.poorSignal)) poorSignal = (int)s.poorSignal;
                if (startTime == DateTime.MinValue) startTime = blockStart = lastStatus = s.time;
                lastSampleTime = s.time;
                if (signalIsBad())
                {
                    badSamples++;
                    eventType = headSetOffHead ? HeadSetEventType.OffHead : HeadSetEventType.NewStatus;
                }
                else
                {
                    goodSamples++;
                    eventType = HeadSetEventType.NewSample;
                    addGood(s);
                }
                normedY = normData[0];
            }
            if (eventType != HeadSetEventType.NewStatus)
            {
                headset.broadCast(this, eventType == HeadSetEventType.OffHead ? "headset off head" : "new sample",
                    eventType, normedY, s.values);
            }
            if ((s.time - lastStatus).TotalSeconds >= statusSecs)
            {
                lastStatus = s.time;
                headset.broadCast(this, "samples good: " + goodSamples + " bad: " + badSamples,
                    HeadSetEventType.NewStatus, normedY, s.values);
            }
        }

        void addGood(Sample s)
        {
            if (inBaseline) baseSamples++;
            else perfSamples++;
            Stats[] phaseData = inBaseline ? baselineData : performanceData;
            for (int i = 0; i < s.values.Length; i++)
            {
                if (double.IsNaN(s.values[i])) continue;
                sessionData[i].add(s.values[i]);
                phaseData[i].add(s.values[i]);
            }
            if ((s.time - blockStart).TotalSeconds >= windowSize) endBlock(s.time);
            for (int i = 0; i < s.values.Length; i++)
            {
                normData[i + 1] = normalise(i, s.values[i]);
                if (double.IsNaN(normData[i + 1])) continue;
                blockSums[i] += normData[i + 1];
                blockCounts[i]++;
            }
            normData[0] = perfIndx >= 0 ? normData[perfIndx + 1] : double.NaN;
            if (!double.IsNaN(normData[0])) (inBaseline ? baseSelectSamps : perfSelectSamps).Add(normData[0]);
        }

        /// <summary>
        /// The z-score of value against the variable's baseline, or against the whole session
        /// while the baseline has fewer than two samples; NaN when neither can say.
        /// </summary>
        double normalise(int indx, double value)
        {
            Stats against = baselineData[indx].n >= 2 ? baselineData[indx] : sessionData[indx];
            double sd = against.stdDev();
            if (against.n < 2 || sd == 0) return double.NaN;
            return (value - against.mean) / sd;
        }

        /// <summary>
        /// Adds a point of the block's mean to each curve that had values in it.
        /// </summary>
        void endBlock(DateTime time)
        {
            double x = (time - startTime).TotalSeconds;
            for (int i = 0; i < blockSums.Length; i++)
            {
                if (blockCounts[i] > 0) curveData[i].Add(new DataPoint(x, blockSums[i] / blockCounts[i]));
                blockSums[i] = 0;
                blockCounts[i] = 0;
            }
            blockStart = time;
        }

        /// <summary>
        /// Welch's t of the variable's performance against its baseline values: true when |t| is
        /// at least 1.96.
        /// </summary>
        public bool diffSignificant(int indx)
        {
            Stats b = baselineData[indx];
            Stats p = performanceData[indx];
            if (b.n < 2 || p.n < 2) return false;
            double se = Math.Sqrt(b.variance() / b.n + p.variance() / p.n);
            if (se == 0) return p.mean != b.mean;
            return Math.Abs((p.mean - b.mean) / se) >= 1.96;
        }
    }
}
