/*
 * Wraps an EEG source, either a live headset reader (MWreader) or a ConnectorEmulator for EMULATE,
 * REPLAY_LOG and PIPE modes, and turns its connection, validation, info and data events into
 * HeadSetEventArgs raised through onStatusUpdate. The constructor builds the shared static Sampler
 * and subscribes to the connector's events, and startupAsync then starts a sampler session and
 * scans for the device. On connect, deviceConnected attaches a data handler that turns packets or
 * emulator dictionaries into Sample objects fed to lastSampler, and deviceDisconnected detaches
 * it. A failure reported while a scan is running is held in failedWhileConnecting and raised only
 * after the scan task finishes.
 */
using MindWaveIF;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using XMLconfigLib;

namespace EEGlibrary
{
    public enum HeadSetEventType { DATA_RECEIVED, CONNECTION_OK, CONNECTION_FAIL, CONNECTING, PORT_NOT_AVAILABLE,
        DISCONNECTED, HEADSET_FAILED, INFO, VALIDATING,
        OUTOFRANGE, BLINK_DETECTED, REVERT_NEGSCORE_CLASS, SELECT_POSSCORE_CLASS,
        FED_TOO_MANY_SAMPLES, REPLAY_COMPLETED,
        HEADBAND_INIT_1, HEADBAND_INIT_2, HEADBAND_INIT_3,
        NewStatus,
        /// <summary>
        /// These aliases share the numeric value of the member they name, so NewSample ==
        /// DATA_RECEIVED, and an alias and its target cannot both be case labels in one switch.
        /// </summary>
        NewSample = DATA_RECEIVED, Connected = CONNECTION_OK, Disconnected = DISCONNECTED,
        ConnectFailed = HEADSET_FAILED, ValidatingHeadset = VALIDATING, OffHead = OUTOFRANGE
    };
    

    public class Headset : IDisposable
    {

        /// <summary>
        /// Static and replaced by every constructed Headset, and the data handlers and startupAsync
        /// read it, so samples from any instance go to the sampler of the most recently constructed
        /// one.
        /// </summary>
        public static Sampler lastSampler = null;
        public static bool pausing = false;

        public event EventHandler<HeadSetEventArgs> onStatusUpdate;

        public Headset(DeviceType deviceType,
            Logger[] logger,
            int disconnectTime,
            Evaluator evaluator,
            int selectPerfIndx,
            String replayFile = "",
            int replaySpeed = 1)
        {
            this.deviceType = deviceType;
            // The Sampler keeps a reference back to this Headset and is the sender that broadCast
            // expects.
            lastSampler = new Sampler(this, evaluator, selectPerfIndx );

            this.autoDisconnect = disconnectTime;
            // Only these three types use ConnectorEmulator; every other DeviceType gets a real
            // MWreader.
            bool emulating = deviceType == DeviceType.EMULATE || deviceType == DeviceType.REPLAY_LOG || deviceType == DeviceType.PIPE;
             
            this.replaySpeed = replaySpeed;
            try
            {
                if (!emulating)
                {
                    this.connector = new MWreader();
                    connector.DeviceConnected += new EventHandler(deviceConnected);
                    connector.DeviceConnectFail += new EventHandler(deviceFail);
                    connector.DeviceValidating += new EventHandler(deviceValidating);
                    connector.DeviceDisconnected += new EventHandler(deviceDisconnected);
                    connector.InfoMsg += new EventHandler(infoMsg);
                }
                else
                {
                    // Only connect and disconnect are wired for the emulator, so fail, validating
                    // and info events never arrive in these modes.
                    this.connectorE = new ConnectorEmulator(deviceType, this, replayFile, replaySpeed);
                    connectorE.onDeviceConnected += new EventHandler(deviceConnected);
                    connectorE.onDeviceDisconnected += new EventHandler(deviceDisconnected);
                }
            }
            catch (Exception exc) { throw new ApplicationException(exc.Message + (exc.InnerException != null ? exc.InnerException.Message : "")); }
        }

        EventHandler dataReceivedHandler;  //< the event handlers

        public bool blinkDetectionEnabled = true;
        bool disposed = false;

