using System;

namespace EEGlibrary
{
    /// <summary>
    /// The four data sources; the form and Headset name them differently, so both sets of names
    /// are kept.
    /// </summary>
    public enum DeviceType
    {
        HEADSET, EMULATE, REPLAY_LOG, PIPE,
        Headset = HEADSET, Emulation = EMULATE, Log = REPLAY_LOG, Network = PIPE
    };

    public class HeadSetEventArgs : EventArgs
    {
        public string msg;
        public HeadSetEventType eventType = HeadSetEventType.INFO;
        public double normedY = double.NaN;
        /// <summary>
        /// Raw value per variable of Sample.variables; NaN where the sample had none.
        /// </summary>
        public double[] data;
        /// <summary>
        /// [0] is normedY, then one normalised value per variable.
        /// </summary>
        public double[] normData;

        public HeadSetEventArgs(string msg)
        {
            this.msg = msg;
        }

        public HeadSetEventArgs(string msg, HeadSetEventType eventType) : this(msg)
        {
            this.eventType = eventType;
        }
    }
}
