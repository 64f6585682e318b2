using System;

using MindWaveIF;

namespace Device
{
    /// <summary>
    /// A headset found on a port. The reader adds this handler to its own DataReceived, so data
    /// rows reach whoever subscribed here before that.
    /// </summary>
    public class Device
    {
        public string PortName;

        public EventHandler DataReceived;

        /// <param name="reader">the reader that found the headset</param>
        public Device(MWreader reader)
        {
        }
    }
}
