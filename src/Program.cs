/*
 * Entry point of the WebAssembly client: it mounts App and HeadOutlet, binds configuration into
 * ConfigurationBase, and registers the services the components inject before running the host. The
 * SignalR hub connection and the LocalApi HTTP client both take their addresses from
 * ConfigurationBase. Both also route requests through IncludeRequestCredentialsMessageHandler, so
 * browser credentials go with calls to the app and API roots. Registration order does not affect
 * resolution, because services are only built when first requested after Build.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using Microsoft.Extensions.DependencyInjection;
using GarroLio.Lunar.Blazor.Portfolio.Client;
using GarroLio.Lunar.Blazor.Portfolio.Client.Components.Token;
using GarroLio.Lunar.Blazor.Portfolio.Client.Services;
using CloudNimble.EasyAF.Configuration;
using GarroLio.Lunar.Core;
using Microsoft.AspNetCore.SignalR.Client;
using CloudNimble.Alexis.Auth.Blazor.WebAssembly;
using Microsoft.FeatureManagement;
using Havit.Blazor.Components.Web;
using CloudNimble.BlazorEssentials;
using CloudNimble.EasyAF.OData;
using MetaMask.Blazor;
using Microsoft.Extensions.Configuration;
using Nethereum.RPC.NonceServices;
using Nethereum.Web3;

namespace GarroLio.Lunar.Blazor.Portfolio.Client
{
    public static class Program
    {
        public static async Task Main(string[] args)
        {
            var builder = WebAssemblyHostBuilder.CreateDefault(args);
            // HeadOutlet is appended after the existing head contents, and App renders into the
            // element with id app.
            builder.RootComponents.Add<HeadOutlet>("head::after");
            builder.RootComponents.Add<App>("#app");

            // AppRoot and ApiRoot come from wwwroot/appsettings.json.
            builder.Services.AddSingleton(builder.Configuration.Get<ConfigurationBase>());
            builder.Services.AddSingleton<StateHasChangedConfig>();
            builder.Services.AddSingleton<ApiClient>();
            builder.Services.AddSingleton<LunarAppState>();
            builder.Services.AddSingleton(serviceProviders =>
            {
                var config = serviceProviders.GetService<ConfigurationBase>();
                // The hub URL is built by plain string concatenation, so AppRoot needs a trailing
                // slash. Without one, the hub name would be joined onto the last path segment.
                return new HubConnectionBuilder()
                    .WithUrl(new Uri($"{config.AppRoot}BlazarChainHub"), options =>
                    {
                        // Wraps SignalR's own HTTP handler so the HTTP requests SignalR makes also
                        // carry browser credentials.
                        options.HttpMessageHandlerFactory = innerHandler => new IncludeRequestCredentialsMessageHandler { InnerHandler = innerHandler };
                    }).WithAutomaticReconnect()
                    .Build();
            });

            builder.Services.AddHttpClient("LocalApi", (s, h) =>
            {
                h.BaseAddress = new Uri(s.GetService<ConfigurationBase>().ApiRoot);
            }).AddHttpMessageHandler<IncludeRequestCredentialsMessageHandler>();
            // AddHttpMessageHandler resolves this handler from DI for each client pipeline, so it
            // has to be registered. Transient lifetime gives each pipeline a fresh instance.
            builder.Services.AddTransient<IncludeRequestCredentialsMessageHandler>();

            // Both factories are delegates, so consumers get a new Web3 client or in-memory nonce
            // service on each call rather than one shared instance.
            builder.Services.AddSingleton(new IWeb3Factory(url => new Web3(url)));
            builder.Services.AddSingleton(new INonceServiceFactory((account, client) => new InMemoryNonceService(account, client)));

            builder.Services.AddScoped<TokenOnrampTemplate>();

            builder.Services.AddScoped<ContractHubService>();
            builder.Services.AddScoped<MetaMaskService>();
            // Resolving the interface through the concrete registration makes both types share one
            // MetaMaskService instance per scope.
            builder.Services.AddScoped<IMetaMaskService>(serviceProviders => serviceProviders.GetService<MetaMaskService>());
            builder.Services.AddAlexisWasmAuth<AlexisWebAssemblyAuthenticationStateProvider>();
            builder.Services.AddAuthorizationCore();
            builder.Services.AddFeatureManagement();

            builder.Services.AddHxServices();

            builder.Services.AddScoped<GlobalLoaderService>();
            builder.Services.AddScoped<Shared.AppHelper>();
            builder.Services.AddScoped<Services.OnramperWidget>();
            builder.Services.AddScoped<Services.CryptApiWidget>();
            builder.Services.AddScoped<Services.RampApiWidget>();
            builder.Services.AddScoped<ViewModels.AppViewModel>();
            builder.Services.AddScoped<ViewModels.IndexViewModel>();
            builder.Services.AddScoped<ViewModels.HelpCenterViewModel>();
            builder.Services.AddScoped<GarroLio.Lunar.Blazor.Portfolio.Client.ViewModels.OnrampViewModel>();
            builder.Services.AddScoped<GarroLio.Lunar.Blazor.Portfolio.Client.ViewModels.AnalyzeViewModel>();
            builder.Services.AddScoped<GarroLio.Lunar.Blazor.Portfolio.Client.ViewModels.TradeViewModel>();
            builder.Services.AddScoped<GarroLio.Lunar.Blazor.Portfolio.Client.ViewModels.DashboardViewModel>();

            await builder.Build().RunAsync().ConfigureAwait(false);
        }
    }
}
