// Stand-in for WMI (System.Management), a Windows host service that Mono does not implement.
// It answers Win32_OperatingSystem's Caption from this machine's /etc/os-release; every other
// class gives no objects.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Management {
    public class ManagementObjectCollection : List<ManagementObject>, IDisposable {
        public void Dispose() { }
    }

    public class ManagementObject {
        Dictionary<string, object> properties;

        public ManagementObject(Dictionary<string, object> properties) {
            this.properties = properties;
        }

        public object GetPropertyValue(string propertyName) {
            object value;
            return properties.TryGetValue(propertyName, out value) ? value : null;
        }
    }

    public class ManagementObjectSearcher : IDisposable {
        string className;

        /// <summary>
        /// Takes a "SELECT ... FROM class" query; only the class name is used.
        /// </summary>
        public ManagementObjectSearcher(string queryString) {
            className = queryString.Split(' ').Last().Trim();
        }

        public ManagementObjectCollection Get() {
            ManagementObjectCollection found = new ManagementObjectCollection();
            if (className == "Win32_OperatingSystem") {
                found.Add(new ManagementObject(new Dictionary<string, object> { { "Caption", osName() } }));
            }
            return found;
        }

        public void Dispose() { }

        static string osName() {
            const string release = "/etc/os-release";
            if (File.Exists(release)) {
                foreach (string line in File.ReadAllLines(release)) {
                    if (line.StartsWith("PRETTY_NAME=")) return line.Substring(12).Trim('"');
                }
            }
            return Environment.OSVersion.ToString();
        }
    }
}
