/*
 * Keeps a table of default setting strings keyed by control name, and moves values between an
 * XConfig store and the EEGform's controls. initDefaults seeds the store from the table.
 * getSettings copies stored strings into the controls, parsing booleans and integers as it goes.
 * saveSettings writes the controls back as strings under the same keys. The table and both methods
 * share one set of key names, so a key added or renamed in one place must be matched in the other
 * two.
 */
using System;
using System.Collections.Generic;
using EEGlibrary;
using XMLconfigLib;
using System.Windows.Forms;

namespace EEG
{
    public class Defaults
    {

        // one for each object of controls
        public Dictionary<string, string> defaults = new Dictionary<string, string>
        {
            { "minTextBox", Grader.defaultMin.ToString() },
            { "highTextBox", Grader.defaultHigh.ToString() },
            { "intMinTextBox", Grader.defaultIntMin.ToString() },
            { "perfDefaultBox", false.ToString() },
            { "selectPerfBox", (-1).ToString() },
            { "audioTone", false.ToString()},
            { "audioPink", false.ToString()},
            { "audioFile", false.ToString()},
            { "audioOff", true.ToString()},
            { "reverseVolCheckBox", false.ToString()},
            { "audioFileName", ""},
            { "emulationOn", "true"},
            { "headsetOn" , "false"},
            { "replayLogOn" , "false"},
            { "replaySpeed" , 1.ToString()},
            { "pipeOn", "false"},
            { "csvLog" , "false"},
            { "Rlog","false"},
            { "ARFFlog","false"},
            { "formulaBox" , ""},
            { "baselineLengthBox",3.ToString()},
            { "sessionLengthBox",35.ToString()},
            { "historyButton" , true.ToString()},
            { "secsCntr",5.ToString()},
            { "lastSampleButton" , "false"},
            { "performanceButton" , "false"},
            { "baselineAvg" , "false"},
            { "perfAvg" , "false"},
            { "ratioAvg" , "false"},
            { "diffAvg" , "false"}
        };

        public Defaults() { }

        // getter for application properties
        public void getSettings(EEGform f, XConfig cv)
        {
            // The label shows only the file-name part of the stored path, so a stored
            // "C:\sounds\calm.wav" shows as "calm.wav". The audioFileName assignment below keeps
            // the whole path.
            f.audioFileLabel.Text = System.IO.Path.GetFileName(cv["audioFileName"]);
            f.minTextBox.Text = cv["minTextBox"];
            f.highTextBox.Text = cv["highTextBox"];
            f.intMinTextBox.Text = cv["intMinTextBox"];
            // Convert.ToBoolean accepts "true" and "false" in any letter case. That means the
            // lowercase literals in the defaults table and the "True"/"False" written by
            // bool.ToString in saveSettings both parse, while any other text throws
            // FormatException.
            f.perfDefaultBox.Checked = Convert.ToBoolean(cv["perfDefaultBox"]);
            // Int32.Parse throws on text that is not a whole number. The table's default of -1
            // leaves the combo box with no item selected.
            f.selectPerfBox.SelectedIndex = Int32.Parse(cv["selectPerfBox"]);
            f.audioTone.Checked = Convert.ToBoolean(cv["audioTone"]);
            f.audioPink.Checked = Convert.ToBoolean(cv["audioPink"]);
            f.audioFile.Checked = Convert.ToBoolean(cv["audioFile"]);
            f.audioOff.Checked = Convert.ToBoolean(cv["audioOff"]);
            f.reverseVolCheckBox.Checked = Convert.ToBoolean(cv["reverseVolCheckBox"]);
            f.audioFileName = cv["audioFileName"];
            f.emulationOn.Checked = Convert.ToBoolean(cv["emulationOn"]);
            f.headsetOn.Checked = Convert.ToBoolean(cv["headsetOn"]);
            f.replayLogOn.Checked = Convert.ToBoolean(cv["replayLogOn"]);
            // Setting a NumericUpDown Value outside its Minimum and Maximum throws
            // ArgumentOutOfRangeException. A stored number beyond the control's range therefore
            // stops the load here, and the controls assigned after this point keep their current
            // values.
            f.replaySpeed.Value = Int32.Parse(cv["replaySpeed"]);
            f.pipeOn.Checked = Convert.ToBoolean(cv["pipeOn"]);
            f.csvLog.Checked = Convert.ToBoolean(cv["csvLog"]);
            f.Rlog.Checked = Convert.ToBoolean(cv["Rlog"]);
            f.ARFFlog.Checked = Convert.ToBoolean(cv["ARFFlog"]);
            f.formulaBox.Text = cv["formulaBox"];
            f.baselineLengthBox.Value = Int32.Parse(cv["baselineLengthBox"]);
            f.sessionLengthBox.Value = Int32.Parse(cv["sessionLengthBox"]);
            f.historyButton.Checked = Convert.ToBoolean(cv["historyButton"]);
            f.secsCntr.Value = Int32.Parse(cv["secsCntr"]);
            f.lastSampleButton.Checked = Convert.ToBoolean(cv["lastSampleButton"]);
            f.performanceButton.Checked = Convert.ToBoolean(cv["performanceButton"]);
            f.baselineAvg.Checked = Convert.ToBoolean(cv["baselineAvg"]);
            f.perfAvg.Checked = Convert.ToBoolean(cv["perfAvg"]);
            f.ratioAvg.Checked = Convert.ToBoolean(cv["ratioAvg"]);
            f.diffAvg.Checked = Convert.ToBoolean(cv["diffAvg"]);
        }

