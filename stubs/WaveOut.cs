// Stand-in for NAudio's WaveOut (the sound card, through Windows' winmm.dll, which cannot be had
// here). Play pulls the provider's samples at real-time pace on a thread and drops them.
using System;
using System.Threading;

namespace NAudio.Wave
{
    public class WaveOut : IWavePlayer
    {
        IWaveProvider provider;
        volatile PlaybackState state = PlaybackState.Stopped;
        Thread player;

        public float Volume { get; set; } = 1;

        public PlaybackState PlaybackState { get { return state; } }

        public WaveFormat OutputWaveFormat { get { return provider?.WaveFormat; } }

        public event EventHandler<StoppedEventArgs> PlaybackStopped;

        public void Init(IWaveProvider waveProvider)
        {
            provider = waveProvider;
        }

        public void Play()
        {
            if (provider == null) throw new InvalidOperationException("Must call Init first");
            if (state == PlaybackState.Playing) return;
            bool start = state == PlaybackState.Stopped;
            state = PlaybackState.Playing;
            if (start)
            {
                player = new Thread(pull) { IsBackground = true };
                player.Start();
            }
        }

        /// <summary>
        /// Reads a tenth of a second of sound every tenth of a second until stopped or the
        /// provider has no more.
        /// </summary>
        void pull()
        {
            byte[] buffer = new byte[Math.Max(provider.WaveFormat.AverageBytesPerSecond / 10, provider.WaveFormat.BlockAlign)];
            while (state != PlaybackState.Stopped && player == Thread.CurrentThread)
            {
                if (state == PlaybackState.Playing && provider.Read(buffer, 0, buffer.Length) == 0)
                {
                    Stop();
                    return;
                }
                Thread.Sleep(100);
            }
        }

        public void Pause()
        {
            if (state == PlaybackState.Playing) state = PlaybackState.Paused;
        }

        public void Stop()
        {
            if (state == PlaybackState.Stopped) return;
            state = PlaybackState.Stopped;
            PlaybackStopped?.Invoke(this, new StoppedEventArgs());
        }

        public void Dispose()
        {
            Stop();
        }
    }
}
