using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;

using MindWaveConnect;
using MindWaveIF;
using SystemInfo;

using Device;

namespace MindWaveIF
{
    /// <summary>
    /// Scans candidate serial ports for a headset, keeps the first that answers, then polls it
    /// until stopped or until reads keep failing.
    /// </summary>
    public class MWreader : IDisposable
    {
        /// <summary>
        /// Maps each polled ThinkGear value type to the key used in the per-sample dictionaries;
        /// only types listed here are read.
        /// </summary>
        public Dictionary<NativeThinkgear.DataType, string> signalNames =
            new Dictionary<NativeThinkgear.DataType, string>() {
                    { NativeThinkgear.DataType.TG_DATA_POOR_SIGNAL, "PoorSignal" },
                    { NativeThinkgear.DataType.TG_DATA_ATTENTION, "Attention" },
                    { NativeThinkgear.DataType.TG_DATA_MEDITATION, "Meditation" },
                    { NativeThinkgear.DataType.TG_DATA_DELTA, "EegPowerDelta" },
                    { NativeThinkgear.DataType.TG_DATA_THETA, "EegPowerTheta" },
                    { NativeThinkgear.DataType.TG_DATA_ALPHA1, "EegPowerAlpha1" },
                    { NativeThinkgear.DataType.TG_DATA_ALPHA2, "EegPowerAlpha2" },
                    { NativeThinkgear.DataType.TG_DATA_BETA1, "EegPowerBeta1" },
                    { NativeThinkgear.DataType.TG_DATA_BETA2, "EegPowerBeta2" },
                    { NativeThinkgear.DataType.TG_DATA_GAMMA1, "EegPowerGamma1" },
                    { NativeThinkgear.DataType.TG_DATA_GAMMA2, "EegPowerGamma2" },
        };

        public EventHandler DeviceConnected;

        public EventHandler DeviceConnectFail;

        public EventHandler DeviceValidating;

        public EventHandler DeviceDisconnected;

        public EventHandler DataReceived;

        public EventHandler InfoMsg;                // straight message

        /// <summary>
        /// Id of the task that runs ConnectScan, set by its caller.
        /// </summary>
        public int connectScanTaskId;

        // counted in readPackets as the values are read; raw values are not polled
        public int poorSignalCntr;
        public int meditCntr;
        public int attenCntr;
        public int powerDataCntr;
        public int packetCntr;
        public int rawCntr;

        static List<MWreader> readers = new List<MWreader>(2);

        /// <summary>
        /// Stays -1 until a connection ID is obtained; stopConnector only disconnects and frees
        /// when it is non-negative.
        /// </summary>
        public int connectionID = -1;

        public int version = -1;

        public int errCode;

        public string errMsg = "";

        public Device.Device device;

        /// <summary>
        /// Sized for 10 entries up front; the read loop clears it before each poll.
        /// </summary>
        public List<Dictionary<string, double>> signal;     // scratch space for reading packets

        bool userStop;                          // user has stopped it

        /// <summary>
        /// Guards haltConnector; the flag is also volatile because the read loop polls it from
        /// continuation threads.
        /// </summary>
        lockObject aLock = new lockObject();

        class lockObject
        {
            public volatile bool haltConnector;
        }

        bool readLoopRunning;                       // real time loop reading packets

        public MWreader()
        {
            new NativeThinkgear();     // thinkgear native library

            lock (readers) readers.Add(this);

            signal = new List<Dictionary<string, double>>(10);

            aLock.haltConnector = false;
        }

