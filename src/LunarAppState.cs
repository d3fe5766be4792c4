/*
 * Shared application state for the client: it holds the SignalR hub connection, the navigation
 * entries and the header and footer action lists, and it reacts to its own property changes. The
 * constructor seeds four navigation items and subscribes to PropertyChanged. Every change raised
 * through the base class therefore flows through LunarAppState_PropertyChanged, which normally
 * ends by calling the StateHasChanged delegate to re-render whichever component registered it. Hub
 * calls need a started connection, and StartSignalRHub is what starts it.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using Microsoft.AspNetCore.SignalR.Client;
using CloudNimble.BlazorEssentials;
using CloudNimble.BlazorEssentials.Navigation;
using GarroLio.Lunar.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using CloudNimble.EasyAF.Configuration;
using CloudNimble.EasyAF.OData;
using CloudNimble.EasyAF.Core.Converters;
using GarroLio.Lunar.Core.Models;
using Microsoft.JSInterop;
using System.Security.Claims;

namespace GarroLio.Lunar.Blazor.Portfolio.Client
{

    public class LunarAppState : AppStateBase
    {

        #region Constants

        public const string AnonymousClientName = "Anonymous";

        #endregion

        #region Properties

        public HubConnection HubConnection { get; set; }

        public int CurrentChainId { get; set; }

        public List<ActionButton> FooterActions { get; private set; }

        public List<ActionButton> HeaderActions { get; private set; }

        #endregion

        #region Private Members
        private readonly ConfigurationBase config;
        private AssetSale currentSale;
        private bool disposedValue;
        private AssetSaleSummary nextSaleStatus;
        private AssetCollectionChain assetCollectionChain;
        private ApiClient oDataClient;
        /// <summary>
        /// Omits properties that hold their default values when serializing, and writes enums as
        /// their names rather than as numbers.
        /// </summary>
        private JsonSerializerOptions jsonSerializerOptions = new JsonSerializerOptions()
        {
            DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingDefault,
            Converters = { new JsonStringEnumConverter(), new IgnoreAuditFieldsJsonConverterFactory() }
        };
        #endregion

        #region Constructors

        /// <summary>
        /// All dependencies come from DI. Program registers this class as a singleton, so one
        /// instance and one hub connection are shared by every component.
        /// </summary>
        public LunarAppState(HubConnection hubConnection, NavigationManager navigationManager,
            IHttpClientFactory httpClientFactory, ConfigurationBase config, ApiClient oDataClient,
            IJSRuntime jsRuntime, IWebAssemblyHostEnvironment webAssemblyHostEnvironment,
            StateHasChangedConfig stateHasChangedConfig) : base(navigationManager, httpClientFactory, jsRuntime, webAssemblyHostEnvironment, stateHasChangedConfig)
        {
            HubConnection = hubConnection;
            this.config = config;
            this.oDataClient = oDataClient;

            var navItems = new List<NavigationItem>()
            {
                new NavigationItem("Dashboard", "fad fa-fw fa-desktop", "", "", true, "Dashboard", "fad fa-fw fa-2x fa-desktop", "", false),
                new NavigationItem("Onramp", "fad fa-fw fa-credit-card-front", "Onramp", "", true, "Crypto Onramp", "fad fa-fw fa-2x fa-credit-card-front", "", false),
                new NavigationItem("Analyze", "fad fa-fw fa-chart-waterfall", "Analyze", "", true, "Analyze Token", "fad fa-fw fa-2x fa-chart-waterfall", "", false),
                new NavigationItem("Trade", "fad fa-fw fa-right-left", "Trade", "", true, "Trade Crypto", "fad fa-fw fa-2x fa-right-left", "", false),
            };
            LoadNavItems(navItems);

            // Subscribing in the constructor means the handler sees property changes from the
            // first one on, including ClaimsPrincipal updates.
            PropertyChanged += LunarAppState_PropertyChanged;
        }
        #endregion


        private void LunarAppState_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(LoadingStatus):

                    if (LoadingStatus == LoadingStatus.Loaded)
                    {

                    }
                    break;

                case nameof(ClaimsPrincipal):

                    // Returning rather than breaking skips the StateHasChanged call at the end. A
                    // missing, unauthenticated or claim-less principal therefore triggers no
                    // re-render from this handler.
                    if (ClaimsPrincipal == null || ClaimsPrincipal?.Identity?.IsAuthenticated != true || ClaimsPrincipal?.Claims.Count() == 0)
                    {
                        return;
                    }

                    // Runs in the background without being awaited, so the property-change handler
                    // returns at once while the delayed JavaScript call happens about three
                    // seconds later.
                    Task.Run(async () =>
                    {
                        // The Twitter embedding library can't decide whether it's running yet,
                        // so the wait for it to start will wait forever if no tweets are queued up to load. Adding a
                        // fairly long timeout so that at least we're not stopping JS initialization for that long.
                        // Does not really address why Twitter script won't run unless we poke it.
                        await Task.Delay(3000);

                        await JSRuntime.InvokeVoidAsync("twttr.widgets.load");
                    });
                    break;

                default:
                    break;
            }
            // Reached for every property name except through the early return above. MainLayout
            // assigns this delegate to its own StateHasChanged.
            StateHasChanged.Action();
        }


        /// <summary>
        /// Starts the connection only when it is Disconnected, and awaits that start. Otherwise, if
        /// wait is true, it polls once per second while the state is Connecting. For example, a
        /// connection that finishes connecting 2.5 seconds in is checked at 0, 1, 2 and 3 seconds,
        /// and the method returns after about 3 seconds. Any other state, such as Connected or
        /// Reconnecting, returns at once.
        /// </summary>
        public async Task StartSignalRHub(bool wait = false)
        {
            if (HubConnection.State == HubConnectionState.Disconnected)
            {
                await HubConnection.StartAsync();
                return;
            }

            if (!wait) { return; }

            while (HubConnection.State == HubConnectionState.Connecting)
            {
                Console.WriteLine("Waiting 1 second for SignalR connection...");
                await Task.Delay(1000);
            }
        }



        #region IDisposable

        /// <summary>
        /// The disposedValue flag makes every call after the first do nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                }

                disposedValue = true;
            }
        }

        #endregion
    }
}
