using System.Collections.Generic;

namespace MindWaveIF
{
    /// <summary>
    /// One sample read from the headset: a value for each signal name that was updated.
    /// </summary>
    public class DataRow
    {
        public Dictionary<string, double> values;

        public DataRow(Dictionary<string, double> values)
        {
            this.values = values;
        }
    }

    /// <summary>
    /// Turns the rows of one packet into one dictionary per row, in row order.
    /// </summary>
    public class TGParser
    {
        public Dictionary<string, double>[] ParsedData = new Dictionary<string, double>[0];

        public void Read(DataRow[] rows)
        {
            ParsedData = new Dictionary<string, double>[rows.Length];
            for (int i = 0; i < rows.Length; i++)
            {
                ParsedData[i] = rows[i].values;
            }
        }
    }
}
