/*
 * Provides the shared setup for every test class. Each test instance gets a gateway on a newly
 * picked loopback port and a client aimed at it, and the gateway is disposed when the test ends.
 * Because xUnit creates a new instance for each test, no gateway state carries from one test to
 * the next. The class also builds the sample device and inner-tag configuration most tests write
 * first. It defines a logger that records traces and error exceptions so tests can inspect them.
 */
using Newtonsoft.Json.Linq;

using WELDEREX.SIOT.Client.Model;
using WELDEREX.SIOT.Client.Stubs;

using System.Net;
using System.Net.Sockets;

namespace WELDEREX.SIOT.Client.Tests
{
    /// <summary>
    /// Starts a fresh stand-in gateway on a free loopback port for each test, with a client on it.
    /// </summary>
    public abstract class GatewayTest : IDisposable
    {
        /// <summary>
        /// As a field initializer, Address is set before the constructor body runs, so the gateway
        /// and the client are built on the same port.
        /// </summary>
        protected readonly string Address = $"http://127.0.0.1:{FreePort()}/";
        protected readonly SiotGateway Gateway;
        protected readonly SiotClient Client;

        protected GatewayTest()
        {
            Gateway = new SiotGateway(Address);
            Client = new SiotClient(Address);
        }

        public void Dispose() => Gateway.Dispose();

        /// <summary>
        /// Binding to port 0 lets the operating system choose a free port, which is read back and
        /// released so the caller can bind it.
        /// </summary>
        protected static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Two devices; Press1 holds a repeated address (40001) and an empty one (Label).
        /// </summary>
        protected static List<SiotTagDeviceConfig> SampleDevices() => new()
        {
            new SiotTagDeviceConfig
            {
                // Device ids are fixed, but Variable gives each variable a new Guid, so two calls
                // to SampleDevices produce configurations that serialize differently.
                Id = Guid.Parse("11111111-0000-0000-0000-000000000001"), Name = "Press1", ProtocolName = "ModbusTcp", Model = "P-200",
                Params = new JObject { ["ip"] = "127.0.0.1", ["station"] = 1 },
                Variables = new()
                {
                    Variable("Temperature", "float", "40001", 1000),
                    Variable("Pressure", "float", "40001", 1000),
                    Variable("Count", "int32", "40005", 5000),
                    Variable("Label", "string", "", 5000),
                },
            },
            new SiotTagDeviceConfig
            {
                Id = Guid.Parse("11111111-0000-0000-0000-000000000002"), Name = "Robot1", ProtocolName = "OpcUa",
                Variables = new() { Variable("Speed", "double", "", 1000) },
            },
        };

        /// <summary>
        /// Only string variables get a StringLength, 16, which the browse test reads back as
        /// TagStrLen; all other types leave it null.
        /// </summary>
        private static SiotTagConfig Variable(string name, string type, string address, int interval)
            => new() { Id = Guid.NewGuid(), Name = name, DataType = type, Address = address, Interval = interval, StringLength = type == "string" ? "16" : null, Desc = name + " of the device" };

        protected static List<SiotInnerTagConfig> SampleInnerTags() => new()
        {
            new SiotInnerTagConfig { Id = Guid.NewGuid(), Name = "Setpoint", DataType = "float", SettingValue = "20.5" },
            new SiotInnerTagConfig { Id = Guid.NewGuid(), Name = "Recipe", DataType = "string", SettingValue = "A" },
        };

        /// <summary>
        /// Each write is asserted here, so a test that depends on tags fails at setup rather than
        /// at a later read.
        /// </summary>
        protected async Task WriteSampleConfigAsync()
        {
            Assert.Equal(SiotCodeResult.Succeed, await Client.WriteTagConfigAsync(SampleDevices()));
            Assert.Equal(SiotCodeResult.Succeed, await Client.WriteInnerTagConfigAsync(SampleInnerTags()));
        }
    }

    /// <summary>
    /// Logger that keeps what it is given.
    /// </summary>
    public class RecordingLogger : ISiotClientLogger
    {
        /// <summary>
        /// Traces are stored already formatted with their arguments, so tests can search the text.
        /// </summary>
        public List<string> Traces { get; } = new();
        public List<Exception> Errors { get; } = new();
        /// <summary>
        /// IsEnableTrace is settable and starts false, so a test can switch tracing on mid-test;
        /// info, warn and error are always enabled.
        /// </summary>
        public bool IsEnableTrace { get; set; }
        public bool IsEnableInfo => true;
        public bool IsEnableWarn => true;
        public bool IsEnableError => true;
        public void LogTrace(string message, params object[] args) => Traces.Add(string.Format(message, args));
        public void LogInfo(string message, params object[] args) { }
        public void LogWarn(string message, params object[] args) { }
        public void LogWarn(Exception exception, string message, params object[] args) { }
        public void LogError(string message, params object[] args) { }
        /// <summary>
        /// Only the exception is kept: errors logged without an exception, and all info and warn
        /// messages, are dropped, so Errors counts exception-carrying errors only.
        /// </summary>
        public void LogError(Exception exception, string message, params object[] args) => Errors.Add(exception);
    }
}
