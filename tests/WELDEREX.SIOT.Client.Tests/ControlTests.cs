/*
 * Exercises the gateway control calls: info, ping, licence authorization, restart and restart
 * status, stopping and restarting the variable service, and exit. It also tests how the client
 * reports failures and traces. The last two tests build their own SiotClient with a
 * RecordingLogger instead of using the shared Client. That lets them target an address with
 * nothing listening, or a wrong path, and inspect what reached the logger.
 */
using WELDEREX.SIOT.Client.Model;

namespace WELDEREX.SIOT.Client.Tests
{
    public class ControlTests : GatewayTest
    {
        [Fact]
        public async Task GetInfo_ReportsGatewayWithoutLicence()
        {
            var info = await Client.GetInfoAsync();

            Assert.Equal("STANDIN-0001", info.SN);
            Assert.Equal("127.0.0.1", info.IP);
            Assert.False(info.AuthPermanent);
            Assert.Equal(0UL, info.AuthValue);
        }

        [Fact]
        public async Task Ping_ReturnsPlainText()
        {
            Assert.Equal("pong", await Client.PingAsync());
        }

        [Fact]
        public async Task Authorize_IsRefused()
        {
            Assert.Equal(SiotCodeResult.Fail, await Client.AuthorizeAsync("any-licence"));
        }

        [Fact]
        public async Task Restart_StatusIsProcessingThenCompleted()
        {
            Assert.Equal(SiotRestartCodeResult.Succeed, await Client.RestartAsync());
            // Restart status changes between queries: the first query after a restart is expected
            // to give Processing and the next Completed, so these two calls must stay in this
            // order.
            Assert.Equal(SiotRestartStatusCodeResult.Processing, await Client.RestartStatusAsync());
            Assert.Equal(SiotRestartStatusCodeResult.Completed, await Client.RestartStatusAsync());
        }

        [Fact]
        public async Task StoppedVarService_ReadsDisconnectUntilRestarted()
        {
            await WriteSampleConfigAsync();
            string[] tags = { "Temperature", "Setpoint" };

            // While the service is stopped, the batch read is expected to fail as a whole, and
            // every returned value, including the inner tag Setpoint, carries DeviceDisconnect.
            Assert.Equal(SiotCodeResult.Succeed, await Client.StopVarServiceAsync());
            var stopped = await Client.ReadTagsAsync(tags);
            Assert.Equal(SiotReadWriteCodeResult.Fail, stopped.Code);
            Assert.All(stopped.Content.Values, v => Assert.Equal(SiotTagDataQuality.DeviceDisconnect, v.Quality));

            Assert.Equal(SiotCodeResult.Succeed, await Client.RestartVarServiceAsync());
            var restarted = await Client.ReadTagsAsync(tags);
            Assert.Equal(SiotReadWriteCodeResult.Success, restarted.Code);
            // Setpoint still reads the 20.5 from SampleInnerTags, so the inner tag value is
            // expected to survive the service restart.
            Assert.Equal("20.5", restarted.Content["Setpoint"].Data);
        }

        [Fact]
        public async Task Exit_AnswersThenGatewayStops()
        {
            Assert.Equal(SiotCodeResult.Succeed, await Client.ExitAsync());
            // Once the gateway has exited nothing answers, and PingAsync is expected to report
            // that as null rather than throw.
            Assert.Null(await Client.PingAsync());
        }

        [Fact]
        public async Task FailedCalls_ReturnFailureValuesAndLogTheError()
        {
            var logger = new RecordingLogger();
            // FreePort releases the port before returning, so no listener is expected there and
            // each call below fails at connection time.
            var unreachable = new SiotClient($"http://127.0.0.1:{FreePort()}/", logger);

            // Each failing call maps to its own failure value: null for info and ping, Exception
            // for plain code results, Fail for restart calls and Other for tag reads.
            Assert.Null(await unreachable.GetInfoAsync());
            Assert.Null(await unreachable.PingAsync());
            Assert.Equal(SiotCodeResult.Exception, await unreachable.AuthorizeAsync("key"));
            Assert.Equal(SiotRestartCodeResult.Fail, await unreachable.RestartAsync());
            Assert.Equal(SiotRestartStatusCodeResult.Fail, await unreachable.RestartStatusAsync());
            Assert.Equal(SiotReadWriteCodeResult.Other, (await unreachable.ReadTagAsync("Setpoint")).Code);
            // The six failed calls are expected to leave six logged errors in total.
            Assert.Equal(6, logger.Errors.Count);

            // Appending api/ keeps the host reachable but sends requests to a path the gateway
            // does not serve, so the error surfaces as an HttpRequestException; the final ping
            // shows the gateway itself is still running.
            var wrongPath = new SiotClient(Address + "api/", logger);
            Assert.Equal(SiotCodeResult.Exception, await wrongPath.ExitAsync());
            Assert.IsType<HttpRequestException>(logger.Errors[^1]);
            Assert.Equal("pong", await Client.PingAsync());
        }

        [Fact]
        public async Task Trace_GoesToLoggerOnlyWhenEnabled()
        {
            var logger = new RecordingLogger();
            var client = new SiotClient(Address, logger);

            await client.PingAsync();
            // IsEnableTrace starts false, so the first ping records nothing.
            Assert.Empty(logger.Traces);

            logger.IsEnableTrace = true;
            await client.PingAsync();
            // After enabling tracing, one ping is expected to record two traces, the second
            // holding the reply text.
            Assert.Equal(2, logger.Traces.Count);
            Assert.Contains("pong", logger.Traces[1]);
        }
    }
}