        // return true if succeeded
        async Task<bool> connectAttempt(string port, int connnectionID)
        {
            string msg;

            int errCode = -1;

            // The connectionID field is passed here, not the parameter; ConnectScan sets both to
            // the same value just before the call.
            errCode = connectToPort(port, connectionID);

            // The wait happens whether or not TG_Connect failed, so each failing port costs about
            // 3 seconds unless the user stops.
            for (int i = 0; i < 30; i++)            // delay load up to 3 seconds
            {
                await Task.Delay(100);

                if (userStop) break;
            }

            if (errCode >= 0)
            {
                msg = "Connected succeeded on port " + port;
                InfoMsg?.Invoke(this, new InfoEventArgs(msg));

                // Up to two read attempts; one packet is enough to accept the port.
                for (int i = 0; i < 2; i++)
                {
                    int rc = NativeThinkgear.TG_ReadPackets(connectionID, -1);        // read one

                    if (rc >= 0)
                    {
                        msg = $"TG_ReadPackets succeeded on port {port} with code {rc}";
                        InfoMsg?.Invoke(this, new InfoEventArgs(msg));

                        return true;                        // success; return immediately
                    }
                    else
                    {
                        msg = $"TG_ReadPackets failed on port {port} with code {rc}";
                        InfoMsg?.Invoke(this, new InfoEventArgs(msg));

                    }
                }
            }
            else
            {
                msg = $"TG_Connect failed on port {port} with code {errCode}";
                InfoMsg?.Invoke(this, new InfoEventArgs(msg));
            }

            return false;
        }
        /// <summary>
        /// Returns true on connection, user stop, or after every port fails; false only when no
        /// connection ID can be had. On connection it does not return until the read loop ends.
        /// </summary>
        public async Task<bool> ConnectScan(string comPort)
        {
            device = null;

            userStop = false;                       // a new scan after a Disconnect

            SerialPortInfo serialInfo = new SerialPortInfo();

            List<string> portList = serialInfo.portList(comPort);

            foreach (string port in portList)
            {
                if (userStop) break;

                connectionID = NativeThinkgear.TG_GetNewConnectionId();

                if (connectionID < 0)
                {
                    DeviceConnectFail?.Invoke(this, new DeviceEventArgs(null,
                        $"failed to get a connection ID; failed with {connectionID}", false));

                    // A failed ID request ends the whole scan rather than trying the next port.
                    return false;
                    // unlikely event
                    // fatal error; exit

                    // assumes that would fail again if try again
                }

                lock (aLock)                        // a failed port before this one left it set
                {
                    aLock.haltConnector = false;
                }

                DeviceValidating?.Invoke(this, new InfoEventArgs("Validating: trying port " + port));

                if (await connectAttempt(port, connectionID))
                {
                    // A stop during the attempt leaves haltConnector set; it must be cleared
                    // before the read loop starts or the loop exits at once.
                    lock (aLock)                    // reset connector
                    {
                        aLock.haltConnector = false;
                    }

                    device = new Device.Device(this);
                    device.PortName = port;

                    DeviceConnected?.Invoke(this, new DeviceEventArgs(device, "", true));

                    // Drops handlers from any earlier device so rows reach only the new one.
                    DataReceived = null;            // clear event

                    DataReceived += device.DataReceived;

                    await goReadLoop();             // returns when stop connection

                    return true;                        // success
                }

                // Sets haltConnector and frees this connection ID before the next port gets a new
                // one.
                stopConnector();                        // unable to find on this port; try again
            }

            if (userStop)
            {
                InfoMsg?.Invoke(this, new InfoEventArgs("connector stopped by user"));

                return true;
            }

            DeviceConnectFail?.Invoke(this, new DeviceEventArgs(null,
                $" all ({portList.Count}) ports failed to connect to headset ", false));

            stopConnector();
            await Task.Delay(200);          // insure disconnected

            return true;
        }

        // return errCode from thinkgear
        public int connectToPort(string comPort, int connectionID)
        {
            // see https://developer.neurosky.com/docs/doku.php?id=thinkgear_connector_functions

            int errCode = NativeThinkgear.TG_Connect(connectionID,
                        comPort,
                        MindWaveConnect.NativeThinkgear.Baudrate.TG_BAUD_57600,
                        MindWaveConnect.NativeThinkgear.SerialDataFormat.TG_STREAM_PACKETS);

            return (errCode);
        }

        /// <summary>
        /// Sets userStop first so a scan in progress stops at the next port or delay check; the
        /// next ConnectScan clears it.
        /// </summary>
        public async void Disconnect()
        {
            userStop = true;

            await Task.Run(() =>
            {

                stopConnector();

            });
        }

