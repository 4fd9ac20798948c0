/*
 * Covers reading and writing tag values through the client against the sample configuration. The
 * tests cover single and batch writes and per-tag quality for unknown names and bad formats. They
 * also cover a read's optional trace id, session id and reply callback, and subscriptions per
 * callback URL. Values are sent and returned as strings, so round-trip checks compare text.
 */
using WELDEREX.SIOT.Client.Model;

namespace WELDEREX.SIOT.Client.Tests
{
    public class ReadWriteTests : GatewayTest
    {
        [Fact]
        public async Task WriteTag_ReadsBack()
        {
            await WriteSampleConfigAsync();

            var write = await Client.WriteTagAsync("Temperature", "21.5");
            var read = await Client.ReadTagAsync("Temperature");

            Assert.Equal(SiotReadWriteCodeResult.Success, write.Code);
            Assert.Equal(SiotTagDataQuality.Good, write.Content);
            Assert.Equal(SiotReadWriteCodeResult.Success, read.Code);
            Assert.Equal("21.5", read.Content.Data);
        }

        [Fact]
        public async Task WriteTags_ReadBackByBatch()
        {
            await WriteSampleConfigAsync();
            // The batch mixes a device int32, a device string containing a space and an inner tag,
            // so one call reaches both kinds of tag.
            var values = new Dictionary<string, string> { ["Count"] = "7", ["Label"] = "lot 42", ["Recipe"] = "B" };

            var write = await Client.WriteTagsAsync(values);
            var read = await Client.ReadTagsAsync(values.Keys.ToList());

            Assert.Equal(SiotReadWriteCodeResult.Success, write.Code);
            Assert.Equal(SiotReadWriteCodeResult.Success, read.Code);
            // The read result is reduced to name and data text so it can be compared directly with
            // the written dictionary.
            Assert.Equal(values, read.Content.ToDictionary(t => t.Key, t => t.Value.Data));
        }

        [Fact]
        public async Task WriteTags_UnknownNameAndWrongFormatArePartSuccess()
        {
            await WriteSampleConfigAsync();

            // Each entry hits a different case: a valid float, an unknown name, a fraction for the
            // int32 Count, and text for the float inner tag Setpoint; any rejected entry makes the
            // overall code PartSuccess.
            var write = await Client.WriteTagsAsync(new Dictionary<string, string> { ["Temperature"] = "1.5", ["Nope"] = "1", ["Count"] = "1.5", ["Setpoint"] = "warm" });

            Assert.Equal(SiotReadWriteCodeResult.PartSuccess, write.Code);
            Assert.Equal(SiotTagDataQuality.Good, write.Content["Temperature"]);
            Assert.Equal(SiotTagDataQuality.NotExist, write.Content["Nope"]);
            Assert.Equal(SiotTagDataQuality.NotFormat, write.Content["Count"]);
            Assert.Equal(SiotTagDataQuality.NotFormat, write.Content["Setpoint"]);
            // The rejected write leaves Setpoint at its configured 20.5.
            Assert.Equal("20.5", (await Client.ReadTagAsync("Setpoint")).Content.Data);
        }

        [Fact]
        public async Task ReadTag_SendsTraceAndSessionIdAndCapturesReply()
        {
            await WriteSampleConfigAsync();
            var traceId = Guid.NewGuid();
            string captured = null;

            // The session id travels in the request body and the callback receives the raw reply
            // text; both are checked against what the monitor recorded.
            var read = await Client.ReadTagAsync("Setpoint", SiotTagReadTagMode.DirectByPdu, traceId, reply => captured = reply, "session-7");

            // The newest monitor entry is expected to be this read, since entries are kept newest
            // last.
            var served = (await Client.GetControlMonitorDatas()).Content[^1];
            Assert.Equal("20.5", read.Content.Data);
            Assert.Equal(traceId.ToString(), served.requestId);
            Assert.Contains("\"sessionId\":\"session-7\"", served.reqMsg);
            // DirectByPdu is expected to be sent as mode 1.
            Assert.Contains("\"mode\":1", served.reqMsg);
            Assert.Equal(served.resMsg, captured);
        }

        [Fact]
        public async Task Subscribe_RepeatPerUrlAndUnknownName()
        {
            await WriteSampleConfigAsync();

            var first = await Client.SubscribeAsync("http://127.0.0.1:9/a", new[] { "Temperature", "Setpoint" });
            var again = await Client.SubscribeAsync("http://127.0.0.1:9/a", new[] { "Temperature", "Nope" });
            // Repeats are detected per callback URL, so Temperature is Repeat under /a but Success
            // under /b.
            var other = await Client.SubscribeAsync("http://127.0.0.1:9/b", new[] { "Temperature" });

            Assert.Equal(SiotReadWriteCodeResult.Success, first.Code);
            Assert.All(first.Content.Values, r => Assert.Equal(SioSubscribeCodeResult.Success, r));
            // A single Repeat or NotExist entry is expected to make the whole second call Fail.
            Assert.Equal(SiotReadWriteCodeResult.Fail, again.Code);
            Assert.Equal(SioSubscribeCodeResult.Repeat, again.Content["Temperature"]);
            Assert.Equal(SioSubscribeCodeResult.NotExist, again.Content["Nope"]);
            Assert.Equal(SioSubscribeCodeResult.Success, other.Content["Temperature"]);
        }
    }
}
