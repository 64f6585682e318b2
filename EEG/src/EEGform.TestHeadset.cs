/*
 * Runs a one-off headset check from the test page. A click creates a fresh MWreader, subscribes to
 * its connect, fail and validating events, and starts a port scan on a pool thread. The button
 * text then switches to "stop test", and that text doubles as the running flag, so a click during
 * a run goes straight to stopRun. Reader events append lines through addLine, which marshals onto
 * the text box when needed. A failed connect, or the eighth data packet, ends the run through
 * Invoke.
 */
using System;
using System.Threading.Tasks;  
using System.Windows.Forms;

using MindWaveIF;

namespace EEG {
   public partial class EEGform: Form {
      private MWreader connector = null;
      public int receiveCnt = 0;
      private static string keyPort = "portUsed";
      private async void startTestButton_Click(object sender, EventArgs e) {
         if (startTestButton.Text != "start test") {
            stopRun();
            return;
         }
         // The reader from a previous run is disposed before a new one replaces it.
         if (connector != null) {
            connector.Dispose();
         }

         receiveCnt = 0;
         connector = new MWreader();
         connector.DeviceConnected += deviceConnected;
         connector.DeviceConnectFail += connectFail;
         connector.DeviceValidating += testValidating;
         testLinesBox.Clear();   
         startTestButton.Text = "stop test"; 
         // The scan runs on a pool thread so the form stays responsive, and its task id is handed
         // to the reader before the await.
         Task gTask = Task.Run(()=>connector.ConnectScan("COM3"));
         connector.connectScanTaskId=gTask.Id;
         await gTask;
      }
      public void addLine(string line) {
         if (testLinesBox.InvokeRequired) {
            testLinesBox.Invoke(new Action(() => {
               testLinesBox.Text += line + Environment.NewLine;
            }));
         } else {
            testLinesBox.Text += line + Environment.NewLine;
         }
      }
      private void doAction(Action action) {
         this.Invoke(action);
      }
      private void stopRun() {
         connector.Disconnect();
         Application.DoEvents(); // needed, as novel disconnect events may still be coming.
         startTestButton.Text = "start test";
         addLine("Test Headset has finished");
      }
      private void testValidating(object sender, EventArgs e) {
         InfoEventArgs info = e as InfoEventArgs;
         addLine(info.msg);
      }
      private void connectFail(object sender, EventArgs e) {
         DeviceEventArgs failArgs = e as DeviceEventArgs;
         addLine(failArgs.msg);
         doAction(new Action(() => {
            stopRun();
         }));
      }
      private void deviceConnected(object sender, EventArgs e) {
         DeviceEventArgs deviceEventArgs = e as DeviceEventArgs;
         deviceEventArgs.Device.DataReceived += receiveData;
         addLine(deviceEventArgs.msg);
      }
      private void receiveData(object sender, EventArgs e) {
         DataEventArgs dat = e as DataEventArgs;
         addLine(String.Format("received data packet (length {0})", dat.DataRowArray.Length));
         receiveCnt++;
         // Counting restarts at zero for each run, so the report fires on the eighth packet.
         // stopRun goes through Invoke so the button is changed from the form's thread.
         if (receiveCnt > 7) {
            addLine(String.Format("Test was successful -- {0} data packet(s)", receiveCnt));
            addLine(String.Format("{0} packets discarded because of weak signal", connector.poorSignalCntr));
            addLine(String.Format("{0} meditation data counts", connector.meditCntr));
            addLine(String.Format("{0} attention data counts", connector.attenCntr));
            addLine(String.Format("{0} eeg power (packet) counts", connector.powerDataCntr));
            addLine(String.Format("{0} headset callbacks", connector.packetCntr));
            addLine(String.Format("{0} raw data signals", connector.rawCntr));
            doAction(new Action(() => {
               stopRun();
            }));
         }
      }
      private void clipboardButton_Click(object sender, EventArgs e) {
         Clipboard.SetText(testLinesBox.Text);
      }
   }
}