        // return error message; empty if stopped normally
        async Task<string> goReadLoop()
        {
            int readFails = 0;

            string err;

            readLoopRunning = true;

            err = "";

            while (true)                                // inner loop of data packets
            {
                await Task.Delay(250);              // sample 4 times per second

                lock (aLock)
                {
                    if (aLock.haltConnector)            // external call to stop
                    {
                        readLoopRunning = false;

                        return "";                    // stop loop; is not error
                    }
                }

                signal.Clear();             // clear scratch

                int rc = NativeThinkgear.TG_ReadPackets(connectionID, -1);        // read one

                if (rc < 0)
                {
                    readFails++;

                    if (readFails > 5)
                    {
                        err = $"too many read failures ({readFails}) with {rc}";

                        DeviceDisconnected?.Invoke(device, new DeviceEventArgs(device, err, false));

                        // Cleared before stopConnector so its wait for the loop to finish does not
                        // spin forever.
                        readLoopRunning = false;

                        stopConnector();

                        return err;

                    }

                    continue;
                }

                readFails = 0;              // succeeded again

                // Drains every buffered sample before the next delay so samples queued during a
                // slow pass are not left behind.
                while (true)            // loop in case of high sample rate or slow loop
                {
                    lock (aLock)
                    {
                        if (aLock.haltConnector)            // external call to stop
                        {
                            readLoopRunning = false;

                            return "";                    // stop loop; is not error
                        }
                    }

                    var readDict = readPackets(connectionID);

                    // Null means halt or no samples; either way the inner loop ends.
                    if (!(readDict?.Count > 0)) break;

                    DataRow[] rows = new DataRow[readDict.Count];

                    for (int i = 0; i < readDict.Count; i++)
                    {
                        DataRow row = new DataRow(readDict[i]);

                        rows[i] = row;
                    }
                    DataReceived?.Invoke(this, new DataEventArgs(rows));
                }

            }
        }

        /// <summary>
        /// Returns one dictionary per sample until a pass finds no updated value. Returns null if
        /// halted or if nothing was read, never an empty list.
        /// </summary>
        public List<Dictionary<string, double>> readPackets(int connectionID)
        {
            List<Dictionary<string, double>> signals = new List<Dictionary<string, double>>(10);

            List<NativeThinkgear.DataType> dataTypes = signalNames.Keys.ToList();

            while (true)                            // loop samples until no more
            {
                lock (aLock)
                {
                    if (aLock.haltConnector) return null;            // external call to stop
                }

                var aDict = new Dictionary<string, double>(20);

                foreach (NativeThinkgear.DataType dataType in dataTypes)          // read each value
                {

                    // Only values the library marks as updated since the last read are taken, so a
                    // sample may hold a subset of the keys.
                    if (NativeThinkgear.TG_GetValueStatus(connectionID, dataType) > 0)
                    {
                        float value = NativeThinkgear.TG_GetValue(connectionID, dataType);

                        aDict[signalNames[dataType]] = value;
                    }

                }

                // A pass with no updated values means the buffered packets are used up.
                if (aDict.Count <= 0) break;         // no more

                packetCntr++;
                if (aDict.ContainsKey(StringConstants.Attention)) attenCntr++;
                if (aDict.ContainsKey(StringConstants.Meditation)) meditCntr++;
                if (aDict.ContainsKey(StringConstants.EegPowerDelta)) powerDataCntr++;
                double poorSignal;
                if (aDict.TryGetValue(StringConstants.PoorSignal, out poorSignal) && poorSignal > 0) poorSignalCntr++;

                signals.Add(aDict);
            }

            if (signals.Count > 0)
            {
                return signals;
            }

            return null;
        }

        /// <summary>
        /// Disconnects; the reader is then no longer stopped by the static dispose.
        /// </summary>
        public void Dispose()
        {
            Disconnect();
            lock (readers) readers.Remove(this);
        }

        /// <summary>
        /// Stops every reader still alive, as the program ends.
        /// </summary>
        public static void dispose()
        {
            MWreader[] alive;
            lock (readers) alive = readers.ToArray();
            foreach (MWreader reader in alive) reader.Dispose();
        }

        public bool setBlinkDetectionEnabled(bool v)
        {
            return false;
        }

        string setLogs(int connectionID)
        {
            int rc = 0;

            rc = NativeThinkgear.TG_SetStreamLog(connectionID, "streamLog.txt");

            if (rc < 0)          // File Error
            {
                return "ERROR: TG_SetStreamLog() returned : " + rc;
            }

            rc = NativeThinkgear.TG_SetDataLog(connectionID, "dataLog.txt");

            if (rc < 0)          // File Error
            {
                return "ERROR: TG_SetDataLog() returned: " + rc;
            }

            return ("");
        }

        /// <summary>
        /// Idempotent: a second call while haltConnector is set returns at once. Because it is
        /// async void, callers continue before the disconnect completes.
        /// </summary>
        async void stopConnector()
        {
            lock (aLock)
            {
                if (aLock.haltConnector) return;
                aLock.haltConnector = true;
            }

            // The library connection must not be freed while the loop may still be reading from
            // it.
            while (readLoopRunning)     // let read loop thread detect haltConnector
            {
                await Task.Delay(50);
            }

            if (connectionID >= 0)
            {
                NativeThinkgear.TG_Disconnect(connectionID);

                NativeThinkgear.TG_FreeConnection(connectionID);

                await Task.Delay(100);
            }
        }
    }

}
