using System;
using System.Globalization;
using System.IO;
using System.IO.Pipes;
using System.Linq;

namespace EEGlibrary
{
    /// <summary>
    /// Writes one row per sample: its time, one column per variable, and the class label. A name
    /// that holds DeviceEmulator.pipeName writes to that named pipe instead of a file.
    /// </summary>
    public abstract class Logger : IDisposable
    {
        public const string logDeriveFormula = "formula";
        public const string logStartEvent = "start";
        public const string logBaselineStartEvent = "baselineStart";
        public const string logBaselineEndEvent = "baselineEnd";
        public const string timeFormat = "yyyy-MM-dd HH:mm:ss.fff";
        const int pipeConnectMs = 5000;

        public string fileName;
        protected TextWriter writer;

        protected Logger(string name, string suffix)
        {
            fileName = makeFileName(name, suffix);
            if (name.Contains(DeviceEmulator.pipeName))
            {
                var pipe = new NamedPipeClientStream(".", DeviceEmulator.pipeName, PipeDirection.Out);
                pipe.Connect(pipeConnectMs);
                writer = new StreamWriter(pipe);
            }
            else
            {
                writer = new StreamWriter(fileName);
            }
            ((StreamWriter)writer).AutoFlush = true;
        }

        public static string makeFileName(string name, string suffix)
        {
            return Path.ChangeExtension(name, suffix);
        }

        /// <summary>
        /// Only the R log writes events.
        /// </summary>
        public virtual void logEvent(string eventName, string value)
        {
        }

        public abstract void logSample(double[] data, string classLabel);

        /// <summary>
        /// The sample's fields: time, the values (missing as given), the class label.
        /// </summary>
        protected string row(double[] data, string classLabel, string separator, string missing, string quote)
        {
            var values = data.Select(v => double.IsNaN(v) ? missing : v.ToString(CultureInfo.InvariantCulture));
            return quote + DateTime.Now.ToString(timeFormat, CultureInfo.InvariantCulture) + quote + separator
                + string.Join(separator, values) + separator + quote + classLabel + quote;
        }

        public void Dispose()
        {
            writer?.Dispose();
            writer = null;
        }
    }

    /// <summary>
    /// Comma-separated values with a header line; the format that log replay and the pipe read.
    /// </summary>
    public class CSVlogger : Logger
    {
        public const string suffix = ".csv";
        public const string timeColumn = "time";
        public const string classColumn = "class";

        public CSVlogger(string fileName, string title) : base(fileName, suffix)
        {
            writer.WriteLine(timeColumn + "," + string.Join(",", Sample.variables) + "," + classColumn);
        }

        public override void logSample(double[] data, string classLabel)
        {
            writer.WriteLine(row(data, classLabel, ",", "", ""));
        }
    }

    /// <summary>
    /// A tab-separated table for R's read.table (header = TRUE, sep = "\t"); the title and the
    /// events are comment lines.
    /// </summary>
    public class Rlogger : Logger
    {
        public const string suffix = ".txt";

        public Rlogger(string fileName, string title) : base(fileName, suffix)
        {
            writer.WriteLine("# " + title);
            writer.WriteLine("time\t" + string.Join("\t", Sample.variables) + "\tclass");
        }

        public override void logEvent(string eventName, string value)
        {
            writer.WriteLine("# " + DateTime.Now.ToString(timeFormat, CultureInfo.InvariantCulture) + " " + eventName + " " + value);
        }

        public override void logSample(double[] data, string classLabel)
        {
            writer.WriteLine(row(data, classLabel, "\t", "NA", "\""));
        }
    }

    /// <summary>
    /// Weka's attribute-relation file format, titled with the log title.
    /// </summary>
    public class ARFFlogger : Logger
    {
        public const string suffix = ".arff";

        public ARFFlogger(string fileName, string title) : base(fileName, suffix)
        {
            writer.WriteLine("@relation '" + title + "'");
            writer.WriteLine("@attribute time date \"yyyy-MM-dd HH:mm:ss.SSS\"");
            foreach (string variable in Sample.variables) writer.WriteLine("@attribute " + variable + " numeric");
            writer.WriteLine("@attribute class string");
            writer.WriteLine("@data");
        }

        public override void logSample(double[] data, string classLabel)
        {
            writer.WriteLine(row(data, classLabel, ",", "?", "'"));
        }
    }
}
