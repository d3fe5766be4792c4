/*
 * Checks that the layout components and the index view model stop listening to the shared app
 * state once they are disposed. The view model must also stop listening to the wallet's static
 * account event. Each test counts an event's handlers by reflection at the start, while the
 * subscriber is alive, and after it is disposed. It compares against the starting count instead of
 * zero, so handlers added elsewhere don't change the result.
 */
using Bunit;
using CloudNimble.BlazorEssentials;
using CloudNimble.EasyAF.Configuration;
using CloudNimble.EasyAF.OData;
using GarroLio.Lunar.Blazor.Portfolio.Client.Services;
using GarroLio.Lunar.Blazor.Portfolio.Client.Shared.Layout;
using GarroLio.Lunar.Blazor.Portfolio.Client.ViewModels;
using MetaMask.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Reflection;
using System.Threading.Tasks;
using Xunit;

namespace GarroLio.Lunar.Blazor.Portfolio.Client.Tests
{

	/// <summary>
	/// What subscribes to the singleton app state lets go of it when the container or renderer disposes it.
	/// </summary>
	public class DisposalTests
	{

		private static LunarAppState NewAppState() =>
			new LunarAppState(null, null, null, new ConfigurationBase(), new ApiClient(), null, null, new StateHasChangedConfig());

		/// <summary>
		/// Reads the private field behind a field-like event, which has the event's name, and
		/// counts its invocation list. The target is null for a static event, and a null field
		/// means no handlers, so it counts 0.
		/// </summary>
		private static int Subscribers(Type type, object target, string eventName) =>
			(type.GetField(eventName, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).GetValue(target) as Delegate)?.GetInvocationList().Length ?? 0;

		[Theory]
		[InlineData(typeof(Header))]
		[InlineData(typeof(NavMenu))]
		[InlineData(typeof(WalletDrawer))]
		public async Task LayoutComponentsUnsubscribeWhenDisposed(Type component)
		{
			var appState = NewAppState();
			var before = Subscribers(typeof(AppStateBase), appState, nameof(AppStateBase.PropertyChanged));
			await using var context = new BunitContext();
			// Loose mode answers the components' JS calls with default results instead of failing
			// the render.
			context.JSInterop.Mode = JSRuntimeMode.Loose;
			context.Services.AddSingleton(appState);
			context.AddAuthorization().SetAuthorized("tester");

			// Rendering the component by itself should add exactly one PropertyChanged handler.
			context.Render(builder => { builder.OpenComponent(0, component); builder.CloseComponent(); });
			Assert.Equal(before + 1, Subscribers(typeof(AppStateBase), appState, nameof(AppStateBase.PropertyChanged)));

			// Disposing the rendered components must remove that handler again.
			await context.DisposeComponentsAsync();
			Assert.Equal(before, Subscribers(typeof(AppStateBase), appState, nameof(AppStateBase.PropertyChanged)));
		}

		[Fact]
		public void IndexViewModelKeepsItsServicesAndUnsubscribesWhenItsScopeEnds()
		{
			var appState = NewAppState();
			var services = new ServiceCollection();
			services.AddSingleton(appState);
			services.AddSingleton(new ConfigurationBase());
			services.AddSingleton<NavigationManager>(new LunarAppStateTests.TestNavigationManager());
			services.AddHttpClient();
			services.AddSingleton(new IWeb3Factory(null));
			services.AddSingleton(new INonceServiceFactory(null));
			// The connection is built but never started, so nothing has to listen at that address.
			services.AddSingleton(new HubConnectionBuilder().WithUrl("http://127.0.0.1/BlazarChainHub").Build());
			services.AddScoped<MetaMaskService>();
			// Forwarding the interface to the concrete scoped registration resolves both to one
			// instance per scope, which the Assert.Same check relies on.
			services.AddScoped<IMetaMaskService>(provider => provider.GetService<MetaMaskService>());
			services.AddScoped<IndexViewModel>();
			var before = Subscribers(typeof(AppStateBase), appState, nameof(AppStateBase.PropertyChanged));
			var accountHandlers = Subscribers(typeof(IMetaMaskService), null, nameof(IMetaMaskService.AccountChangedEvent));

			// Ending the scope disposes the scoped view model, which must then leave both events.
			using (var scope = services.BuildServiceProvider().CreateScope())
			{
				var viewModel = scope.ServiceProvider.GetRequiredService<IndexViewModel>();
				Assert.Same(scope.ServiceProvider.GetService<IMetaMaskService>(), viewModel.MetaMaskService);
				Assert.Same(scope.ServiceProvider.GetService<HubConnection>(), viewModel.HubConnection);
			}

			Assert.Equal(before, Subscribers(typeof(AppStateBase), appState, nameof(AppStateBase.PropertyChanged)));
			Assert.Equal(accountHandlers, Subscribers(typeof(IMetaMaskService), null, nameof(IMetaMaskService.AccountChangedEvent)));
		}

	}
}
