using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
using NAudio.Wave.SampleProviders;
using NAudioLib;
using XMLconfigLib;

[assembly: InternalsVisibleTo("Tests")]

namespace ChorusCntl
{
    /// <summary>
    /// Mind music: one tone per EEG variable, its loudness following the variable's normalised value.
    /// </summary>
    public class ChorusCntl : UserControl
    {
        const int lowNote = 48; // MIDI number of C3, the first note offered
        static readonly string[] noteNames = { "C", "C#", "D", "D#", "E", "F", "F#", "G", "G#", "A", "A#", "B" };
        static readonly int[] majorSteps = { 0, 2, 4, 5, 7, 9, 11 };

        CheckBox musicBox = new CheckBox();
        CheckBox[] voiceBoxes = new CheckBox[0];
        ComboBox[] noteBoxes = new ComboBox[0];
        internal INExProvider[] voices = new INExProvider[0]; // created by turnOnVolume

        public bool musicIsOn { get { return musicBox.Checked; } }

        public ChorusCntl()
        {
            AutoScroll = true;
            musicBox.Name = "musicBox";
            musicBox.Text = "music on";
            musicBox.Location = new Point(12, 12);
            musicBox.CheckedChanged += (s, e) => { if (!musicBox.Checked) reset(); };
            Controls.Add(musicBox);
        }

        /// <summary>
        /// One row (voice on/off and note) for each of the first count names; called once, at start.
        /// </summary>
        public void setNames(List<string> names, int count)
        {
            count = Math.Min(count, names.Count);
            voiceBoxes = new CheckBox[count];
            noteBoxes = new ComboBox[count];
            voices = new INExProvider[count];
            for (int i = 0; i < count; i++)
            {
                int y = 48 + i * 30;
                voiceBoxes[i] = new CheckBox { Name = names[i], Text = names[i], Location = new Point(12, y) };
                noteBoxes[i] = new ComboBox { Name = names[i] + "Note", Location = new Point(130, y), Width = 60,
                    DropDownStyle = ComboBoxStyle.DropDownList };
                for (int n = lowNote; n < lowNote + 36; n++)
                    noteBoxes[i].Items.Add(noteNames[n % 12] + (n / 12 - 1));
                int v = i;
                noteBoxes[i].SelectedIndexChanged += (s, e) => { if (voices[v] != null) voices[v].Frequency = frequency(v); };
                Controls.Add(voiceBoxes[i]);
                Controls.Add(noteBoxes[i]);
            }
        }

        /// <summary>
        /// Major scale upward from C4.
        /// </summary>
        public void setDefaultNote()
        {
            for (int i = 0; i < noteBoxes.Length; i++)
                noteBoxes[i].SelectedIndex = 60 - lowNote + 12 * (i / 7) + majorSteps[i % 7];
        }

        public void getParms(XConfig config)
        {
            for (int i = 0; i < noteBoxes.Length; i++)
            {
                string note = config[key(i, "Note")];
                if (note != null && noteBoxes[i].Items.Contains(note)) noteBoxes[i].SelectedItem = note;
                bool on;
                if (bool.TryParse(config[key(i, "On")], out on)) voiceBoxes[i].Checked = on;
            }
        }

        public void saveParms(XConfig config)
        {
            for (int i = 0; i < noteBoxes.Length; i++)
            {
                config[key(i, "Note")] = noteBoxes[i].SelectedItem?.ToString() ?? "";
                config[key(i, "On")] = voiceBoxes[i].Checked.ToString();
            }
        }

        /// <summary>
        /// Starts the voices that are on; each is created silent the first time.
        /// </summary>
        public void turnOnVolume()
        {
            for (int i = 0; i < voices.Length; i++)
            {
                if (!voiceBoxes[i].Checked) continue;
                if (voices[i] == null) voices[i] = new SignalMaker(SignalGeneratorType.Sin, frequency(i), 0);
                voices[i].play();
            }
        }

        /// <summary>
        /// values are in Sample.variables order; voices that are off are kept silent.
        /// </summary>
        public void setStrengths(double[] values)
        {
            for (int i = 0; i < voices.Length && i < values.Length; i++)
                if (voices[i] != null) voices[i].Volume = voiceBoxes[i].Checked ? Math.Max(0, Math.Min(1, values[i])) : 0;
        }

        public void reset()
        {
            foreach (INExProvider voice in voices)
                if (voice != null) voice.Volume = 0;
        }

        // Equal temperament with A4 (MIDI 69) at 440 Hz.
        double frequency(int i)
        {
            return 440 * Math.Pow(2, (lowNote + Math.Max(0, noteBoxes[i].SelectedIndex) - 69) / 12.0);
        }

        // Config key for a voice setting, e.g. chorusAttentionNote; encoded so it is a valid XML name.
        string key(int i, string what)
        {
            return XmlConvert.EncodeLocalName("chorus" + voiceBoxes[i].Name + what);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                foreach (INExProvider voice in voices)
                    voice?.Dispose();
            base.Dispose(disposing);
        }
    }
}
