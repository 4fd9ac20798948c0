/*
 * Tests the device browsing flow: open a connection by protocol to get a device id, then browse
 * nodes and their variables with that id using filters and paging, then close it. The returned id
 * is the handle for every later call, and it is refused once closed.
 */
using WELDEREX.SIOT.Client.Model;

namespace WELDEREX.SIOT.Client.Tests
{
    public class TagQueryTests : GatewayTest
    {
        [Fact]
        public async Task OpenDevice_KnownProtocolGivesIdUnknownFails()
        {
            var known = await Client.OpenDeviceConnectionAsync(new SiotTagDeviceConnectConfig { ProtocolName = "ModbusTcp" });
            var unknown = await Client.OpenDeviceConnectionAsync(new SiotTagDeviceConnectConfig { ProtocolName = "Profibus" });

            Assert.Equal(SiotCodeResult.Succeed, known.Code);
            Assert.False(string.IsNullOrEmpty(known.DeviceId));
            Assert.Equal(SiotCodeResult.Fail, unknown.Code);
            Assert.Null(unknown.DeviceId);
        }

        [Fact]
        public async Task GetVarInfos_BrowsesNodesFiltersAndPages()
        {
            await WriteSampleConfigAsync();
            var id = (await Client.OpenDeviceConnectionAsync(new SiotTagDeviceConnectConfig { ProtocolName = "ModbusTcp" })).DeviceId;

            // The local helper fixes the id and the Press1 node, so each assertion varies only the
            // filter, keyword and paging.
            async Task<IEnumerable<string>> Names(string condition, string keyWord, int? skip, int? num)
                => (await Client.GetVarInfosAsync(id, "Press1", condition, keyWord, skip, num)).TagInfos.Select(t => t.TagName);

            // With no node given, the browse returns node names; only Press1, the sample's one
            // ModbusTcp device, is expected.
            Assert.Equal(new[] { "Press1" }, (await Client.GetVarInfosAsync(id, null, null, null, null, null)).TagNodes);
            var all = (await Client.GetVarInfosAsync(id, "Press1", null, null, null, null)).TagInfos;
            Assert.Equal(new[] { "Temperature", "Pressure", "Count", "Label" }, all.Select(t => t.TagName));
            // Label reports the StringLength of 16 set by Variable, and Count keeps its configured
            // int32 type.
            Assert.Equal((16, "int32"), (all[3].TagStrLen.Value, all[2].TagType));
            // The keyword temp is expected to match Temperature, and the condition filters by data
            // type, leaving the two float variables.
            Assert.Equal(new[] { "Temperature" }, await Names(null, "temp", null, null));
            Assert.Equal(new[] { "Temperature", "Pressure" }, await Names("float", null, null, null));
            // Skip 1 and take 2 over configuration order give the second and third variables.
            Assert.Equal(new[] { "Pressure", "Count" }, await Names(null, null, 1, 2));
        }

        [Fact]
        public async Task CloseDevice_OnceThenFailsAndBrowsingFails()
        {
            var id = (await Client.OpenDeviceConnectionAsync(new SiotTagDeviceConnectConfig { ProtocolName = "OpcUa" })).DeviceId;

            Assert.Equal(SiotCodeResult.Succeed, await Client.CloseDeviceConnectionAsync(id));
            // A second close of the same id fails, and browsing with the closed id fails as well.
            Assert.Equal(SiotCodeResult.Fail, await Client.CloseDeviceConnectionAsync(id));
            Assert.Equal(SiotCodeResult.Fail, (await Client.GetVarInfosAsync(id, null, null, null, null, null)).Code);
        }
    }
}
