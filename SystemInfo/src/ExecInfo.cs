/*
 * Gathers facts about the running program and machine: the executable's file name and folder, a
 * build date, the runtime version, the operating system caption and a DLL's file version, and it
 * can switch the culture used by threads. The static constructor fills the public fields once,
 * before the class is first used. versionInfo is built last because it joins moduleName and
 * buildDate.
 */
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System;
using System.Management;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime;
namespace SystemInfo {
    public static class ExecInfo {
        public static string moduleName;
        public static string buildDate;
        public static string versionInfo;
        public static string execFolder;

        static ExecInfo() {
            moduleName =   System.IO.Path.GetFileName(Process.GetCurrentProcess().MainModule.FileName);
            execFolder = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
            string buildDateFile = AppDomain.CurrentDomain.BaseDirectory+ "BuildDate.txt";
            // Only the first line of BuildDate.txt is kept. If opening or reading it throws, for
            // example because the file is absent, the executing assembly's creation time is used
            // instead.
            try {
                using (var r = new StreamReader(buildDateFile))
                    buildDate = r.ReadLine();
            } catch(Exception) {
                buildDate= File.GetCreationTime( System.Reflection.Assembly.GetExecutingAssembly().Location).ToString();
            }
            versionInfo = moduleName+"--built: "+ buildDate;
        }



        public static string frameworkVersion() {
            return RuntimeEnvironment.GetSystemVersion();
        }
        public static string osVersion() {
            object name;
            using (var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem"))
            using (var found = searcher.Get())
                name = (from x in found.OfType<ManagementObject>()
                        select x.GetPropertyValue("Caption")).FirstOrDefault();
            // FirstOrDefault gives null when the query returns no instance or its Caption is null.
            if (name == null) return "Unknown";
            return name.ToString();
        }

        /// <summary>
        /// The file version of the DLL at path, or a short text naming it when it is absent.
        /// </summary>
        public static string dllVersion(string path, string description) {
            if (!File.Exists(path)) return description + " not found";
            return FileVersionInfo.GetVersionInfo(path).FileVersion ?? "unknown";
        }

        public static void setCulture(string cultName = "en-US") {
            var culture = CultureInfo.CreateSpecificCulture(cultName);
            // The default properties cover threads that have not set their own culture, so the
            // current thread is also set directly.
            CultureInfo.DefaultThreadCurrentCulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
        }

    }
}