        /// <summary>
        /// Does nothing without subscribers. The sender must be a Sampler, and data must be
        /// non-null. normData and data are copied, so listeners keep a snapshot even if the sampler
        /// later changes its arrays.
        /// </summary>
        public void broadCast(object sender, String msg, HeadSetEventType eType, double yVal, double[] data)
        {
            if (onStatusUpdate != null)
            {
                Sampler s = (Sampler)sender;
                
                HeadSetEventArgs e = new HeadSetEventArgs(msg, eType);
                e.normedY = yVal;
                e.normData = (double[])s.normData.Clone();
                e.data = new double[data.Length];
                Array.Copy(data, e.data, data.Length);
                onStatusUpdate.Invoke(sender, e);
            }
        }
        
        /// <summary>
        /// Static, so Dispose calls on all Headset instances are serialized through this one
        /// object.
        /// </summary>
        public static HeadSetEventArgs lockObj = new HeadSetEventArgs("");
 
        /// <summary>
        /// event handler for events from TGAT emulator
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataReceivedEmulate(object sender, System.EventArgs e) {

                DataDictEventArgs de = (DataDictEventArgs)e;
                // Each dictionary in the event becomes one Sample, in the order given.
                foreach (Dictionary<string, double> dict in de.dicts) {
                Sample s = new Sample(new List<KeyValuePair<string, double>>(dict), lastSampler);
                lastSampler.newSample(s);
            }
        }

        /// <summary>
        /// event handler for data packets from headset
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataReceived(object sender, System.EventArgs e) {
            DataEventArgs de = (DataEventArgs)e;
            // A fresh parser per packet, so no parse state carries over between packets; each
            // entry of ParsedData becomes one Sample.
            TGParser tgParser = new TGParser();
            tgParser.Read(de.DataRowArray);  // fill packet

            for (int i = 0; i < tgParser.ParsedData.Length; i++){ // get samples from packet
                Sample s = new Sample(new List<KeyValuePair<string, double>>(tgParser.ParsedData[i]), lastSampler);
                lastSampler.newSample(s);
            }
        }

        /// <summary>
        /// event handler for connect completion from connector
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public DateTime connectTime = DateTime.MinValue;
        public DateTime disconnectTime = DateTime.MinValue;
        /// <summary>
        /// True only once connectTime holds something other than DateTime.MinValue.
        /// </summary>
        public bool connected { get { return connectTime != DateTime.MinValue; } }
        private void deviceConnected(object sender, System.EventArgs e) {
            HeadSetEventArgs he;
            // Any type other than HEADSET takes the emulator branch and expects
            // DeviceEmmulatorEventArgs.
            if (deviceType == DeviceType.HEADSET )
            {
                DeviceEventArgs de = (DeviceEventArgs)e;
                this.dataReceivedHandler = new EventHandler(dataReceived);  // data handler
                de.Device.DataReceived += dataReceivedHandler;
                String tryPort = de.Device.PortName;
                // Saving the port in the config makes the next startupAsync try this port first.
                XConfig.theConfig["portUsed"] = tryPort;
                port = tryPort;
            }
            else
            {
                DeviceEmmulatorEventArgs de = (DeviceEmmulatorEventArgs)e;
                this.dataReceivedHandler = new EventHandler(dataReceivedEmulate);  // data handler
                DeviceEmulator d = de.device;
                d.onDataReceivedEmulate += dataReceivedHandler;
                // The emulated device's own disconnect is routed to the same handler as the
                // connector's.
                d.onDisconnectEmulate += deviceDisconnected;
                port = "none";
            }

            he = new HeadSetEventArgs("device connected", HeadSetEventType.CONNECTION_OK);
    
            // Needs at least one subscriber on onStatusUpdate, since the invoke here is not
            // null-checked.
            onStatusUpdate.Invoke(this, he);
        }

        // event formedd by classes MWreader and DeviceEmulator
        /// <summary>
        /// event handler for disconnect from connector
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void deviceDisconnected(object sender, System.EventArgs e) {

            String msg = "device disconnected";
            // A null argument leaves the message as plain "device disconnected"; a non-null
            // argument of another type makes the cast throw.
            DeviceEventArgs de = (DeviceEventArgs)e;
            if (de != null)
            {
                if (!de.normalDisconnect)
                {
                    msg += ": abnormally -- " + de.msg;
                }
                else
                {
                    msg += ": " + de.msg;
                }
                if (dataReceivedHandler != null && de != null)
                {
                    de.Device.DataReceived -= dataReceivedHandler;  // remove delegate on device
                }
            }

            // Cleared in every case, so a later connect always installs a new handler.
            dataReceivedHandler = null;     // remove delegate

            if (connector != null)
            {
                // The reader is told to disconnect even when the device itself ended the link.
                connector.Disconnect();
            }

            onStatusUpdate.Invoke(this, new HeadSetEventArgs(msg, HeadSetEventType.DISCONNECTED));
        }

