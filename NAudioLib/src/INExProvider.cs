using System;

namespace NAudioLib
{
    /// <summary>
    /// A sound source of the feedback: its loudness (0..1), its pitch, and a way to start it.
    /// </summary>
    public interface INExProvider : IDisposable
    {
        double Volume { get; set; }
        double Frequency { get; set; }
        void play();
    }
}
