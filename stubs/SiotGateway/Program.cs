// Plain stand-in for the gateway device: starts SiotGateway on the address given as the argument
// (for example http://127.0.0.1:5080/) and runs until the exit command stops it.
using WELDEREX.SIOT.Client.Stubs;

using var gateway = new SiotGateway(args[0]);
Console.WriteLine($"Stand-in gateway listening on {args[0]}");
await gateway.Completion;
