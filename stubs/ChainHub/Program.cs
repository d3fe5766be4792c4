// Stand-in for the chain-hub server, which is not part of this repo: an empty SignalR hub at
// /BlazarChainHub that the client's hub connection can connect to. It listens on the port that AppRoot
// in src/wwwroot/appsettings.json names (see appsettings.json beside this file); --urls overrides it.
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.DependencyInjection;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddSignalR();

var app = builder.Build();
app.MapHub<BlazarChainHub>("/BlazarChainHub");
app.Run();

/// <summary>
/// The chain hub; the client calls no hub method yet.
/// </summary>
public class BlazarChainHub : Hub
{
}
