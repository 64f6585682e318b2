/*
 * Three event-argument types for the headset reader: a batch of data rows, a device with a message
 * and whether it disconnected normally, and a plain information message.
 */
using System;

namespace MindWaveIF
{
    public class DataEventArgs : EventArgs
    {
        public DataRow[] DataRowArray;

        public DataEventArgs(DataRow[] rows)
        {
            DataRowArray = rows;
        }
    }

    public class DeviceEventArgs : EventArgs
    {
        /// <summary>
        /// global:: makes the type name resolve from the root namespace, so it cannot be confused
        /// with this field, also called Device.
        /// </summary>
        public global::Device.Device Device;
        public string msg;
        public bool normalDisconnect;

        public DeviceEventArgs(global::Device.Device device, string msg, bool normalDisconnect)
        {
            Device = device;
            this.msg = msg;
            this.normalDisconnect = normalDisconnect;
        }
    }

    public class InfoEventArgs : EventArgs
    {
        public string msg;

        public InfoEventArgs(string msg)
        {
            this.msg = msg;
        }
    }
}
