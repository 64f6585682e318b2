using System.Collections.Generic;
using System.IO.Ports;

namespace SystemInfo {
    public class SerialPortInfo {
        /// <summary>
        /// The preferred port first, then every serial port of this machine, each once.
        /// </summary>
        public List<string> portList(string preferred) {
            List<string> ports = new List<string>(10);
            if (!string.IsNullOrEmpty(preferred)) ports.Add(preferred);
            foreach (string port in SerialPort.GetPortNames()) {
                if (!ports.Contains(port)) ports.Add(port);
            }
            return ports;
        }
    }
}
