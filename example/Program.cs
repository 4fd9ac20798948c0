// Short example: configures an inner tag on the gateway at the address given as the argument,
// writes and reads it back, then asks the gateway to exit.
using WELDEREX.SIOT.Client;
using WELDEREX.SIOT.Client.Model;

var client = new SiotClient(args[0]);
var info = await client.GetInfoAsync();
Console.WriteLine($"gateway {info?.SN}, version {info?.Version}, ping: {await client.PingAsync()}");

await client.WriteInnerTagConfigAsync(new[] { new SiotInnerTagConfig { Id = Guid.NewGuid(), Name = "Setpoint", DataType = "float", SettingValue = "20.5" } });
Console.WriteLine($"Setpoint starts at {(await client.ReadTagAsync("Setpoint")).Content?.Data}");
var write = await client.WriteTagAsync("Setpoint", "21.5");
var read = await client.ReadTagAsync("Setpoint");
Console.WriteLine($"write: {write.Code}, read: {read.Code}, Setpoint = {read.Content?.Data} ({read.Content?.Quality})");
Console.WriteLine($"exit: {await client.ExitAsync()}");
