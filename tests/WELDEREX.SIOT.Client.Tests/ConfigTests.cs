/*
 * Checks that configuration written through the client reads back unchanged, and that derived
 * configuration views have the expected shape: address diagnosis, the protocol list and remote
 * settings. Each test gets a new, empty gateway from GatewayTest. The diagnosis test therefore
 * writes the sample configuration first. Lists are compared through their JSON serializations, so
 * every serialized property and the element order must match.
 */
using Newtonsoft.Json;

using WELDEREX.SIOT.Client.Model;

namespace WELDEREX.SIOT.Client.Tests
{
    public class ConfigTests : GatewayTest
    {
        [Fact]
        public async Task TagConfig_ReadsBackAsWritten()
        {
            var written = SampleDevices();
            Assert.Equal(SiotCodeResult.Succeed, await Client.WriteTagConfigAsync(written));

            var read = await Client.ReadTagConfigAsync();

            Assert.Equal(SiotCodeResult.Succeed, read.Code);
            // Comparing the two JSON strings checks each serialized property and the order of
            // devices and variables in one assertion, without depending on how the model types
            // implement equality.
            Assert.Equal(JsonConvert.SerializeObject(written), JsonConvert.SerializeObject(read.Content));
        }

        [Fact]
        public async Task InnerTagConfig_ReadsBackAsWritten()
        {
            var written = SampleInnerTags();
            Assert.Equal(SiotCodeResult.Succeed, await Client.WriteInnerTagConfigAsync(written));

            var read = await Client.ReadInnerTagConfigAsync();

            Assert.Equal(SiotCodeResult.Succeed, read.Code);
            Assert.Equal(JsonConvert.SerializeObject(written), JsonConvert.SerializeObject(read.Content));
        }

        [Fact]
        public async Task Diagnosis_FindsRepeatedAndEmptyAddressesOfAskedDevicesOnly()
        {
            await WriteSampleConfigAsync();

            // Only Press1 is asked for, so Robot1's empty Speed address is not part of what is
            // checked; Assert.Single requires exactly one Press1 entry in the result.
            var result = await Client.ReadTagDiagnosis(new SiotTagDiagnosis { Devices = new[] { "Press1" } });

            var press = Assert.Single(result.Devices, d => d.Key == "Press1").Value;
            // The keys are sorted before comparing, so any order from the gateway passes; Count is
            // expected to be absent because its address 40005 is used once and is not empty.
            Assert.Equal(new[] { "Label", "Pressure", "Temperature" }, press.Keys.OrderBy(k => k));
            // Temperature and Pressure both use 40001 in SampleDevices and are each expected with
            // error type 1, while Label's empty address is expected with error type 0.
            Assert.Equal(1, press["Temperature"].Single().ErrorType);
            Assert.Equal(1, press["Pressure"].Single().ErrorType);
            Assert.Equal(0, press["Label"].Single().ErrorType);
        }

        [Fact]
        public async Task Protocols_ListedAndConfigKeyedByTheirKeys()
        {
            var files = await Client.QueryProtocolsAsync();
            var config = await Client.ReadProtocolConfigAsync();

            // Protocols are expected in the order ModbusTcp then OpcUa, and the config object must
            // have one property per listed key in that same order.
            Assert.Equal(new[] { "ModbusTcp", "OpcUa" }, files.Content.Select(f => f.Key));
            Assert.Equal("ModbusTcp.json", files.Content[0].FileName);
            Assert.Equal(SiotCodeResult.Succeed, config.Code);
            Assert.Equal(files.Content.Select(f => f.Key), config.Content.Properties().Select(p => p.Name));
            // The JToken indexers walk from the ModbusTcp entry into its params object, and the
            // explicit int cast reads the JSON number; a missing level fails the test.
            Assert.Equal(502, (int)config.Content["ModbusTcp"]["params"]["port"]);
        }

        [Fact]
        public async Task RemoteConfig_WrittenAndExtendedWriteGivesNodeId()
        {
            Assert.Equal(SiotCodeResult.Succeed, await Client.WriteRemoteConfigAsync(new SiotRemoteConfig { NodeId = "node-1", Server = "cloud.local" }));
            Assert.Equal("node-1", (await Client.GetRemoteConfig()).Content.NodeId);

            // The extended write leaves NodeId unset, so the gateway is expected to supply one and
            // return it as Content; the later read must show that id in place of node-1.
            var extended = await Client.WriteRemoteConfigExtendAsync(new SiotRemoteConfig { Server = "cloud.local", IsEnabled = true });
            var read = await Client.GetRemoteConfig();

            Assert.Equal(SiotCodeResult.Succeed, extended.Code);
            Assert.False(string.IsNullOrEmpty(extended.Content));
            Assert.Equal(extended.Content, read.Content.NodeId);
            Assert.True(read.Content.IsEnabled);
        }
    }
}