        /// <summary>
        /// Calls the config's addInitValue once for each entry in the defaults table, passing the
        /// key and its default string.
        /// </summary>
        internal void initDefaults(XConfig config)
        {
            foreach (var pair in defaults)
            {
                config.addInitValue(pair.Key, pair.Value);
            }
        }

        /// <summary>
        /// Mirrors getSettings key for key. Check boxes and radio buttons are stored through
        /// bool.ToString as "True" or "False", and numeric controls through their Value's ToString;
        /// getSettings parses these back with Convert.ToBoolean and Int32.Parse.
        /// </summary>
        public void saveSettings(EEGform f, XConfig cv)
        {
            cv["minTextBox"] = f.minTextBox.Text;
            cv["highTextBox"] = f.highTextBox.Text;
            cv["intMinTextBox"] =  f.intMinTextBox.Text;
            cv["perfDefaultBox"] =  f.perfDefaultBox.Checked.ToString();
            // SelectedIndex is -1 when no item is selected, which is stored as "-1", the same
            // string as the table's default.
            cv["selectPerfBox"] =  f.selectPerfBox.SelectedIndex.ToString();
            cv["audioTone"] =  f.audioTone.Checked.ToString();
            cv["audioPink"] =  f.audioPink.Checked.ToString();
            cv["audioFile"] =  f.audioFile.Checked.ToString();
            cv["audioOff"] =  f.audioOff.Checked.ToString();
            cv["reverseVolCheckBox"] =  f.reverseVolCheckBox.Checked.ToString();
            // The full path is saved here, not the shortened name shown in audioFileLabel, so
            // getSettings can rebuild both from this one key.
            cv["audioFileName"] =  f.audioFileName;
            cv["emulationOn"] =  f.emulationOn.Checked.ToString();
            cv["headsetOn"] =  f.headsetOn.Checked.ToString();
            cv["replayLogOn"] =  f.replayLogOn.Checked.ToString();
            cv["replaySpeed"] =  f.replaySpeed.Value.ToString();
            cv["pipeOn"] =  f.pipeOn.Checked.ToString();
            cv["csvLog"] =  f.csvLog.Checked.ToString();
            cv["Rlog"] = f.Rlog.Checked.ToString();
            cv["ARFFlog"] =  f.ARFFlog.Checked.ToString();
            cv["formulaBox"] =  f.formulaBox.Text;
            cv["baselineLengthBox"] =  f.baselineLengthBox.Value.ToString();
            cv["sessionLengthBox"] =  f.sessionLengthBox.Value.ToString();
            cv["historyButton"] =  f.historyButton.Checked.ToString();
            cv["secsCntr"] =  f.secsCntr.Value.ToString();
            cv["lastSampleButton"] =  f.lastSampleButton.Checked.ToString();
            cv["performanceButton"] =  f.performanceButton.Checked.ToString();
            cv["baselineAvg"] =  f.baselineAvg.Checked.ToString();
            cv["perfAvg"] =  f.perfAvg.Checked.ToString();
            cv["ratioAvg"] =  f.ratioAvg.Checked.ToString();
            cv["diffAvg"] =  f.diffAvg.Checked.ToString();
        }
    }
}
