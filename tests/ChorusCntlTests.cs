/*
 * Drives the music control on its own, without a window: it is built as the form builds it, one
 * voice is switched on with a note, and its volume is pushed past both ends of its range and then
 * reset. The settings are then written to a temporary config file and read back into a fresh
 * control, and the finally block deletes the file.
 */
using System.IO;
using System.Windows.Forms;
using XMLconfigLib;
using Xunit;

public class ChorusCntlTests {
    // As the form starts it.
    static ChorusCntl.ChorusCntl start() {
        var c = new ChorusCntl.ChorusCntl();
        c.setNames(EEGlibrary.Sample.variables, 10);
        c.setDefaultNote();
        return c;
    }

    // A session with one voice on, the disconnect, then close and reopen through the config file.
    [Fact]
    public void voiceFollowsItsValueAndNotesSurviveSaveAndGet() {
        string file = Path.GetTempFileName();
        try {
            using (var c = start()) {
                ((CheckBox)c.Controls["musicBox"]).Checked = true;
                ((CheckBox)c.Controls["Theta"]).Checked = true;
                ((ComboBox)c.Controls["ThetaNote"]).SelectedItem = "A4";
                Assert.True(c.musicIsOn);
                c.turnOnVolume();
                Assert.Null(c.voices[0]);
                // A4 is the 440 Hz concert pitch; index 3 is the voice the test expects for the
                // Theta box it checked, and voice 0 stays empty because Attention is off.
                Assert.Equal(440, c.voices[3].Frequency, 6);
                double[] values = new double[12];
                values[3] = 3;
                // A strength of 3 and one of -1 are expected to clamp the volume to 1 and 0.
                c.setStrengths(values);
                Assert.Equal(1, c.voices[3].Volume, 6);
                values[3] = -1;
                c.setStrengths(values);
                Assert.Equal(0, c.voices[3].Volume, 6);
                values[3] = 0.25;
                c.setStrengths(values);
                // reset must silence the voice even after a mid-range strength of 0.25.
                c.reset();
                Assert.Equal(0, c.voices[3].Volume, 6);
                c.saveParms(new XConfig(file, null));
            }
            using (var c = start()) {
                c.getParms(new XConfig(file, null));
                Assert.True(((CheckBox)c.Controls["Theta"]).Checked);
                Assert.False(((CheckBox)c.Controls["Attention"]).Checked);
                Assert.Equal("A4", ((ComboBox)c.Controls["ThetaNote"]).SelectedItem);
                // AttentionNote was never touched, so it is expected to keep its default, C4.
                Assert.Equal("C4", ((ComboBox)c.Controls["AttentionNote"]).SelectedItem);
            }
        } finally {
            File.Delete(file);
        }
    }
}
