/*
 * Runs one headset read end to end through MWreader. On DeviceConnected the handler records the
 * port and hooks DataReceived, where each row array is parsed by a new TGParser and appended. When
 * the total reaches exactly eight rows, Disconnect is called. The test then checks the port, the
 * rows and the reader's counters, and that the same reader can scan and read again.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MindWaveIF;
using Xunit;

public class MindWaveTests {
    // Test headset, as startTestButton_Click runs it, through the stand-in driver.
    [Fact]
    public async Task testHeadsetConnectsOnPreferredPortAndCountsPackets() {
        MWreader reader = new MWreader();
        string port = null;
        var rows = new List<Dictionary<string, double>>();
        reader.DeviceConnected += (s, e) => {
            DeviceEventArgs de = (DeviceEventArgs)e;
            port = de.Device.PortName;
            de.Device.DataReceived += (s2, e2) => {
                TGParser parser = new TGParser();
                parser.Read(((DataEventArgs)e2).DataRowArray);
                rows.AddRange(parser.ParsedData);
                // Disconnect here is what ends the read loop so that ConnectScan returns; the
                // 20-second WhenAny guards against that never happening.
                if (rows.Count == 8) reader.Disconnect();
            };
        };
        // ConnectScan blocks until the loop ends, so it runs on the thread pool and the test
        // awaits it with a timeout.
        Task<bool> scan = Task.Run(() => reader.ConnectScan("COM7"));
        Assert.True(await Task.WhenAny(scan, Task.Delay(20000)) == scan, "the read loop did not end");
        Assert.True(await scan);
        Assert.Equal("COM7", port);
        Assert.Equal(8, rows.Count);
        // Every signal name the reader publishes must be a key in every parsed row.
        foreach (string name in reader.signalNames.Values) Assert.All(rows, r => Assert.True(r.ContainsKey(name)));
        Assert.Equal(8, reader.packetCntr);
        Assert.Equal(8, reader.attenCntr);
        Assert.Equal(8, reader.meditCntr);
        Assert.Equal(8, reader.powerDataCntr);
        Assert.Equal(0, reader.poorSignalCntr + reader.rawCntr);

        // after the Disconnect, a new scan on the same reader connects and reads again
        await Task.Delay(500);
        // Clearing the captured state means the second checks can pass only on data from the new
        // scan.
        rows.Clear();
        port = null;
        scan = Task.Run(() => reader.ConnectScan("COM7"));
        Assert.True(await Task.WhenAny(scan, Task.Delay(20000)) == scan, "the second read loop did not end");
        Assert.Equal("COM7", port);
        Assert.Equal(8, rows.Count);
        reader.Dispose();
    }
}
