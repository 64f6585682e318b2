/*
 * Fills a ListView with one row of statistics per variable that has samples, and copies that table
 * to the clipboard as padded text. The stats array is indexed in step with Sample.variables.
 * colWidth gives both the width values used when the columns are built and the padding used for
 * the clipboard text. setup must fill the view before copyToClipbord, which reads its text back
 * from the view's columns and items.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using EEGlibrary;
using EEG;

namespace EEG {
    public class SessionRept {
        private ListView view;
        private Stats[] stats;
        /// <summary>
        /// One entry per column, seven in all, including the empty last column of width 0.
        /// </summary>
        private List<int> colWidth = new List<int>() {20, 20, 10, 10, 10, 10, 0};
        public SessionRept(ListView view, Stats[] stats) {
            this.view = view;
            this.stats = stats;
        }

        void setColumns() {
            view.Columns.Clear();
            view.Columns.Add("datum", -colWidth[0],        HorizontalAlignment.Right);
            view.Columns.Add("samples", colWidth[1],       HorizontalAlignment.Right);
            view.Columns.Add("Min", -colWidth[2],          HorizontalAlignment.Right);
            view.Columns.Add("Max", -colWidth[3],          HorizontalAlignment.Right);
            view.Columns.Add("average", -colWidth[4],      HorizontalAlignment.Right);
            view.Columns.Add("std dev", -colWidth[5],     HorizontalAlignment.Right);
            view.Columns.Add("",-colWidth[6]);

        }
        public void setup() {
            view.Items.Clear();
            setColumns();
            for (int i = 0; i < Sample.variables.Count; i++) {
                int j = 0;
                double n = stats[i].n;
                if (n > 0) {
                    // Six texts fill the first six columns; the seventh column gets no text.
                    string[] subItems = new string[6];
                    subItems[j++] = Sample.variables[i];
                    subItems[j++] = n.ToString();
                    // The format keeps up to four decimals, dropping trailing zeros: 3.14159 shows
                    // as 3.1416 and 2.5 as 2.5.
                    subItems[j++] = stats[i].min.ToString("0.####");
                    subItems[j++] = stats[i].max.ToString("0.####");
                    subItems[j++] = stats[i].mean.ToString("0.####");
                    subItems[j++] = stats[i].stdDev().ToString("0.####");
                    ListViewItem item = new ListViewItem(subItems);
                    view.Items.Add(item);
                }
            }

            // After the rows are added, each column is sized to fit its header text.
            foreach (ColumnHeader ch in view.Columns) {ch.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);}
        }
        internal void copyToClipbord(string dateTimeStamp, string reptTitle)
        {
            StringBuilder txt = new StringBuilder();

            txt.Append(dateTimeStamp + "    " + reptTitle + System.Environment.NewLine);
            // Each header is padded with spaces to its colWidth entry; "Min" with width 10 becomes
            // "Min" plus 7 spaces, and text longer than its width is not cut.
            for (int i = 0; i < view.Columns.Count; i++) { txt.Append(view.Columns[i].Text.PadRight(colWidth[i])); }
            txt.Append(System.Environment.NewLine);

            for (int i = 0; i < view.Items.Count; i++)
            {
                for (int j = 0; j < view.Items[i].SubItems.Count; j++)
                { txt.Append(view.Items[i].SubItems[j].Text.PadRight(colWidth[j])); }
                txt.Append(System.Environment.NewLine);
            }

            Clipboard.SetText(txt.ToString());
        }

   }
}