        /// <summary>
        /// event handler for connect fail from connector
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// 
        public bool waitingToConnect = false;
        public bool failedWhileConnecting = false;
        private void deviceFail(object sender, System.EventArgs e) {
            // While startupAsync awaits the scan, the failure is only recorded; startupAsync
            // raises HEADSET_FAILED after the scan ends. Otherwise, and only with a real
            // connector, the failure is reported at once. The else and the following if form one
            // else-if across the blank lines.
            if (waitingToConnect)  // sub task is still active
            {
                failedWhileConnecting = true;  // wait for tasks to stop
            }
            else

            if (connector != null)
            {
                DeviceEventArgs de = e as DeviceEventArgs;

                connector.Disconnect(); // so the next call will not require a driver restart

                // now send message and wait further instructions
                onStatusUpdate.Invoke(this, new HeadSetEventArgs(de.msg, HeadSetEventType.HEADSET_FAILED));
            }
        }

        /// <summary>
        /// event handler for device validation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void deviceValidating(object sender, System.EventArgs e) {

            InfoEventArgs msg = e as InfoEventArgs;
            // Passes the reader's validation text through unchanged as a VALIDATING event.
            onStatusUpdate.Invoke(this, new HeadSetEventArgs(msg.msg, HeadSetEventType.VALIDATING));
        }

        public void Dispose() {
            // The lock is taken around teardown only; SuppressFinalize runs after it is released.
            lock (lockObj) {
                Dispose(true);
            }
            GC.SuppressFinalize(this);
        }

        public virtual void Dispose(bool disposing) {
            if (disposed)
                return;
            // Set before teardown, so a second Dispose call returns at once even if the first one
            // threw partway.
            disposed = true;
            if (connector != null) {
                connector.Disconnect();
                connector.Dispose();
            }
            connector = null;
            if (connectorE != null) {
                connectorE.Dispose();
            }
            connectorE = null;
        }

        /// <summary>
        /// The capacity of 10 is only an initial size; the list grows by one with each info message
        /// and is never trimmed here.
        /// </summary>
        public List<String> infoMsgs = new List<string>(10);
        private void infoMsg(object sender, System.EventArgs e) {
            InfoEventArgs msg = e as InfoEventArgs;
            infoMsgs.Add(msg.msg);
            onStatusUpdate.Invoke(this, new HeadSetEventArgs(msg.msg, HeadSetEventType.INFO));

        }

        public DeviceType deviceType;
        MWreader connector;

        public ConnectorEmulator connectorE;

        public int autoDisconnect;
        public int replaySpeed;

        /// <summary>
        /// call connect component to find device
        /// </summary>
        /// <returns></returns>
        /// 

        public async System.Threading.Tasks.Task startupAsync() {

            String tryPort = null;
            // The new session is started before scanning, so the first samples after connect
            // belong to it.
            lastSampler.newSession();

            // COM3 is given as the initial value for portUsed; the value read back next may
            // instead be a port that deviceConnected saved earlier.
            XConfig.theConfig.addInitValue("portUsed", "COM3");

            tryPort = XConfig.theConfig["portUsed"];

            if (deviceType == DeviceType.HEADSET)
            {
                waitingToConnect = true;
                failedWhileConnecting = false;  // only this scan's failure is reported
                // The scan runs on a thread-pool task so the caller is not blocked. Its task id is
                // handed to the connector before awaiting.
                var t = System.Threading.Tasks.Task.Run(() => {
                    connector.ConnectScan(tryPort);
                });
                connector.connectScanTaskId = t.Id;
                await t;
            }
            else
            {
                // The emulator scan runs synchronously on the calling thread with a fixed port
                // name.
                connectorE.ConnectScan("COM3");
            }

            // After this point, failures go straight from deviceFail to listeners instead of being
            // deferred.
            waitingToConnect = false;

            if (failedWhileConnecting)
            {
                HeadSetEventArgs hea = new HeadSetEventArgs("failed while connecting", HeadSetEventType.HEADSET_FAILED);
                onStatusUpdate.Invoke(this, hea);

            }
        

        }



        public String port;
        public String classLabel;
        public Exception nkExcept;


    }
}
