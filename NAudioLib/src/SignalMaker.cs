/*
 * Plays a continuous tone. A SignalGenerator supplies the samples, and a WaveOut device built in
 * the constructor pulls them once play is called. Waveform type, frequency and volume pass
 * straight through to those two objects, and Dispose releases the device.
 */
using System;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;

namespace NAudioLib
{
    public class SignalMaker : INExProvider, IWaveProvider, IDisposable
    {
        public WaveOut waveOut;
        public WaveOut WaveOut { get => waveOut; }
        public IWaveProvider provider { get => this; }
        public SignalGeneratorType type { get { return wg.Type; } set{ wg.Type = value; } }
        public double frequency { get { return wg.Frequency; } set { wg.Frequency = value; } }
        public double Frequency { get { return wg.Frequency; } set { wg.Frequency = value; } }
        public double Volume { get { return waveOut.Volume; } set { waveOut.Volume = (float)value; } }
        public WaveFormat WaveFormat { get { return wg.WaveFormat; } }

        public SignalGenerator wg = new SignalGenerator();

        /// <summary>
        /// With the defaults, playback is a 440 Hz sine at half volume.
        /// </summary>
        public SignalMaker(SignalGeneratorType type = SignalGeneratorType.Sin, double freq = 440, float volume = 0.5f)
        {
            wg.Type = type;
            wg.Frequency = freq;
            waveOut = new WaveOut();
            // Passing false plays the generator's float samples without converting them to 16-bit.
            waveOut.Init(wg, false);
            waveOut.Volume = volume;
        }

        public void play()
        {
            waveOut.Play();
        }

        public void Dispose()
        {
            // Clearing the field makes any later Dispose call do nothing.
            if (waveOut != null)waveOut.Dispose();
            waveOut = null;
        }
        public void SetWaveFormat(int freq, int channels)
        {
        }
        public int Read(byte[] buffer, int offset, int count)
        {
            return 0;
        }
    }
}
