using System;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;
using NAudioLib;

namespace EEGlibrary
{
    /// <summary>
    /// Grades the normalised values of the performance variable: counts passes (y at least min)
    /// in baseline and performance, finds the longest run at or above the interval minimum in
    /// the performance phase, and sets the feedback sound's volume from where y lies between min
    /// and high.
    /// </summary>
    public class Grader : IDisposable
    {
        // the thresholds of "use default"
        public const double defaultMin = 2, defaultHigh = 3, defaultIntMin = 2.5;

        public int perfIndx;
        public double min;
        public double high;
        public double intMin;
        public bool reverseAudio;
        public bool audioIsOff;

        public int basePassed, baseFailed, perfPassed, perfFailed;
        /// <summary>
        /// The longest run of performance samples at or above intMin, and when it ended (ms
        /// since the session's first sample).
        /// </summary>
        public int bestInterval;
        public int bestIntervalEndTime;
        int interval;
        double lastY = double.NaN;

        Sampler sampler;
        INExProvider sound;
        IWavePlayer filePlayer;
        WaveFileReader fileReader;

        public Grader(int perfIndx, double min, double high, double intMin, bool perfDefault,
            bool reverseVol, bool audioOff, Sampler sampler)
        {
            this.perfIndx = perfIndx;
            this.min = perfDefault ? defaultMin : min;
            this.high = perfDefault ? defaultHigh : high;
            this.intMin = perfDefault ? defaultIntMin : intMin;
            reverseAudio = reverseVol;
            audioIsOff = audioOff;
            this.sampler = sampler;
        }

        public void gradeSample(double y, bool inBaseline)
        {
            lastY = y;
            bool passed = y >= min;
            if (inBaseline)
            {
                if (passed) basePassed++; else baseFailed++;
            }
            else
            {
                if (passed) perfPassed++; else perfFailed++;
                interval = y >= intMin ? interval + 1 : 0;
                if (interval > bestInterval)
                {
                    bestInterval = interval;
                    bestIntervalEndTime = (int)(sampler.lastSampleTime - sampler.startTime).TotalMilliseconds;
                }
            }
            if (!audioIsOff) setVolume(lastYToPercent());
        }

        /// <summary>
        /// Where the last y lies between min and high, 0..1 (reversed with reverseAudio).
        /// </summary>
        public double lastYToPercent()
        {
            double p = double.IsNaN(lastY) ? 0 : high > min ? (lastY - min) / (high - min) : lastY >= min ? 1 : 0;
            p = Math.Max(0, Math.Min(1, p));
            return reverseAudio ? 1 - p : p;
        }

        public void setAudioTone()
        {
            setSound(new SignalMaker(SignalGeneratorType.Sin, 440, 0));
        }

        public void setAudioPink()
        {
            setSound(new SignalMaker(SignalGeneratorType.Pink, 440, 0));
        }

        public void setAudioFile(string fileName)
        {
            Disconnect();
            fileReader = new WaveFileReader(fileName);
            filePlayer = new WaveOut();
            filePlayer.Init(fileReader);
            filePlayer.Volume = 0;
        }

        void setSound(INExProvider newSound)
        {
            Disconnect();
            sound = newSound;
            sound.play();
        }

        /// <summary>
        /// Plays at volume v; a wave file starts again when it has played to its end.
        /// </summary>
        void setVolume(double v)
        {
            if (sound != null) sound.Volume = v;
            if (filePlayer != null)
            {
                filePlayer.Volume = (float)v;
                if (filePlayer.PlaybackState == PlaybackState.Stopped)
                {
                    fileReader.Position = 0;
                    filePlayer.Play();
                }
            }
        }

        /// <summary>
        /// Silences the sound; the next graded sample sets its volume again unless audioIsOff.
        /// </summary>
        public void audioOff()
        {
            if (sound != null) sound.Volume = 0;
            if (filePlayer != null) filePlayer.Volume = 0;
        }

        /// <summary>
        /// Stops and releases the sound at the end of a session.
        /// </summary>
        public void Disconnect()
        {
            sound?.Dispose();
            sound = null;
            filePlayer?.Dispose();
            filePlayer = null;
            fileReader?.Dispose();
            fileReader = null;
        }

        public void Dispose()
        {
            Disconnect();
        }
    }
}
