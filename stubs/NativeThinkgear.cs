// Stand-in for the headset and its driver DLL (thinkgear.dll), which cannot be had here.
// It connects on whatever port it is given; each TG_ReadPackets makes one new packet of
// generated values (poor signal 0, attention and meditation 0-100, the eight band powers), and
// TG_GetValueStatus reports each value once as updated, until TG_GetValue has read it.
using System;
using System.Collections.Generic;

namespace MindWaveConnect
{
    public class NativeThinkgear
    {
        public enum DataType
        {
            TG_DATA_POOR_SIGNAL,
            TG_DATA_ATTENTION,
            TG_DATA_MEDITATION,
            TG_DATA_DELTA,
            TG_DATA_THETA,
            TG_DATA_ALPHA1,
            TG_DATA_ALPHA2,
            TG_DATA_BETA1,
            TG_DATA_BETA2,
            TG_DATA_GAMMA1,
            TG_DATA_GAMMA2,
        }

        public enum Baudrate { TG_BAUD_57600 = 57600 }

        public enum SerialDataFormat { TG_STREAM_PACKETS }

        class Connection
        {
            public string port;
            public Dictionary<DataType, float> values = new Dictionary<DataType, float>();
            public HashSet<DataType> updated = new HashSet<DataType>();
        }

        static Dictionary<int, Connection> connections = new Dictionary<int, Connection>();
        static int nextId;
        static Random rand = new Random();

        public static int TG_GetNewConnectionId()
        {
            lock (connections)
            {
                connections[nextId] = new Connection();
                return nextId++;
            }
        }

        /// <returns>0, or -1 for an unknown connection id</returns>
        public static int TG_Connect(int connectionId, string serialPortName, Baudrate serialBaudrate, SerialDataFormat serialDataFormat)
        {
            lock (connections)
            {
                Connection c;
                if (!connections.TryGetValue(connectionId, out c)) return -1;
                c.port = serialPortName;
                return 0;
            }
        }

        /// <returns>the number of packets read (one), or -1 when not connected</returns>
        public static int TG_ReadPackets(int connectionId, int numPackets)
        {
            lock (connections)
            {
                Connection c;
                if (!connections.TryGetValue(connectionId, out c) || c.port == null) return -1;
                c.values[DataType.TG_DATA_POOR_SIGNAL] = 0;
                c.values[DataType.TG_DATA_ATTENTION] = rand.Next(101);
                c.values[DataType.TG_DATA_MEDITATION] = rand.Next(101);
                foreach (DataType power in new[] { DataType.TG_DATA_DELTA, DataType.TG_DATA_THETA,
                    DataType.TG_DATA_ALPHA1, DataType.TG_DATA_ALPHA2, DataType.TG_DATA_BETA1,
                    DataType.TG_DATA_BETA2, DataType.TG_DATA_GAMMA1, DataType.TG_DATA_GAMMA2 })
                {
                    c.values[power] = (float)(rand.NextDouble() * 100000);
                }
                c.updated.UnionWith(c.values.Keys);
                return 1;
            }
        }

        /// <returns>1 while the value is updated and not yet read, else 0</returns>
        public static int TG_GetValueStatus(int connectionId, DataType dataType)
        {
            lock (connections)
            {
                Connection c;
                return connections.TryGetValue(connectionId, out c) && c.updated.Contains(dataType) ? 1 : 0;
            }
        }

        public static float TG_GetValue(int connectionId, DataType dataType)
        {
            lock (connections)
            {
                Connection c;
                if (!connections.TryGetValue(connectionId, out c)) return 0;
                c.updated.Remove(dataType);
                float value;
                return c.values.TryGetValue(dataType, out value) ? value : 0;
            }
        }

        public static void TG_Disconnect(int connectionId)
        {
            lock (connections)
            {
                Connection c;
                if (connections.TryGetValue(connectionId, out c)) c.port = null;
            }
        }

        public static void TG_FreeConnection(int connectionId)
        {
            lock (connections) connections.Remove(connectionId);
        }

        /// <returns>0: the stand-in keeps no logs</returns>
        public static int TG_SetStreamLog(int connectionId, string fileName)
        {
            return 0;
        }

        public static int TG_SetDataLog(int connectionId, string fileName)
        {
            return 0;
        }
    }
}
