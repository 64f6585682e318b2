/*
 * Drives a recording session from the main window. The connect button reads the data-source
 * choice, checks the formula and numeric parameters, opens the chosen loggers, and builds a
 * Headset plus an optional Grader. The headset's onStatusUpdate events are then marshalled onto
 * the UI thread. Each new sample is logged and graded, then drives either the picture game or the
 * chart and music control. Status events update labels and can end the session through
 * doDisconnect. Shared state sits in Headset's static lastSampler and lockObj, which sample
 * handling, graphing and reporting lock around; settings are saved through Defaults and XConfig
 * when the form closes.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics; 
 
using ErrorLog;
using MindWaveIF;
using RDparser;
using XMLconfigLib;
using SystemInfo;
using EEGlibrary; 

namespace EEG {
#pragma warning disable CA1416 // Validate platform compatibility
   public partial class EEGform: Form {
      /// <summary>
      /// Current session's device wrapper. It is null until the first connect, and after a
      /// disconnect it is disposed but not cleared.
      /// </summary>
      private Headset headset = null;
      /// <summary>
      /// Status text that grows by one dot per ValidatingHeadset event; doDisconnect resets it.
      /// </summary>
      string validating = " Startup ";
      /// <summary>
      /// Set first thing in FormClosing so late headset events return early instead of touching
      /// disposed controls.
      /// </summary>
      bool formClosing = false;

      public string versionNumber = "6.2";
      Grapher grapher = null;
      /// <summary>
      /// Counts OffHead events while the sampler reports the headset is off the head. More than 20
      /// ends the session, and only doDisconnect resets it.
      /// </summary>
      int offHeadCount = 0;
      SessionRept rept = null;
      public Color derivedColor; 
      public Boolean derivedPerformance;
      public Formula formula;
      public Sampler sampler;

      /// <summary>
      /// Parses and evaluates the Derived formula. It is reset on every connect and handed to the
      /// Headset.
      /// </summary>
      public Evaluator evaluator = new Evaluator();
      /// <summary>
      /// Index of the chosen performance variable, or -1. Clicking the same entry again toggles it
      /// back to -1.
      /// </summary>
      public int selectedPerfCurve = -1;
      public string audioFileName = "";
      public Defaults defaults = new Defaults();
      /// <summary>
      /// Keeps the user's chart picks so they survive setGraphBox clearing and refilling the list.
      /// </summary>
      private List<int> selectedGraphs = new List<int>(11); // Sample.variables indices

      /// <summary>
      /// Sum of finished pauses. Together with startPauseTime it is subtracted from wall time in
      /// timeRunning.
      /// </summary>
      TimeSpan totPauseTime; 
      DateTime startPauseTime;

      Bitmap connectedImg;
      Bitmap connecting1Img;
      Bitmap connecting2Img;
      Bitmap connecting3Img;
      Bitmap notConnectedImg;
      BlendImg blendImg;
      /// <summary>
      /// True only after gameSetup has an image and a formula; newSample drives the picture game
      /// only while it is set.
      /// </summary>
      bool gameIsOK;
      /// <summary>
      /// Three slots, holding the R, ARFF and CSV loggers in that order, any of which may be null.
      /// During log replay the whole array is null.
      /// </summary>
      Logger[] logger;
      Charter normChart; 
      Grader grader = null;
      public XConfig config;
      public bool didDisconnect = false;
      public bool didConnect;
      /// <summary>
      /// Set while setGraphBox refills the graph list, so the selection events it raises do not
      /// overwrite selectedGraphs.
      /// </summary>
      bool settingGraphSelections; 
      /// <summary>
      /// Unhandled-exception handlers are hooked before InitializeComponent so failures during
      /// setup are reported too. startUp runs last because it needs the designer controls.
      /// </summary>
      public EEGform() {
         //Exception Handler First Thread on the Stack
         AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(OnUnhandledException);
         System.Windows.Forms.Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(OnUnhandledThreadException);
         InitializeComponent();
         this.AutoScaleMode = AutoScaleMode.None;
         // Lets the form see key presses before the focused control, which EEGform_KeyPress uses
         // to set the class label.
         KeyPreview = true;
         startUp();
      }
      /// <summary>
      /// Copies the audio radio buttons and the reverse box onto the live grader; with no grader
      /// yet, connectToHeadset reads them instead. Only the off case acts at once, silencing
      /// current output.
      /// </summary>
      private void audioChanged(object sender, EventArgs e) {
         if (grader != null) {
            if (audioTone.Checked || audioFile.Checked || audioPink.Checked) {
               grader.audioIsOff = false;
            } else {
               grader.audioIsOff = true;
            }
            if (reverseVolCheckBox.Checked) {
               grader.reverseAudio = true;
            } else {
               grader.reverseAudio = false;
            }
            if (grader.audioIsOff) {
               grader.audioOff();
            }
         }
      }
      /// <summary>
      /// Serves as both connect and disconnect, chosen by the button text. On connect, every failed
      /// check returns before the button text changes, so the form stays idle.
      /// </summary>
      private void connectButton_Click(object sender, EventArgs e) {
         // Emulation is the fallback when no data-source button is checked.
         EEGlibrary.DeviceType deviceType = EEGlibrary.DeviceType.Emulation;
         if (replayLogOn.Checked) {
            deviceType = EEGlibrary.DeviceType.Log;
         } else if (emulationOn.Checked) {
            deviceType = EEGlibrary.DeviceType.Emulation;
         } else if (headsetOn.Checked) {
            deviceType = EEGlibrary.DeviceType.Headset;
         } else if (pipeOn.Checked) {
            deviceType = EEGlibrary.DeviceType.Network;
         }
         graphTitleLabel.Text = reptDateTime.Text = "";
         scoreBoxesOff();
         if (connectButton.Text != "connect") {
            doDisconnect(true);
            return;
         }
         didDisconnect = false;
         didConnect =  false; 
         evaluator.reset();
         bool testPerf = derivedPerformance;

         // as a matter of convenience, formulbox may have a formula in it even if box is not "checked"
         if (formulaBox.Text.Length > 0 && formulaBox.Text != " ") {
            testPerf = true; 
         }

         // save derived formulae test them, avail. in grapher or for use in performance test
         if (testPerf) {
            RDparser.RDError r;
            derivedColor = Color.Yellow;  // default noUse
            // A parse failure shows the parser's error and sends the user back to the parameters
            // page. A valid formula is saved and the saved list is redrawn.
            if (!evaluator.parse(formulaBox.Text, out r)) {
               showError("bad formula: " + r.ToString());
               mainTabControl.SelectedTab = parmPage;
               return;
            }
            formula.addFormula(formulaBox.Text);
            formulaRefresh();
         }
         // check for well-formed numerics
         double d;
         // Commas become dots before parsing. connectToHeadset repeats this with double.Parse,
         // which relies on these checks having passed.
         if (!double.TryParse(minTextBox.Text.Replace(',', '.'), out d)) {
            showError("invalid numeric in min  box: " + minTextBox.Text);
            return;
         }
         if (!double.TryParse(highTextBox.Text.Replace(',', '.'), out d)) {
            showError("invalid numeric in high box: " + highTextBox.Text);
            return;
         }
         if (!double.TryParse(intMinTextBox.Text.Replace(',', '.'), out d)) {
            showError("invalid numeric in interval min. box: " + intMinTextBox.Text);
            return;
         }

         // log processing
         if (deviceType != EEGlibrary.DeviceType.Log) {
            List<string> files = new List<string>(3);
            if (csvLog.Checked) {
               // Each checked format's file name is built from the picked path plus that logger's
               // suffix.
               files.Add(Logger.makeFileName(logFileLabel.Text, CSVlogger.suffix));
            }
            if (Rlog.Checked) {
               files.Add(Logger.makeFileName(logFileLabel.Text, Rlogger.suffix));
            }
            if (ARFFlog.Checked) {
               files.Add(Logger.makeFileName(logFileLabel.Text, ARFFlogger.suffix));
            }
            // emulation will write to fake (named pipe) if no pipe name given
            if (!logFileLabel.Text.Contains(DeviceEmulator.pipeName)) {
               foreach (string file in files) {
                  try {
                     // Opening and at once closing a StreamWriter proves each file can be created
                     // before the session starts. It also empties any existing file of that name.
                     using (new StreamWriter(file)) {
                     }
                  } catch (Exception ex) {
                     showError("err04 cannot write to file: " + file + " " + ex.Message);
                     return;
                  }
               }
            }
            // Example: a 3-minute baseline in a 35-minute session passes, while 20 of 35 exceeds
            // 17.5 and asks for confirmation.
            if (baselineLengthBox.Value > (decimal)0.5 * sessionLengthBox.Value) {
               string msg = "Baseline time is larger than half total session time: OK to continue?";
               MessageBoxButtons buttons = MessageBoxButtons.YesNo;
               DialogResult result;
               result = MessageBox.Show(msg, "verify timer settings", buttons);
               if (result == System.Windows.Forms.DialogResult.No) {
                  return;
               }
            }
            // This check runs after the baseline prompt; with both values at zero the prompt is
            // skipped because 0 > 0 is false, and this error shows.
            if (sessionLengthBox.Value <= 0) {
               showError("Session length is 0 -- no processing to do");
               return;
            }
         }
         // Replay needs an existing log, whereas other sources treat the label as the name for new
         // output files.
         if (deviceType == EEGlibrary.DeviceType.Log && !File.Exists(logFileLabel.Text)) {
            showError("cannot replay log: file does not exist");
            return;
         }
         if (deviceType != EEGlibrary.DeviceType.Log) {
            logger = new Logger[3];
            // Only the R logger records events. It writes them in this order: the formula if any,
            // the start event with the device type, then the baseline start.
            if (Rlog.Checked && !replayLogOn.Checked) {
               logger[0] = new Rlogger(logFileLabel.Text, logTitleBox.Text);
               if (!String.IsNullOrEmpty(formulaBox.Text)) {
                  logger[0].logEvent(Logger.logDeriveFormula, formulaBox.Text);
               }
               logger[0].logEvent(Logger.logStartEvent, deviceType.ToString());
               logger[0].logEvent(Logger.logBaselineStartEvent, "");
            } else {
               logger[0] = null;
            }
            if (ARFFlog.Checked) {
               logger[1] = new ARFFlogger(logFileLabel.Text, logTitleBox.Text);
            } else {
               logger[1] = null;
            }
            if (csvLog.Checked) {
               logger[2] = new CSVlogger(logFileLabel.Text, logTitleBox.Text);
            } else {
               logger[2] = null;
            }
         } else {
            logger = null;
         }

         // From here the button reads "disconnect", which the next click and timeRunning both
         // test.
         connectButton.Text = "disconnect";
         connectStatusLabel.Text = " Trying to connect to device ... ";
         if (deviceType == EEGlibrary.DeviceType.Headset || deviceType == EEGlibrary.DeviceType.Network) {
            connectPictureBox.Image = connecting1Img;
         }
         // The performance index, -1 when nothing is selected, goes to the Headset.
         // setUIafterConnect runs without waiting, since connectToHeadset is async void.
         int n = selectPerfBox.SelectedIndex;
         connectToHeadset(deviceType, n);
         setUIafterConnect();
      }
      /// <summary>
      /// Sets the signal bar and connection picture from the last sample. Emulation and replay show
      /// an empty bar and stop there, and the pipe source shows a full bar. A headset shows 200
      /// minus poorSignal, so poorSignal 0 fills the bar (maximum 200) and 200 empties it.
      /// </summary>
      private void connectStatus() {
         int signal = 200;
         if (emulationOn.Checked || replayLogOn.Checked) {
            signalStrength.Value = 0;
            return;
         } else if (pipeOn.Checked) {
            signalStrength.Value = signalStrength.Maximum;
         } else {
            signal = 200 - Headset.lastSampler.poorSignal;
            // Incrementing by the difference lands the bar on the new value: from 150 with
            // poorSignal 80, it steps by -30 to 120.
            signalStrength.Increment(signal - signalStrength.Value);
         }
         if (headset == null || headset.port == null) {
            signalStrength.Value = 0;
         }
         signalStrength.Refresh();
         // signal stays 200 for the pipe source, so only a headset reporting poorSignal 200
         // reaches this branch.
         if (signal == 0) {
            connectPictureBox.Image = connecting1Img;
         }
         // Off-head takes priority over a bad-signal report, and either one shows the connecting
         // picture.
         if (Headset.lastSampler.headSetOffHead) {
            connectStatusLabel.Text = " Headset is off head";
            connectPictureBox.Image = connecting1Img;
         } else if (Headset.lastSampler.signalIsBad()) {
            connectStatusLabel.Text = " Poor signal is headset switched on and fitted?";
            connectPictureBox.Image = connecting1Img;
         } else {
            connectStatusLabel.Text = " Signal is strong";
            connectPictureBox.Image = connectedImg;
         }
         connectStatusLabel.Refresh();
      }
      /// <summary>
      /// Builds the Headset for the chosen source, then sets the shared sampler's window, baseline
      /// state and grader. It subscribes to status events before startupAsync, so events raised
      /// once startup begins reach headSetEvent.
      /// </summary>
      private async void connectToHeadset(EEGlibrary.DeviceType deviceType, int perfIndx) {
         headset = new Headset(deviceType, logger, (int)sessionLengthBox.Value, evaluator, perfIndx, logFileLabel.Text, (int)replaySpeed.Value);
         // The window in seconds comes from the same counter that secsCntr_ValueChanged updates
         // during a session.
         Headset.lastSampler.windowSize = (int)secsCntr.Value;
         headset.classLabel = classBox.Text;

         if (deviceType != EEGlibrary.DeviceType.Log) {
            // A zero-minute baseline goes straight to performance, and the R log records the
            // baseline end at once.
            if (baselineLengthBox.Value > 0) {
               Headset.lastSampler.inBaseline = true;
            } else {
               Headset.lastSampler.inBaseline = false;
               if (logger != null && logger[0] != null)
                  logger[0].logEvent(Logger.logBaselineEndEvent, "");
            }
         } else {  // log replay always starts in baseline 
            Headset.lastSampler.inBaseline = true;
         }
         double min = double.Parse(minTextBox.Text.Replace(',', '.'));
         double high = double.Parse(highTextBox.Text.Replace(',', '.'));
         double intMin = double.Parse(intMinTextBox.Text.Replace(',', '.'));
         // A high value below min is lifted to min and written back with two decimals: min 2 with
         // high 1.5 gives high 2.00.
         if (high < min) {
            high = min;
            highTextBox.Text = min.ToString("f2");
         }
         // A grader exists only when a performance variable is chosen. Any previous grader is
         // disposed first, and the new one is attached to the sampler.
         if (selectPerfBox.SelectedIndex >= 0) {
            if (grader != null) {
               grader.Dispose();
            }
            grader = new Grader(selectPerfBox.SelectedIndex, min, high, intMin, perfDefaultBox.Checked, reverseVolCheckBox.Checked, audioOff.Checked, Headset.lastSampler);
            Headset.lastSampler.grader = grader;
            // A missing audio file falls back to the tone after a warning. The off choice needs no
            // call here, since the grader already received audioOff.Checked.
            if (audioFile.Checked) {
               if (!File.Exists(audioFileName)) {
                  MessageBox.Show("audio file " + audioFileName + " does not exist. Using tone.");
                  grader.setAudioTone();
               } else {
                  grader.setAudioFile(audioFileName);
               }
            } else if (audioTone.Checked) {
               grader.setAudioTone();
            } else if (audioPink.Checked) {
               grader.setAudioPink();
            }
         }

         headset.onStatusUpdate += headSetEvent;
         Task task = headset.startupAsync(); 
         // nkExcept is looked at once, before the await, and only changes the device label.
         if (headset.nkExcept != null) {
            currentDeviceLabel.Text = "Exception: waiting for callback"; 
         }
         await task;
      }
      private void copyButton_Click(object sender, EventArgs e) {
         if (rept != null)
            rept.copyToClipbord(graphTitleLabel.Text, reptTitleBox.Text);
      }
      /// <summary>
      /// Does nothing without a selection; otherwise it removes the saved formula and redraws the
      /// list.
      /// </summary>
      private void deleteFormulaButton_Click(object sender, EventArgs e) {
         if (useFormulaBox.SelectedItem == null) {
            return;
         }

         formula.deleteFormula((string)useFormulaBox.SelectedItem);
         formulaRefresh();
      }
      private void disconnectError(string msg) {
         if (msg != null) {
            System.Windows.Forms.MessageBox.Show(msg, "Disconnected");
         }
      }
      /// <summary>
      /// Releases the headset, silences audio and disposes every logger, reporting a logger failure
      /// instead of throwing. Both doDisconnect and form closing call it.
      /// </summary>
      public void disposeAll() {
         if (headset != null)
            headset.Dispose();
         if (grader != null)
            grader.audioOff();
         try {
            if (logger != null) {
               foreach (Logger l in logger) {
                  if (l != null)
                     l.Dispose();
               }
            }
         } catch (Exception ex) {
            showError("err05 logger failed: " + ex.Message);
         }
      }
      /// <summary>
      /// Ends a session once: didDisconnect makes repeat calls return at once until the next
      /// connect clears it. It stamps the graph title with the session span, stops the emulator,
      /// resets music and the grader, disposes resources and restores the idle UI. msg is shown
      /// only for abnormal disconnects.
      /// </summary>
      public void doDisconnect(bool normalDisconnect = true, string msg = null, bool makeSound = true) {
         if (didDisconnect)
            return;  // ignore 2nd calls
         connectPictureBox.Image = notConnectedImg;
         if (makeSound) {
            System.Media.SystemSounds.Hand.Play();
         }
         Application.DoEvents();// give some time to grapher to get the last sound out
         didDisconnect = true;  // prevent BeginInvoke action from attempting another disconnect
         if (grader != null)
            grader.audioOff();
         if (!normalDisconnect) {
            disconnectError(msg);
         }
         // Pause bookkeeping, validation text, off-head counting and the game flag all restart for
         // the next session.
         totPauseTime=new TimeSpan();
         Headset.pausing=false;
         validating = " Attempting to connect... ";
         offHeadCount = 0;
         gameIsOK = false;
         if (headset != null) {
            headset.disconnectTime = DateTime.Now;
            // Hardware sources get a connect-to-disconnect title only if they actually connected.
            // Other sources use the emulator's own start and end text, and the emulator is told to
            // stop.
            if (headset.deviceType == EEGlibrary.DeviceType.Headset || headset.deviceType == EEGlibrary.DeviceType.Network) {
               if (headset.connected) {
                  setGraphTitle(headset.connectTime.ToShortDateString() + " "
                             + headset.connectTime.ToShortTimeString() + "  ----  " + "\n" + headset.disconnectTime.ToShortDateString() + " "
                             + headset.disconnectTime.ToShortTimeString());
               }
            } else if (headset.connectorE != null) {
               DeviceEmulator emul = headset.connectorE.deviceEmul;
               setGraphTitle(emul.startupInfo + "  ----  " + "\n" + emul.endInfo);
               emul.stop = true;
            }
         }

         this.chorusCntl.reset();

         if (grader != null) {
            grader.Disconnect();
         }
         disposeAll();
         setUIafterDisconnect();
      }
      private void EEGform_FormClosing(object sender, FormClosingEventArgs e) {
         formClosing = true; // set prior to the activities that set off events, since those events are independent threads
         // nonpolling events may come in after the event after a close, even after the headset has been disposed. 

         defaults.saveSettings(this, config);
         // Saving happens before config is disposed, so the form settings and music parameters
         // still have somewhere to go.
         chorusCntl.saveParms(config);
         disposeAll();
         if (grader != null)
            grader.Dispose(); // prior to end to ensure audio closed
         config.Dispose();  // closes file; 
         try {
            // Teardown errors from the shared reader are swallowed so closing always completes.
            MWreader.dispose();
         } catch { }
      }
      /// <summary>
      /// During a live session, any typed key becomes the class label stamped on the following log
      /// rows; during replay keys are ignored.
      /// </summary>
      private void EEGform_KeyPress(object sender, KeyPressEventArgs e) {
         if (headset != null && headset.connected && !replayLogOn.Checked) {
            classBox.Text = e.KeyChar.ToString();
            headset.classLabel = classBox.Text;
         }
      }
      /// <summary>
      /// Rebuilds the saved-formula list from Formula.formulae.
      /// </summary>
      private void formulaRefresh() {
         useFormulaBox.Items.Clear();
         foreach (string s in formula.formulae) {
            useFormulaBox.Items.Add(s);
         }
      }
      /// <summary>
      /// Prepares the picture game: on first use it loads a target image through the file dialog,
      /// shows it, and requires a non-blank formula. It returns false, leaving gameIsOK false, if
      /// the dialog is cancelled or the image fails to load. A blank formula also returns false and
      /// ends any session without a sound.
      /// </summary>
      private bool gameSetup() {
         gameIsOK = false;
         if (blendImg == null) {
            blendImg = new BlendImg();
         }

         imgProgressBar.Value = 0;
         formulaLabel.Text = formulaBox.Text;  // for reference
         if (blendImg.target == null) {
            openFileDialog1.FileName = "image.jpg";
            openFileDialog1.Title = "Pick an image";
            if (openFileDialog1.ShowDialog() != DialogResult.OK) {
               return false;
            }
            try {
               blendImg.target = (Bitmap)System.Drawing.Image.FromFile(openFileDialog1.FileName);
            } catch (Exception ex) {
               showError("err06 image file cannot be loaded: " + ex.Message);
               return false;
            }
            targetImgLabel.Text = Path.GetFileName(openFileDialog1.FileName);
         }
         gamePictureBox.Image = blendImg.target;
         if (formulaBox.Text.Length == 0 || formulaBox.Text == " ") {
            showError("submit a Derived formula");
            doDisconnect(true, null, false);
            return false;
         }
         gameIsOK = true;
         return true;
      }
      /// <summary>
      /// The score boxes show only for the performance graph, and every type change redraws.
      /// </summary>
      private void graphTypeChanged(object sender, EventArgs e) {
         if (performanceButton.Checked) {
            setScoreBox();
         } else {
            scoreBoxesOff();
         }
         showGraph();
      }
      /// <summary>
      /// Entry point for headset status events, which can arrive from other threads. It drops
      /// events while closing, before a headset exists, or before the tab control is created.
      /// Otherwise the handling runs on the UI thread.
      /// </summary>
      public void headSetEvent(Object sender, HeadSetEventArgs e) {
         if (formClosing)
            return;
         if (headset == null)
            return;
         if (!mainTabControl.Created)
            return;
         if (mainTabControl.InvokeRequired) {
            // this line added because new sample causes a lot (8! pileup on this queue 
            // since rest of event involves screen ui, slow it down a bit on this end 
            // The main tabControl object is  known to exist at this state is that the form was "shown" (which caused the connect ) to occur.
            try {
               if (e.eventType == HeadSetEventType.NewSample) {  // new sample line every half second; status every 3 secs. 
                  mainTabControl.Invoke(new Action(() => {
                     newSample(e);
                  }));
               }
               // Every event, samples included, also goes through headsetEventHandler, so a sample
               // is first processed by newSample and then updates status.
               mainTabControl.Invoke(new Action(() => {
                  headsetEventHandler(e);
               }));
            } catch (Exception ex) {
               // this can occur when object is shutting down; cannot close forms within a close event.
               if (!formClosing)
                  ErrorLogger.log("headset event--" + ex.Message);
            }
         } else {
            // On the UI thread only the status handler runs; newSample is not called on this path.
            headsetEventHandler(e);
         }
      }
      /// <summary>
      /// Updates status labels for one event and decides whether the session must end. After a
      /// disconnect it only stops the grader. Shutdown comes from the running time reaching
      /// autoDisconnect, too many bad samples, a prolonged off-head state, an unexpected
      /// disconnection or a failed connect.
      /// </summary>
      private void headsetEventHandler(HeadSetEventArgs e) {
         if (didDisconnect) {
            if (grader != null)
               grader.Disconnect();
            return;
         }
         string modalMsg = null;
         bool shutDown = false;
         statusLabel.Text = e.msg;
         bool logMode = false;
         if (headset != null && headset.deviceType != EEGlibrary.DeviceType.Log) {
            if (headset.connectTime != DateTime.MinValue && // n/a while emul. connecting.
                headset.autoDisconnect != 0) {
               // Reaching the time limit ends the session as a normal disconnect with no message
               // box, because logMode is set.
               if (timeRunning().TotalMinutes >= headset.autoDisconnect) {
                  // time-out is set to produce a graph (orig. design purpose)
                  modalMsg = null;
                  shutDown = true;
                  statusLabel.Text = "auto disconnect";
                  logMode = true; // bypass some log processing steps
               }
            }
         }
         connectStatus();
         switch (e.eventType) {
         case HeadSetEventType.NewSample: {
               if (!Headset.pausing)
                  statusBoxUpdate();
               break;
            }
         case HeadSetEventType.NewStatus: {
               if (!Headset.pausing)
                  statusBoxUpdate();
               // Fires when there are more than 10 bad samples and good divided by bad is below
               // 0.1; for example, 4 good with 50 bad shuts the session down.
               if (Headset.lastSampler != null && Headset.lastSampler.badSamples > 10
                   && Headset.lastSampler.goodSamples / Headset.lastSampler.badSamples < 0.1) {
                  modalMsg = "Headset connection strength is too weak: shutting down" + Environment.NewLine + "Too Many Bad Samples Event";
                  shutDown = true;
               }
               break;
            }
         case HeadSetEventType.Connected: {
               if (emulationOn.Checked) {
                  connectStatusLabel.Text = "EMULATION";
                  statusLabel.Text = "emulating a headset";
                  currentDeviceLabel.Text = statusLabel.Text;
               } else if (replayLogOn.Checked) {
                  string file = Path.GetFileName(logFileLabel.Text);
                  connectStatusLabel.Text = "REPLAY LOG";
                  statusLabel.Text = "replaying " + file;
                  currentDeviceLabel.Text = statusLabel.Text;
               } else if (pipeOn.Checked) {
                  connectStatusLabel.Text = "ExPipe";
                  statusLabel.Text = "Reading from NexPipe";
                  currentDeviceLabel.Text = statusLabel.Text;
               } else {
                  connectStatusLabel.Text = "Headset Connected on " + headset.port;
                  currentDeviceLabel.Text = connectStatusLabel.Text;
                  connectPictureBox.Image = connectedImg;
                  didConnect = true;
               }
               // connectTime is set only on the first Connected event, so later ones do not
               // restart the clock. disconnectTime starts equal to it.
               if (headset.connectTime == DateTime.MinValue) {
                  headset.connectTime = headset.disconnectTime = DateTime.Now;
               }
               // in case the formula has new variable names in it, also allow switching between devices 
               setGraphBox();
               break;
            }
         case HeadSetEventType.OffHead: {
               connectPictureBox.Image = connecting2Img;
               // Only events while the sampler still reports off-head are counted, and the count
               // is not reset when the headset is back on.
               if (Headset.lastSampler.headSetOffHead) {
                  offHeadCount++;
                  if (offHeadCount > 20) {
                     modalMsg = "Headset appears to be off head: shutting down" + Environment.NewLine + "Headset Off Head Event";
                     shutDown = true;
                  }
               }
               break;
            }
         case HeadSetEventType.Disconnected: {
               modalMsg = "Unexpected disconnection: " + e.msg;
               shutDown = true;
               break;
            }
         case HeadSetEventType.ConnectFailed: {
               modalMsg = "Failed to connect: " + e.msg;
               shutDown = true;
               break;
            }
         case HeadSetEventType.ValidatingHeadset: {
               // The first event sets the validating text, and each later one adds a dot as a
               // progress sign.
               if (validating.Contains("Validating")) {
                  validating += ".";
               } else {
                  validating = "Validating headset (takes a few seconds)";
               }
               connectStatusLabel.Text = validating;
               break;
            }
         default: {
               if (emulationOn.Checked) {
                  connectStatusLabel.Text = "EMULATION--" + e.msg;
               } else if (replayLogOn.Checked) {
                  connectStatusLabel.Text = "LOG REPLAY--" + e.msg;
               } else if (pipeOn.Checked) {
                  connectStatusLabel.Text = "NexPipe--" + e.msg;
               } else {
                  connectStatusLabel.Text = e.msg;
               }
               break;
            }
         }
         // Emulation and replay always count as normal disconnects and skip the headset's info
         // messages.
         if (emulationOn.Checked || replayLogOn.Checked) {
            logMode = true;
         } // produce something for the user to see if things are not working
         // For live sources, messages collected by the headset are appended under its lock so they
         // appear with any shutdown message.
         if (!logMode) {
            lock (Headset.lockObj) {
               foreach (string msg in headset.infoMsgs) {
                  modalMsg += Environment.NewLine + msg;
               }
			}
         }
         if (shutDown) {
            // normalDisconnect is logMode, so live-source shutdowns show a Disconnected box unless
            // the timer caused them.
            doDisconnect(normalDisconnect: logMode, msg: modalMsg, makeSound: true);
         }
         connectStatusLabel.Refresh();
      }
      /// <summary>
      /// The chosen path need not exist, since it names files to be created; its text becomes the
      /// base for all log file names.
      /// </summary>
      private void logFileButton_Click(object sender, EventArgs e) {
         openFileDialog1.Title = "Name a log file";
         openFileDialog1.FileName = "";
         openFileDialog1.CheckFileExists = false;
         openFileDialog1.Filter = null;
         if (openFileDialog1.ShowDialog() == DialogResult.OK) {
            logFileLabel.Text = openFileDialog1.FileName;
         }
      }
      /// <summary>
      /// Limits the dialog to existing .wav files, keeping the full path but showing only the file
      /// name.
      /// </summary>
      private void pickAudioFileButton_Click(object sender, EventArgs e) {
         openFileDialog1.Title = "Pick a Wave File for audio";
         openFileDialog1.FileName = "";
         openFileDialog1.Filter = "Wave Files (*.wav)|*.wav";
         openFileDialog1.CheckFileExists = true;
         if (openFileDialog1.ShowDialog() == DialogResult.OK) {
            audioFileName = openFileDialog1.FileName;
            audioFileLabel.Text = Path.GetFileName(audioFileName);
         }
      }
      /// <summary>
      /// Writes one sample to each open logger, appending * to the class label for baseline rows,
      /// so class X is logged as X* during baseline. When the baseline ends, the R logger first
      /// writes the baseline-end event. Returns true when there are no loggers, and false on the
      /// first write failure, which makes newSample disconnect.
      /// </summary>
      private bool logSample(double[] data, bool endBaseline) {
         if (logger == null)
            return true;
         if (logger[0] != null & endBaseline)
            logger[0].logEvent(Logger.logBaselineEndEvent, "");
         foreach (EEGlibrary.Logger l in logger) {
            try {
               if (l != null) {
                  if (Headset.lastSampler.inBaseline)
                     l.logSample(data, classBox.Text + "*");
                  else
                     l.logSample(data, classBox.Text);
               }
            } catch (Exception ex) {
               MessageBox.Show("err07 cannot write to log: " + ex.Message);
               return false;
            }
         }
         return true;
      }
      /// <summary>
      /// Handles one sample on the UI thread under Headset.lockObj. It enables summary graph types
      /// as data arrives, ends the baseline on time, and logs and grades the sample. It then
      /// updates either the picture game or the music control and chart, returning false only when
      /// logging fails.
      /// </summary>
      public bool newSample(EEGlibrary.HeadSetEventArgs e) {
         if (formClosing)
            return true;
         if (headset == null || Headset.lastSampler == null) {
            return true;  // whack a mole callback after a reset?
         }
         if (Headset.pausing)
            return true;

         lock (Headset.lockObj) {
            currentClassLabel.Text = headset.classLabel;
            // Baseline and performance averages become selectable once each has samples; ratio and
            // difference need both.
            if (Headset.lastSampler.baseSamples > 0)
               baselineAvg.Enabled = true;
            if (Headset.lastSampler.perfSamples > 0)
               perfAvg.Enabled = true;
            if (Headset.lastSampler.baseSamples > 0 && Headset.lastSampler.perfSamples > 0) {
               ratioAvg.Enabled = true;
               diffAvg.Enabled = true;
            }
            bool endBaseline = false;
            // The baseline ends on the pause-adjusted clock. With a 3-minute baseline, the first
            // sample at or after 3.0 running minutes switches to performance and plays a sound.
            // Replay is not ended here.
            if (Headset.lastSampler.inBaseline && headset.deviceType != EEGlibrary.DeviceType.Log) {
               TimeSpan elapsed = timeRunning();
               if (elapsed.TotalMinutes >= (double)baselineLengthBox.Value) {
                  endBaseline = true;
                  Headset.lastSampler.inBaseline = false;
                  System.Media.SystemSounds.Asterisk.Play();
               }
            }
            if (!logSample(e.data, endBaseline)) {
               doDisconnect(normalDisconnect: false, msg: "log failed");
               return false;
            }
            // NaN normed values are not graded.
            if (grader != null && !double.IsNaN(e.normedY)) {
               grader.gradeSample(e.normedY, Headset.lastSampler.inBaseline);
               statusBoxUpdate();
            }
            // Any non-headset source puts the emulator's startup text in the graph title; the
            // null-conditional access covers a missing connectorE.
            if (headset.deviceType != EEGlibrary.DeviceType.Headset) {
               DeviceEmulator emul = headset?.connectorE?.deviceEmul;
               setGraphTitle("startup: " + emul?.startupInfo);
            }
            // The picture game runs only while its tab is showing and set up, and it returns
            // before any charting.
            if (mainTabControl.SelectedTab == gamesPage && gameTabControl.SelectedTab == picturePage && gameIsOK) {
               // Without a grader, the game level is the normalized last formula value. For
               // example, p = 0.372 sets the bar to 38 and blends the image at 0.372.
               double p = evaluator.normal(evaluator.last);
               if (grader != null) { // game is on performance data
                  p = grader.lastYToPercent(); // NOTE: completely flattens variation on low end. Assumes all responses typically exceed the baseline.
               }
               imgProgressBar.Value = (int)Math.Ceiling(p * 100);
               gamePictureBox.Image = blendImg.matrixBlend(p);
               return true;
            }
            // not playing a game, support charts and resources
            // just graph these; lastSampler occassionaly blows up in graph-- going to spare computing cycle to copy the data here by name
            double[] valueScale = new double[e.normData.Length - 1];
            for (int i = 1; i < e.normData.Length; i++) { // normed[0] is Y
               double d = e.normData[i];
               valueScale[i - 1] = double.IsNaN(d) ? 0 : d;
            }
            // Music is only fed while it is on. showGraph then returns early unless the graph tab
            // is selected.
            if (chorusCntl.musicIsOn) {
               chorusCntl.turnOnVolume();
               chorusCntl.setStrengths(valueScale);
            }
            showGraph();
            return true;
         }
      }
      /// <summary>
      /// Reports any unhandled exception with a dialog giving the error log path, then logs its
      /// message.
      /// </summary>
      private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs args) {
         Exception e = (Exception)args.ExceptionObject;
         MessageBox.Show("Unhandled Exception in application: Please email the log file " + Environment.NewLine + ErrorLogger.logPath + Environment.NewLine + "to support@neuro.example");
         ErrorLogger.log("Unhandled exception--m01--" + e.Message, makeSound: true);
      }
      /// <summary>
      /// Gives the same report for exceptions raised on the Windows Forms UI thread.
      /// </summary>
      private void OnUnhandledThreadException(object sender, System.Threading.ThreadExceptionEventArgs args) {
         Exception e = args.Exception;
         MessageBox.Show("Unhandled Exception in application: Please email the log file " + Environment.NewLine + ErrorLogger.logPath + Environment.NewLine + "to support@neuro.example");
         ErrorLogger.log("Unhandled exception--m01--" + e.Message, makeSound: true);
      }
      /// <summary>
      /// Toggles pausing. Pause records its start time, sets the shared pausing flag that sample
      /// and status handling honor, and silences audio; during replay it also re-enables only the
      /// replay speed. Resume adds the pause length, applies the replay speed to any emulator,
      /// locks the source group and shows the graph.
      /// </summary>
      private void pauseButton_Click(object sender, EventArgs e) {
         if (pauseButton.Text == "pause") {
            pauseButton.Text = "resume";
            startPauseTime = DateTime.Now;
            Headset.pausing = true;
            if (grader != null)
               grader.audioOff();
            if (replayLogOn.Checked) {
               emulationGroup.Enabled = true;
               emulationOn.Enabled = false;
               headsetOn.Enabled = false;
               pipeOn.Enabled = false;
               replaySpeed.Enabled = true;
            }

         }else {
            pauseButton.Text = "pause";
            // Two pauses of 30 s and 45 s leave 75 s here, which timeRunning subtracts.
            totPauseTime+=(DateTime.Now - startPauseTime);
            if (headset != null && headset.connectorE != null && headset.connectorE.deviceEmul != null) {
               headset.connectorE.deviceEmul.replaySpeed = (int)replaySpeed.Value;
            }
            emulationGroup.Enabled = false;
            mainTabControl.SelectedTab = graphPage;
            Headset.pausing = false;
         }
      }
      /// <summary>
      /// Clearing blendImg makes gameSetup ask for a new image.
      /// </summary>
      private void pickImgFileButton_Click(object sender, EventArgs e) {
         blendImg = null;
         gameSetup();
      }
      /// <summary>
      /// Opens the help resource matching the checked radio button through shell execution, showing
      /// any failure instead of throwing.
      /// </summary>
      private void resourceButtonClick(object sender, EventArgs e) {
         string url=null; 
         if (usersGuideButton.Checked) {
            url = "https://docs.neuro.example/users-guide";
         } else if (latestVersionButton.Checked) {
            url = "https://www.neuro.example/latest-version";
         } else if (videoButton.Checked) {
            url = "https://video.neuro.example/intro";
         }
         if (url != null) {
            try {
               Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
            } catch (Exception ex) {
               System.Windows.Forms.MessageBox.Show("err03 resource error: " + ex.Message);
            }
         }
      }
      private void scoreBoxesOff() {
         baseScoreBox.Visible = false;
         perfScoreBox.Visible = false;
         baseScoreLabel.Visible = false;
         perfScoreLabel.Visible = false;
      }
      private void secsCntr_ValueChanged(object sender, EventArgs e) {
         // emulation may not have set up lastSampler -- only check for null in case of Exception
         if (Headset.lastSampler != null) {
            Headset.lastSampler.windowSize = (int)secsCntr.Value;
            showGraph();
         }
      }
      /// <summary>
      /// User edits rebuild selectedGraphs by mapping each selected entry back to its index in
      /// Sample.variables, since the list may omit variables. Refills by setGraphBox leave it
      /// alone.
      /// </summary>
      private void selectGraphBox_SelectedIndexChanged(object sender, EventArgs e) {
         if (!settingGraphSelections) {
            selectedGraphs.Clear();
            foreach (int i in selectGraphBox.SelectedIndices) {
               selectedGraphs.Add(Sample.variables.IndexOf((string)selectGraphBox.Items[i]));
            }
         }
         showGraph();
      }
      /// <summary>
      /// Picking the same variable twice deselects it and clears the performance choice. Any other
      /// pick is recorded, noting whether it is Derived.
      /// </summary>
      private void selectPerfBox_SelectedIndexChanged(object sender, EventArgs e) {
         if (selectPerfBox.SelectedIndex == -1) {
            return; // not probable
         }

         scoreBoxesOff();
         if (selectedPerfCurve == selectPerfBox.SelectedIndex) {
            derivedPerformance = false;
            selectedPerfCurve = -1;
            selectPerfBox.ClearSelected();
         } else {
            selectedPerfCurve = selectPerfBox.SelectedIndex;
            if (selectPerfBox.SelectedItems.Contains("Derived")) {
               derivedPerformance = true;
            } else {
               derivedPerformance = false;
            }
         }
      }
      /// <summary>
      /// Rebuilds the graph list, hiding Blink when the headset has blink detection off and Derived
      /// when the formula box is empty. A row is preselected if it is the performance variable or
      /// was picked before, so choices carry across rebuilds.
      /// </summary>
      private void setGraphBox() {
         List<string> skip = new List<string>(2);
         if (headset != null) {
            if (!headset.blinkDetectionEnabled) {
               skip.Add("Blink");
            }
         }
         if (formulaBox.Text == "") {
            skip.Add("Derived");
         }
         settingGraphSelections = true;
         selectGraphBox.Items.Clear();
         for (int i = 0; i < Sample.variables.Count; i++) {
            string v = Sample.variables[i];
            if (!skip.Contains(v)) {
               int row = selectGraphBox.Items.Add(v);
               if (selectPerfBox.SelectedItems.Contains(v)) {
                  selectGraphBox.SelectedIndices.Add(row);
               } else if (selectedGraphs.Contains(i)) {
                  selectGraphBox.SelectedIndices.Add(row);
               }
            }
         }
         settingGraphSelections = false; 
      }
      private void setGraphTitle(String title) {
         graphTitleLabel.Text = title;
      }
      /// <summary>
      /// Fills the baseline and performance score boxes from the grader's pass counts and the
      /// sampler's stats for the chosen variable. It hides them when there is no sampler or grader,
      /// or when the grader was built for another variable. For example, 30 passed and 10 failed
      /// gives 75%.
      /// </summary>
      private void setScoreBox() {
         if (Headset.lastSampler == null || grader == null || selectPerfBox.SelectedIndex != grader.perfIndx) {
            scoreBoxesOff();
            return; // this will crash if user has changed selection
         }
         int perfIndx = selectPerfBox.SelectedIndex;
         double passed = 0;
         if (Headset.lastSampler.baseSamples > 0) {
            passed = (double)grader.basePassed / (grader.baseFailed + grader.basePassed) * 100d;
            setScoreBox(Headset.lastSampler.baselineData[perfIndx], baseScoreBox, passed, 0);  // baseline has no intervals
            baseScoreBox.Visible = true;
            baseScoreLabel.Visible = true;
         }
         if (Headset.lastSampler.perfSamples > 0) {
            passed = (double)grader.perfPassed / (grader.perfFailed + grader.perfPassed) * 100d;
            setScoreBox(Headset.lastSampler.performanceData[perfIndx], perfScoreBox, passed, grader.bestIntervalEndTime, grader.bestInterval);
            perfScoreBox.Visible = true;
            perfScoreLabel.Visible = true;
         }
      }
      /// <summary>
      /// Formats one stats box, switching means above 1000 to scientific notation, so 12345.6 shows
      /// as 1.235E+004. Best-interval lines appear only when bestInterval is positive, with the end
      /// time cut to whole seconds, so 95400 becomes 95.
      /// </summary>
      private void setScoreBox(Stats stats, RichTextBox box, double passed, int intervalEndTime, int bestInterval = 0) {
         string formatStr = "f2";
         if (stats.mean > 1000) {
            formatStr = "E3";
         }
         string textStr = "passed: " + passed.ToString("f0") + "%" + Environment.NewLine + "min: " + stats.min.ToString(formatStr) + Environment.NewLine + "avg: " + stats.mean.ToString(formatStr) + Environment.NewLine
                     + "max: " + stats.max.ToString(formatStr) + Environment.NewLine + "sd: " + stats.stdDev().ToString(formatStr) + Environment.NewLine + "n: " + stats.n.ToString("f0") + Environment.NewLine;
         if (bestInterval > 0) {
            int secs = intervalEndTime / 1000; // the interval computation in grader used ms intervals, AND doesn't call sample intervals
            textStr = textStr + Environment.NewLine + string.Format("best interval: + {0}", bestInterval)
                                + Environment.NewLine + "best interval end: " + string.Format("{0}", secs)
                                + " secs";
         }
         box.Text = textStr;
         box.Refresh();
      }
      /// <summary>
      /// Locks the parameter controls for the session and moves from the parameters page to the
      /// graph. It resets the summary graph types, which newSample re-enables, and the pause state,
      /// and hides every audio choice except on and off. With no performance variable, the
      /// performance graph is disabled and history is selected instead.
      /// </summary>
      private void setUIafterConnect() {
         if (mainTabControl.SelectedTab == parmPage) {
            mainTabControl.SelectedTab = graphPage;
         }
         emulationGroup.Enabled = false;
         logGroupBox.Enabled = false;
         formulaGroup.Enabled = false;
         pickImgFileButton.Enabled = false;
         selectPerfBox.Enabled = false;
         perfTestBox.Enabled = false;
         baselineLengthBox.Enabled = false;
         sessionLengthBox.Enabled = false;

         baselineAvg.Enabled = false;
         baselineAvg.Checked = false;
         perfAvg.Enabled = false;
         perfAvg.Checked = false;
         ratioAvg.Enabled = false;
         ratioAvg.Checked = false;
         diffAvg.Enabled = false;
         diffAvg.Checked = false;

         pauseButton.Enabled = true;
         pauseButton.Text = "pause";
         Headset.pausing = false;
         totPauseTime = new TimeSpan();
         if (selectPerfBox.SelectedIndex < 0) {
            performanceButton.Enabled = false;
            if (performanceButton.Checked) {
               performanceButton.Checked = false;
               historyButton.Checked = true;
            }
         }
         audioTone.Text = "on";
         audioFile.Visible = false;
         audioPink.Visible = false;

         connectButton.Refresh();
         sampleStatusBox.Clear();
         baseScoreBox.Clear();
      }
      /// <summary>
      /// Restores the idle UI: re-enables the parameter and source controls, resets labels, the
      /// signal bar and the picture. It also copies the graph title into the report timestamp.
      /// </summary>
      private void setUIafterDisconnect() {
         // just in case pickImgFile got called and changed it -- note: pickImg calls game setup as in an infinite loop
         setGraphBox();
         connectStatusLabel.Text = "disconnected";
         currentDeviceLabel.Text = "";
         connectButton.Text = "connect";
         emulationGroup.Enabled = true;
         emulationOn.Enabled = true;
         headsetOn.Enabled = true;
         pipeOn.Enabled = true;
         logGroupBox.Enabled = true;
         formulaGroup.Enabled = true;
         pickImgFileButton.Enabled = true;
         selectPerfBox.Enabled = true;
         perfTestBox.Enabled = true;
         performanceButton.Enabled = true;
         baselineLengthBox.Enabled = true;
         sessionLengthBox.Enabled = true;

         pauseButton.Enabled = false;
         statusLabel.Text = "ready";
         signalStrength.Value = 0;
         connectPictureBox.Image = notConnectedImg;
         // time stamp the current graph, if any, to be added to rept
         reptDateTime.Text = graphTitleLabel.Text;
         statusLabel.Text = "disconnected";
         audioTone.Text = "tone";
         audioFile.Visible = true;
         audioPink.Visible = true;
         Refresh();
      }
      /// <summary>
      /// Beeps, then shows a modal message.
      /// </summary>
      private void showError(string msg) {
         System.Media.SystemSounds.Beep.Play();
         System.Windows.Forms.MessageBox.Show(msg);
      }
      /// <summary>
      /// Redraws the chart only when a sampler exists and the graph tab is showing. Selected names
      /// are collected, the grapher is reset with them, and drawing happens under Headset.lockObj.
      /// The first checked type in the chain wins, and the curve and block views need at least one
      /// variable selected.
      /// </summary>
      private void showGraph() {
         if (Headset.lastSampler == null) {
            return;
         } else {
             if (mainTabControl.SelectedTab != graphPage) {
               return;
            } else {
               List<string> selectGraphs = new List<string>(selectGraphBox.Items.Count);
               for (int i = 0; i < selectGraphBox.Items.Count; i++) {
                  if (selectGraphBox.GetSelected(i)) {
                     selectGraphs.Add((string)selectGraphBox.Items[i]);
                  }
               }
               grapher.init(selectGraphs);
               lock (Headset.lockObj) {
                  if (lastSampleButton.Checked && selectGraphs.Count > 0) {
                     grapher.graphBlocks(Headset.lastSampler, Sample.derivedIndx, grader);
                  } else if (historyButton.Checked && selectGraphs.Count > 0) {
                     grapher.graphCurves(Headset.lastSampler, Sample.derivedIndx, grader);
                  } else if (baselineAvg.Checked) {
                     grapher.graphSummary(Headset.lastSampler, Grapher.SummaryType.BASE);
                  } else if (perfAvg.Checked) {
                     grapher.graphSummary(Headset.lastSampler, Grapher.SummaryType.PERF);
                  } else if (ratioAvg.Checked) {
                     grapher.graphSummary(Headset.lastSampler, Grapher.SummaryType.RATIO);
                  } else if (diffAvg.Checked) {
                     grapher.graphSummary(Headset.lastSampler, Grapher.SummaryType.DIFF);
                  } else if (performanceButton.Checked && grader != null
                             && grader.perfIndx == selectPerfBox.SelectedIndex) {
                     setScoreBox();
                     string text = Sample.variables[selectPerfBox.SelectedIndex];
                     // For Derived, the formula is added to the title, cut at the first # unless
                     // it is the first character.
                     if (selectPerfBox.SelectedIndex == Sample.derivedIndx) {
                        text += "\n" + formulaBox.Text;
                        int hashIndex = text.IndexOf('#'); // blocks comments
                        if (hashIndex > 0) {
                           text = text.Substring(0, hashIndex);
                        }
                     }
                     grapher.graphBox(Headset.lastSampler, grader, text);
                  }
               }
            }
         }
      }
      /// <summary>
      /// Loads config and defaults, fills both variable lists, sets up double-buffered painting,
      /// the chart, the grapher and saved formulas, and loads the status images. It then restores
      /// saved settings and the music control. Derived is auto-selected before getSettings, so
      /// saved settings can override it.
      /// </summary>
      private void startUp() {
         config = XConfig.getConfig();
         defaults.initDefaults(config);
         for (int i = 0; i < Sample.variables.Count; i++) {
            selectPerfBox.Items.Add(Sample.variables[i]);
            selectGraphBox.Items.Add(Sample.variables[i]);
         }
         SetStyle(ControlStyles.UserPaint, true);
         SetStyle(ControlStyles.AllPaintingInWmPaint, true);
         SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
         normChart = new Charter(mainChart, mainChart.ChartAreas[0].BackColor);
         grapher = new Grapher(normChart);
         graphTitleLabel.Text = reptDateTime.Text = "";
         formula = new Formula(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
         formulaRefresh();

         // set up version info
         versionBoxOut();
         this.Text = "Neuro Experimenter Version " + versionNumber;

         // Load headset (eeg) images
         connectedImg = new Bitmap(EEG.Properties.Resources.connected);
         connecting1Img = new Bitmap(EEG.Properties.Resources.connecting1);
         connecting2Img = new Bitmap(EEG.Properties.Resources.connecting2);
         connecting3Img = new Bitmap(EEG.Properties.Resources.connecting3);
         notConnectedImg = new Bitmap(EEG.Properties.Resources.notConnected);
         connectPictureBox.Image = notConnectedImg;

         // set up the word text boxes; identify exe, framework, os for trouble reporting
         ExecInfo.setCulture("en-US");

         // if user has saved Derived formulas, auto-select Derived as the performance focus
         if (formulaBox.Text.Length > 0 && formulaBox.Text != " ") {
            for (int i = 0; i < selectPerfBox.Items.Count; i++) {
               string s = selectPerfBox.Items[i].ToString();
               if (s.Contains("Derived")) {
                  selectPerfBox.SelectedIndex = i; 
                  break;
               }
            }
         }
         // get settings and info loaded in parms
         // note: the above notions of autoselect do not override settings that were saved (switch was thrown by user)
         defaults.getSettings(this, config);
         testHdrBox.Lines =new string[] {"Setup will check your system and set parameters.","It needs to be run only once, unless Mindwave Headset fails to connect.","Place headset on your head; turn it on.","Click 'start test' to run setup."};
         chorusCntl.setNames(EEGlibrary.Sample.variables, 10); // include time
         chorusCntl.setDefaultNote();
         chorusCntl.getParms(config);
      }
      /// <summary>
      /// Shows the sample counts and the pause-adjusted running time in minutes.
      /// </summary>
      private void statusBoxUpdate() {
         sampleStatusBox.Text = "good: " + Headset.lastSampler.goodSamples.ToString() + Environment.NewLine
             + "bad:  " + Headset.lastSampler.badSamples.ToString() + Environment.NewLine
             + "base: " + Headset.lastSampler.baseSamples.ToString() + Environment.NewLine
             + "perf: " + Headset.lastSampler.perfSamples.ToString();
         elapsedTimeLabel.Text = "elapsed mins: " + timeRunning().TotalMinutes.ToString("f2");
         sampleStatusBox.Refresh();
      }
      /// <summary>
      /// Silences audio, then prepares the page being shown. The graph page refreshes its list and
      /// chart, and the report page builds a fresh report from session data under the lock. A
      /// failed picture-game setup sends the user back to parameters.
      /// </summary>
      private void tabControl_Selected(object sender, TabControlEventArgs e) {
         if (grader != null)
            grader.audioOff(); // stop any tones when switching to a different page.
         if (mainTabControl.SelectedTab == graphPage) {
            // show baseline stats
            if (replayLogOn.Checked) {
               sampleLabel.Text = "records";
            } else { sampleLabel.Text = "samples"; }
            setGraphBox();  // make sure grapher isn't getting unselected names
            showGraph();
         }else if (mainTabControl.SelectedTab == reptPage) {
            if (Headset.lastSampler!=null) {
               lock (Headset.lockObj) {
                  rept = new SessionRept(reptView, Headset.lastSampler.sessionData);
                  rept.setup();
                  reptTitleBox.Text = logTitleBox.Text;
               }
            }
         } else if (mainTabControl.SelectedTab == gamesPage) {
            if (gameTabControl.SelectedTab == picturePage) {
               if (!gameSetup()) {
                  mainTabControl.SelectedTab = parmPage;
               }
            }
         }
      }
      /// <summary>
      /// Session time with pauses removed; it is zero when there is no headset or the button reads
      /// "connect". During a pause the current pause counts too, so the value holds still.
      /// Connected 10 minutes ago with 2 minutes of finished pauses gives 8 minutes.
      /// </summary>
      public TimeSpan timeRunning() {
         if (headset == null)
            return new TimeSpan();
         if (connectButton.Text == "connect") { // kind of screwy, but guarantees non-nulls
            return new TimeSpan();
         }
			TimeSpan totPause=new TimeSpan();
			if (Headset.pausing) {
            totPause = totPauseTime + (DateTime.Now - startPauseTime);
			} else {
            totPause = totPauseTime;
         }
			return DateTime.Now - headset.connectTime- totPause ;

      }
      /// <summary>
      /// Selecting a saved formula copies it into the edit box for the next connect.
      /// </summary>
      private void useFormulaBox_SelectedValueChanged(object sender, EventArgs e) {
         if (useFormulaBox.SelectedItem != null) {
            formulaBox.Text = (string)useFormulaBox.SelectedItem;
         }
      }
      /// <summary>
      /// Rejects a non-number in the min and high boxes by cancelling validation, which keeps focus
      /// there, and flagging the box. A valid entry clears the flag.
      /// </summary>
      private void validateNumericBox(object sender, System.ComponentModel.CancelEventArgs e) {
         TextBox box = (TextBox)sender;
         double d;
         if (!double.TryParse(box.Text.Replace(',','.'), out d)) {
            errorProvider.SetError(box, "not numeric");
            e.Cancel = true;
            return;
         }
         e.Cancel = false;
         errorProvider.SetError(box, "");
      }
      /// <summary>
      /// Writes version, runtime, OS and driver library details to the help page and lists the
      /// serial ports. The port setting is seeded with COM3 when the config has none, so config
      /// must be loaded first, as startUp does.
      /// </summary>
      private void versionBoxOut() {
         versionBox.Text = "This is version " + versionNumber + Environment.NewLine;
         versionBox.Text += ExecInfo.versionInfo + Environment.NewLine;
         versionBox.Text += "thinkgear.dll version: " + ExecInfo.dllVersion("./thinkgear.dll", "ThinkGear Serial Stream Protocol") + Environment.NewLine;
         versionBox.Text += "OS: " + ExecInfo.osVersion() + Environment.NewLine;
         versionBox.Text += "Framework version: " + ExecInfo.frameworkVersion() + Environment.NewLine;
         SerialPortInfo portInfo = new SerialPortInfo();
         if (!config.initValues.ContainsKey(keyPort)) {
            config.initValues[keyPort] = "COM3";
         }
         List<string> ports = portInfo.portList(config[keyPort]);
         versionBox.Text += "ports:";
         foreach (string pt in ports) {
            this.versionBox.Text += Environment.NewLine + "\t" + pt;
         }
      }
   }
#pragma warning restore CA1416 // Validate platform compatibility
}
