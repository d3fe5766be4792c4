using CloudNimble.BlazorEssentials;
using CloudNimble.EasyAF.Configuration;
using CloudNimble.EasyAF.Core;
using GarroLio.Lunar.Blazor.Portfolio.Client.Services;
using MetaMask.Blazor;
using MetaMask.Blazor.Enums;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.SignalR.Client;
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Net.Http;
using System.Numerics;
using System.Threading.Tasks;

namespace GarroLio.Lunar.Blazor.Portfolio.Client.ViewModels
{
	/// <summary>
	/// The view model for the <see cref="Pages.Index"/> page.
	/// </summary>
	public class IndexViewModel : ViewModelBase<ConfigurationBase, LunarAppState>, IDisposable
	{

		#region Properties

		public HubConnection HubConnection { get; set; }

		/// <summary>
		/// The <see cref="IMetaMaskService"/> for this view model.
		/// </summary>
		public IMetaMaskService MetaMaskService { get; set; }

		#endregion

		#region Constructors

		/// <summary>
		/// Creates a new <see cref="IndexViewModel"/> instance.
		/// </summary>
		/// <param name="configuration">The <see cref="ConfigurationBase"/> instance for this view model.</param>
		/// <param name="appState">The <see cref="LunarAppState"/> instance for this view model.</param>
		/// <param name="uriHelper">The <see cref="NavigationManager"/> instance for this view model.</param>
		/// <param name="httpClientFactory">An instance of an <see cref="IHttpClientFactory"/>.</param>
		public IndexViewModel(IMetaMaskService metaMaskService, IWeb3Factory web3Factory, INonceServiceFactory nonceServiceFactory, HubConnection hubConnection, ConfigurationBase configuration,
			LunarAppState appState, NavigationManager uriHelper, IHttpClientFactory httpClientFactory) :
			base(uriHelper: uriHelper, httpClientFactory: httpClientFactory, configuration: configuration, appState: appState)
		{
			Ensure.ArgumentNotNull(httpClientFactory, nameof(httpClientFactory));
			Ensure.ArgumentNotNull(appState, nameof(appState));
			MetaMaskService = metaMaskService;
			HubConnection = hubConnection;
			// This subscribes to the shared app state. Dispose must unsubscribe, or the app state
			// keeps this view model reachable.
			AppState.PropertyChanged += AppState_PropertyChanged;

			// These are static events on the interface, so the subscriptions outlive the instance
			// until Dispose removes them.
			IMetaMaskService.AccountChangedEvent += MetaMaskService_AccountChangedEvent;
			IMetaMaskService.ChainChangedEvent += MetaMaskService_ChainChangedEvent;
		}

		private void AppState_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
		}

		private async Task MetaMaskService_ChainChangedEvent((long, Chain) arg)
		{

		}

		private async Task MetaMaskService_AccountChangedEvent(string arg)
		{

		}
		private void WalletStatus_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{

		}

		#endregion

		#region IDisposable Implementation

		/// <inheritdoc />
		public new void Dispose()
		{
			// The class re-implements IDisposable, so the container's Dispose through the interface
			// runs this "new" method and its unsubscribe logic.
			base.Dispose();
			AppState.PropertyChanged -= AppState_PropertyChanged;
			IMetaMaskService.AccountChangedEvent -= MetaMaskService_AccountChangedEvent;
			IMetaMaskService.ChainChangedEvent -= MetaMaskService_ChainChangedEvent;
		}
		#endregion

	}
}
