/*
 * Checks the gateway's debug views against the two-device sample configuration written at the
 * start of each test. The views are variable snapshots, logged write messages, per-device
 * connection switching, acquisition groups, the monitor of served requests and info logs. Each
 * view is asked for by device name and returns results keyed by device, so the tests pick out
 * Press1. Writes made just before a query supply the values and messages that are checked.
 */
using WELDEREX.SIOT.Client.Model;

namespace WELDEREX.SIOT.Client.Tests
{
    public class DebugTests : GatewayTest
    {
        [Fact]
        public async Task DebugVariables_CarryWrittenValues()
        {
            await WriteSampleConfigAsync();
            await Client.WriteTagAsync("Temperature", "30");

            var result = await Client.GetDebugVariables(new List<string> { "Press1" });

            var variables = Assert.Single(result.Content).Value;
            // Variables are expected in configuration order, not sorted; Robot1's Speed is absent
            // because only Press1 was asked for.
            Assert.Equal(new[] { "Temperature", "Pressure", "Count", "Label" }, variables.Select(v => v.name));
            var temperature = variables[0];
            // One tuple compares the written value, the quality, the owning device and the
            // configured address together, so any mismatch reports all four.
            Assert.Equal(("30", 0, "Press1", "40001"), (temperature.value, temperature.quality, temperature.deviceName, temperature.address));
            Assert.NotNull(temperature.stringTime);
        }

        [Fact]
        public async Task DebugMessages_HoldWritesOfAskedDeviceOnly()
        {
            await WriteSampleConfigAsync();
            await Client.WriteTagsAsync(new Dictionary<string, string> { ["Temperature"] = "30", ["Speed"] = "2", ["Setpoint"] = "3" });

            var result = await Client.GetDebugMessages(new List<string> { "Press1" });

            Assert.Equal(SiotCodeResult.Succeed, result.Code);
            // The outer Single requires one device entry and the inner one a single message. Speed
            // belongs to Robot1 and Setpoint is an inner tag, so only the Temperature write is
            // logged for Press1, together with its model P-200.
            var message = Assert.Single(Assert.Single(result.Content).Value);
            Assert.Equal(("Press1", "Temperature=30", "P-200"), (message.deviceName, message.msg, message.proModel));
        }

        [Fact]
        public async Task SetDeviceConnect_SwitchesDeviceVariables()
        {
            await WriteSampleConfigAsync();
            string[] tags = { "Temperature", "Setpoint" };

            // Ghost is not configured, so the reply is expected to give it 0, while Press1 echoes
            // the -1 that disconnects it.
            var off = await Client.SetDeviceConnect(new Dictionary<string, int> { ["Press1"] = -1, ["Ghost"] = 1 });
            var whileOff = await Client.ReadTagsAsync(tags);
            // Press1 is reconnected with 1 before the assertions, so the final single read can
            // show Good quality again.
            await Client.SetDeviceConnect(new Dictionary<string, int> { ["Press1"] = 1 });

            Assert.Equal(new Dictionary<string, int> { ["Press1"] = -1, ["Ghost"] = 0 }, off.Content);
            // The read is only part success: Temperature belongs to the disconnected Press1, while
            // Setpoint is an inner tag and still reads.
            Assert.Equal(SiotReadWriteCodeResult.PartSuccess, whileOff.Code);
            Assert.Equal(SiotTagDataQuality.DeviceDisconnect, whileOff.Content["Temperature"].Quality);
            Assert.Equal(SiotTagDataQuality.Good, (await Client.ReadTagAsync("Temperature")).Content.Quality);
        }

        [Fact]
        public async Task DataAcquisition_ListsConfiguredVariablesPerInterval()
        {
            await WriteSampleConfigAsync();

            var pdu = (await Client.GetDataAcquisition(new List<string> { "Press1" })).Content["Press1"];

            // Press1's variables use intervals 1000 and 5000 in SampleDevices, giving two groups
            // whose smallest and largest periods are 1000 and 5000.
            Assert.Equal(2, pdu.pduSize);
            Assert.Equal((1000L, 5000L), (pdu.minCollectPeriod, pdu.maxCollectPeriod));
            Assert.Equal(new[] { "Temperature", "Pressure", "Count", "Label" }, pdu.pdu.SelectMany(p => p.variableList).Select(v => v.name));
            // The second group holds the two 5000 ms variables, Count and Label, indexed from 0
            // within their group.
            Assert.Equal(new[] { 0, 1 }, pdu.pdu[1].variableList.Select(v => v.index));
        }

        [Fact]
        public async Task ControlMonitor_HoldsServedRequestsNewestLast()
        {
            await WriteSampleConfigAsync();
            var traceId = Guid.NewGuid();

            // Cache mode with an explicit trace id is expected to be recorded with that id as
            // requestId, listing the devices of both tags in order.
            await Client.ReadTagsAsync(new[] { "Temperature", "Speed" }, SiotTagReadTagMode.Cache, traceId);
            // Writing an unknown tag still counts as a served request, recorded after the read
            // with request type 1 and result -1; the configuration writes before it are not
            // expected in the monitor.
            await Client.WriteTagAsync("Nope", "1");

            var served = (await Client.GetControlMonitorDatas()).Content;
            Assert.Equal(2, served.Count);
            Assert.Equal((traceId.ToString(), "/read", "Press1,Robot1", "Temperature,Speed", 0), (served[0].requestId, served[0].url, served[0].devices, served[0].variables, served[0].result));
            Assert.Equal(("/write", 1, -1), (served[1].url, served[1].requestType, served[1].result));
        }

        [Fact]
        public async Task InfoLogs_HoldConfigurationWritten()
        {
            await WriteSampleConfigAsync();

            var logs = await Client.GetInfoLogs();

            Assert.Equal(SiotCodeResult.Succeed, logs.Code);
            // The entry is matched by module and a substring, so other log lines may exist beside
            // it; the 2 is the device count in SampleDevices.
            Assert.Contains(logs.Content, l => l.module == "config" && l.msg.Contains("tag configuration written: 2 devices"));
        }
    }
}
