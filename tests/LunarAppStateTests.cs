/*
 * Starts the chain hub project as a separate process on a free loopback port for this test class.
 * LunarAppState is then built with a real SignalR HubConnection pointed at that process. The tests
 * check that StartSignalRHub connects from Disconnected, and that it returns at once while a start
 * is already running unless wait is true. They also check that property changes call the render
 * action, except when a signed-out principal is assigned. On dispose the fixture kills the hub's
 * whole process tree.
 */
using CloudNimble.BlazorEssentials;
using CloudNimble.EasyAF.Configuration;
using CloudNimble.EasyAF.OData;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.SignalR.Client;
using System;
using System.Diagnostics;
using System.Security.Claims;
using System.Threading.Tasks;
using Xunit;

namespace GarroLio.Lunar.Blazor.Portfolio.Client.Tests
{

	/// <summary>
	/// Starts the chain-hub stand-in (<c>dotnet run --project stubs/ChainHub</c>) on a free loopback port.
	/// </summary>
	public class ChainHubFixture : IAsyncLifetime
	{

		public string Url { get; private set; }

		private Process hub;

		public async Task InitializeAsync()
		{
			Url = $"http://127.0.0.1:{AppFixture.FreePort()}/";
			hub = await AppFixture.StartAsync("stubs/ChainHub", Url);
		}

		public Task DisposeAsync()
		{
			hub.Kill(entireProcessTree: true);
			return Task.CompletedTask;
		}

	}

	/// <summary>
	/// LunarAppState's hub start and its property-change rule.
	/// </summary>
	public class LunarAppStateTests : IClassFixture<ChainHubFixture>
	{

		private readonly ChainHubFixture hub;

		public LunarAppStateTests(ChainHubFixture hub)
		{
			this.hub = hub;
		}

		internal class TestNavigationManager : NavigationManager
		{
			public TestNavigationManager()
			{
				// NavigationManager must be initialized with a base URI and a current URI before
				// use; both are set to loopback here.
				Initialize("http://127.0.0.1/", "http://127.0.0.1/");
			}
		}

		/// <summary>
		/// The app state as Program builds it, its hub connection pointed at the stand-in hub.
		/// </summary>
		private LunarAppState NewAppState(StateHasChangedConfig stateHasChanged)
		{
			// Url ends with a slash, so BlazarChainHub is appended directly to form the hub path.
			var hubConnection = new HubConnectionBuilder().WithUrl(new Uri($"{hub.Url}BlazarChainHub")).WithAutomaticReconnect().Build();
			return new LunarAppState(hubConnection, new TestNavigationManager(), null, new ConfigurationBase { AppRoot = hub.Url }, new ApiClient(), null, null, stateHasChanged);
		}

		[Fact]
		public async Task StartSignalRHubConnectsFromDisconnected()
		{
			var appState = NewAppState(new StateHasChangedConfig());
			await appState.StartSignalRHub();
			Assert.Equal(HubConnectionState.Connected, appState.HubConnection.State);
			await appState.HubConnection.DisposeAsync();
		}

		[Fact]
		public async Task StartSignalRHubWaitsWhileConnectingOnlyWhenAskedTo()
		{
			var appState = NewAppState(new StateHasChangedConfig());
			var starting = appState.HubConnection.StartAsync();
			Assert.Equal(HubConnectionState.Connecting, appState.HubConnection.State);

			// The connection is still Connecting here, so without wait the returned task has
			// already completed.
			Assert.True(appState.StartSignalRHub().IsCompleted);
			await appState.StartSignalRHub(wait: true);
			Assert.Equal(HubConnectionState.Connected, appState.HubConnection.State);
			await starting;
			await appState.HubConnection.DisposeAsync();
		}

		[Fact]
		public void PropertyChangesRerenderExceptASignedOutPrincipal()
		{
			var renders = 0;
			var appState = NewAppState(new StateHasChangedConfig { Action = () => renders++ });

			// A ClaimsIdentity with no authentication type is unauthenticated, and assigning it
			// must not trigger a render.
			appState.ClaimsPrincipal = new ClaimsPrincipal(new ClaimsIdentity());
			Assert.Equal(0, renders);

			// Index 3 assumes the state builds at least four nav items.
			appState.CurrentNavItem = appState.NavItems[3];
			Assert.Equal(1, renders);
		}

	}
}
