/*
 * Appends diagnostic messages to a text log next to the running executable. Each call to log
 * rebuilds the path, opens the file in append mode and writes, in order, an optional sound, header
 * and stack trace, then the message. A newly created file first gets a start line and a request to
 * email the log. A write failure shows a message box instead of throwing. netVerson separately
 * builds a notice when the runtime's major version is not 4.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

namespace ErrorLog
{
    public static class ErrorLogger
    {
        public static readonly DateTime assemblyCreationDate = new DateTime();
        public static string logFileName = "appuser.elog.txt";
        /// <summary>
        /// Reassigned on every log call, so it stays null until the first call.
        /// </summary>
        public static string logPath;

        static ErrorLogger()
        {
        }
        public static void log(string msg, bool hdr = true, bool trace = false, bool makeSound = false)
        {
            if (makeSound) System.Media.SystemSounds.Hand.Play();
            string curDir = Path.GetDirectoryName(Application.ExecutablePath);
            char slash = Path.DirectorySeparatorChar;

            logPath = curDir + slash + logFileName;
            try
            {
                // Checked before the writer opens, because append mode creates a missing file and
                // a fresh file could no longer be told apart.
                bool f = File.Exists(logPath);
                using (StreamWriter eLogWriteStream = new StreamWriter(logPath, true))
                {
                    if (!f)
                    {
                        eLogWriteStream.WriteLine(msgPlea());
                        eLogWriteStream.WriteLine();
                    }
                    if (hdr)
                    {
                        eLogWriteStream.WriteLine();
                        eLogWriteStream.WriteLine(msgHdr());
                    }
                    if (trace)
                    {
                        // Passing true asks for file and line details; the trace's top frame is
                        // log itself.
                        StackTrace trc = new StackTrace(true);
                        eLogWriteStream.WriteLine(trc.ToString());
                        eLogWriteStream.WriteLine();
                    }
                    eLogWriteStream.WriteLine(msg);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("cannot write to logFile " + ex.Message);
            }
        }
        private static string msgPlea()
        {
            string msg;
            msg = "Error Log started " + DateTime.Now.ToShortDateString() + Environment.NewLine;
            msg += "Please email this log to maintainer@mail.example";
            return msg;
        }
        public static string msgHdr()
        {
            // Uses the current culture's short date and time formats.
            return DateTime.Now.ToShortDateString() 
                + " " + DateTime.Now.ToShortTimeString() + "-" + SystemInfo.ExecInfo.versionInfo;
        }
        public static string netVerson()
        {
            string v = "";
            // Any other major version, such as 2, yields the notice; version 4 returns an empty
            // string.
            if (Environment.Version.Major != 4)
            {
                v = Environment.NewLine + Environment.NewLine + "You are running .NET Framework version " + Environment.Version.ToString();
                v += Environment.NewLine + "Suggest you update it to at least Version 4.0";
                v += Environment.NewLine + "See http://msdn.microsoft.com/en-us/library/5a4x27ek.aspx";

            }
            return v;
        }
    }
}
