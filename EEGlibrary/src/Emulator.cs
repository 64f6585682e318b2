using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;
using MindWaveIF;

namespace EEGlibrary
{
    public class DeviceEmmulatorEventArgs : EventArgs
    {
        public DeviceEmulator device;

        public DeviceEmmulatorEventArgs(DeviceEmulator device)
        {
            this.device = device;
        }
    }

    public class DataDictEventArgs : EventArgs
    {
        public List<Dictionary<string, double>> dicts;

        public DataDictEventArgs(List<Dictionary<string, double>> dicts)
        {
            this.dicts = dicts;
        }
    }

    /// <summary>
    /// Stands where the headset reader stands for the other three sources: it makes their
    /// device, reports it connected, and passes on its disconnect.
    /// </summary>
    public class ConnectorEmulator : IDisposable
    {
        public event EventHandler onDeviceConnected;
        public event EventHandler onDeviceDisconnected;
        public DeviceEmulator deviceEmul;
        DeviceType deviceType;
        string replayFile;
        int replaySpeed;

        /// <param name="headset">the headset whose source this is</param>
        public ConnectorEmulator(DeviceType deviceType, Headset headset, string replayFile, int replaySpeed)
        {
            this.deviceType = deviceType;
            this.replayFile = replayFile;
            this.replaySpeed = replaySpeed;
        }

        /// <summary>
        /// Returns at once; the data comes from the device's own thread.
        /// </summary>
        public void ConnectScan(string port)
        {
            deviceEmul = new DeviceEmulator(deviceType, replayFile, replaySpeed);
            deviceEmul.onDisconnectEmulate += (sender, e) => onDeviceDisconnected?.Invoke(this, e);
            onDeviceConnected?.Invoke(this, new DeviceEmmulatorEventArgs(deviceEmul));
            deviceEmul.start();
        }

        /// <summary>
        /// Only tells the device to stop: its thread may be waiting on the form, which may be the
        /// caller.
        /// </summary>
        public void Dispose()
        {
            if (deviceEmul != null) deviceEmul.stop = true;
        }
    }

    /// <summary>
    /// A data source in place of the headset: random values (emulation), the rows of a CSV log
    /// paced by their times (replay), or CSV rows written to the named pipe by another program.
    /// </summary>
    public class DeviceEmulator : global::Device.Device
    {
        public const string pipeName = "NexPipe";
        const int emulateMs = 500;

        public EventHandler onDataReceivedEmulate;
        public EventHandler onDisconnectEmulate;
        /// <summary>
        /// Times of the first and the last sample.
        /// </summary>
        public string startupInfo = "";
        public string endInfo = "";
        public volatile bool stop;
        /// <summary>
        /// Read at every replayed row, so a change takes effect at once.
        /// </summary>
        public volatile int replaySpeed;
        DeviceType deviceType;
        string replayFile;
        Random rand = new Random();

        public DeviceEmulator(DeviceType deviceType, string replayFile, int replaySpeed) : base(null)
        {
            this.deviceType = deviceType;
            this.replayFile = replayFile;
            this.replaySpeed = replaySpeed;
        }

        public void start()
        {
            Action run = emulate;
            if (deviceType == DeviceType.REPLAY_LOG) run = replay;
            else if (deviceType == DeviceType.PIPE) run = readPipe;
            new Thread(() => run()) { IsBackground = true }.Start();
        }

        void emulate()
        {
            while (!stop)
            {
                var dict = new Dictionary<string, double> { { StringConstants.PoorSignal, 0 },
                    { StringConstants.Attention, rand.Next(101) }, { StringConstants.Meditation, rand.Next(101) },
                    { StringConstants.BlinkStrength, rand.Next(256) } };
                foreach (string power in new[] { StringConstants.EegPowerDelta, StringConstants.EegPowerTheta,
                    StringConstants.EegPowerAlpha1, StringConstants.EegPowerAlpha2, StringConstants.EegPowerBeta1,
                    StringConstants.EegPowerBeta2, StringConstants.EegPowerGamma1, StringConstants.EegPowerGamma2 })
                {
                    dict[power] = rand.NextDouble() * 100000;
                }
                send(dict, DateTime.Now.ToString(Logger.timeFormat, CultureInfo.InvariantCulture));
                Thread.Sleep(emulateMs);
            }
        }

        /// <summary>
        /// Rows whose class label ends in "*" were logged in the baseline; the first other row
        /// ends it. After the last row the device disconnects normally.
        /// </summary>
        void replay()
        {
            using (var reader = new StreamReader(replayFile))
            {
                string[] header = reader.ReadLine()?.Split(',');
                DateTime last = DateTime.MinValue;
                string line;
                while (header != null && (line = reader.ReadLine()) != null)
                {
                    string[] fields = line.Split(',');
                    DateTime time;
                    if (fields.Length != header.Length || !DateTime.TryParseExact(fields[0], Logger.timeFormat,
                        CultureInfo.InvariantCulture, DateTimeStyles.None, out time)) continue;
                    if (last != DateTime.MinValue) Thread.Sleep(TimeSpan.FromMilliseconds(Math.Max(0, (time - last).TotalMilliseconds / replaySpeed)));
                    while (Headset.pausing && !stop) Thread.Sleep(100);
                    if (stop) return;
                    last = time;
                    if (!fields[fields.Length - 1].EndsWith("*")) Headset.lastSampler.inBaseline = false;
                    send(rowValues(header, fields), fields[0]);
                }
            }
            disconnect("replay completed");
        }

        /// <summary>
        /// Serves the named pipe and reads CSV rows as they come, until the writer closes it.
        /// </summary>
        void readPipe()
        {
            using (var server = new NamedPipeServerStream(pipeName, PipeDirection.In))
            {
                Task waiting = server.WaitForConnectionAsync();
                while (!waiting.Wait(200))
                {
                    if (stop) return;
                }
                var reader = new StreamReader(server);
                string[] header = reader.ReadLine()?.Split(',');
                string line;
                while (header != null && !stop && (line = reader.ReadLine()) != null)
                {
                    string[] fields = line.Split(',');
                    if (fields.Length == header.Length) send(rowValues(header, fields), fields[0]);
                }
            }
            if (!stop) disconnect("pipe closed by its writer");
        }

        /// <summary>
        /// The values of a CSV row by column name; an empty or unreadable field is left out.
        /// </summary>
        static Dictionary<string, double> rowValues(string[] header, string[] fields)
        {
            var dict = new Dictionary<string, double>(header.Length);
            for (int i = 1; i < header.Length - 1; i++)
            {
                double value;
                if (double.TryParse(fields[i], NumberStyles.Float, CultureInfo.InvariantCulture, out value)) dict[header[i]] = value;
            }
            return dict;
        }

        void send(Dictionary<string, double> dict, string time)
        {
            if (startupInfo == "") startupInfo = time;
            endInfo = time;
            onDataReceivedEmulate?.Invoke(this, new DataDictEventArgs(new List<Dictionary<string, double>> { dict }));
        }

        void disconnect(string msg)
        {
            onDisconnectEmulate?.Invoke(this, new DeviceEventArgs(this, msg, true));
        }
    }
}
