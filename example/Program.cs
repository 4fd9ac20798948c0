// Short example of a caller: pings the gateway at the address given as the argument, prints its
// info, configures one device with two variables, writes both tags and reads them back.
using WELDEREX.SIOT.Client;
using WELDEREX.SIOT.Client.Model;

var client = new SiotClient(args[0], new ConsoleLogger());

var ping = await client.PingAsync();
Console.WriteLine($"ping: {ping ?? "no answer"}");
// PingAsync gives null both when the gateway answers with an error status and when the call
// throws, so any failure ends the run with exit code 1.
if (ping == null)
    return 1;

var info = await client.GetInfoAsync();
if (info != null)
    Console.WriteLine($"info: SN {info.SN}, IP {info.IP}, version {info.Version}");

var device = new SiotTagDeviceConfig
{
    Id = Guid.NewGuid(), Name = "Press1", ProtocolName = "ModbusTcp",
    Variables = new()
    {
        new SiotTagConfig { Id = Guid.NewGuid(), Name = "Temperature", DataType = "float", Address = "40001", Interval = 1000 },
        new SiotTagConfig { Id = Guid.NewGuid(), Name = "Count", DataType = "int32", Address = "40003", Interval = 1000 },
    },
};
// The devices go out as a bare JSON array body; a failed call comes back as Exception, which also
// stops the run here.
var config = await client.WriteTagConfigAsync(new[] { device });
Console.WriteLine($"writeTagConfig: {config}");
if (config != SiotCodeResult.Succeed)
    return 1;

var write = await client.WriteTagsAsync(new Dictionary<string, string> { ["Temperature"] = "36.6", ["Count"] = "42" });
Console.WriteLine($"write: {write.Code}");
// Other is also what the client returns when the call itself fails, and then Content is null, so
// the loop is skipped for it.
if (write.Code != SiotReadWriteCodeResult.Other)
    foreach (var (name, quality) in write.Content)
        Console.WriteLine($"  {name}: {quality}");

var read = await client.ReadTagsAsync(new[] { "Temperature", "Count" });
Console.WriteLine($"read: {read.Code}");
if (read.Code != SiotReadWriteCodeResult.Other)
    foreach (var (name, value) in read.Content)
        Console.WriteLine($"  {name} = {value.Data} ({value.Quality})");
// Any code but Success, including a partial success, gives exit code 1.
return read.Code == SiotReadWriteCodeResult.Success ? 0 : 1;

/// <summary>
/// The caller's side of the pluggable logger: warnings and errors go to the console.
/// </summary>
class ConsoleLogger : ISiotClientLogger
{
    /// <summary>
    /// Trace is off, so SiotClient skips its request and reply traces and only its error logs reach
    /// the console.
    /// </summary>
    public bool IsEnableTrace => false;
    public bool IsEnableInfo => true;
    public bool IsEnableWarn => true;
    public bool IsEnableError => true;
    public void LogTrace(string message, params object[] args) => Console.WriteLine("trace: " + string.Format(message, args));
    public void LogInfo(string message, params object[] args) => Console.WriteLine("info: " + string.Format(message, args));
    public void LogWarn(string message, params object[] args) => Console.WriteLine("warn: " + string.Format(message, args));
    /// <summary>
    /// The exception is dropped and only the formatted message is printed.
    /// </summary>
    public void LogWarn(Exception exception, string message, params object[] args) => LogWarn(message, args);
    public void LogError(string message, params object[] args) => Console.WriteLine("error: " + string.Format(message, args));
    public void LogError(Exception exception, string message, params object[] args) => LogError(message, args);
}
