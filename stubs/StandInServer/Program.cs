// Stand-in server: plays, on 127.0.0.1, the outside servers that the suite's parts talk to and that
// can't be had here. Each stand-in maps its own endpoints from its own file.
// Usage: dotnet StandInServer.dll <port>
var port = args.Length > 0 ? int.Parse(args[0]) : 5080;
var builder = WebApplication.CreateBuilder();
builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
var app = builder.Build();
app.MapSgGstGateway();
app.MapPaymentGateway();
app.MapIpmFeeds();
app.MapWelteriaPlatform();
app.Run();
