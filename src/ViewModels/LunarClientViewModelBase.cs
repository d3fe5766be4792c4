using CloudNimble.BlazorEssentials;
using CloudNimble.EasyAF.Configuration;
using CloudNimble.EasyAF.OData;
using Microsoft.AspNetCore.Components;
using System.Net.Http;

namespace GarroLio.Lunar.Blazor.Portfolio.Client.ViewModels
{

	/// <summary>
	/// The base view model for pages that use the OData <see cref="ApiClient"/>.
	/// </summary>
	public class LunarClientViewModelBase : ViewModelBase<ConfigurationBase, LunarAppState>
	{

		#region Properties

		/// <summary>
		/// The <see cref="ApiClient"/> instance for this view model.
		/// </summary>
		public ApiClient ODataClient { get; private set; }

		#endregion

		#region Constructors

		/// <summary>
		/// Creates a new <see cref="LunarClientViewModelBase"/> instance.
		/// </summary>
		/// <param name="navigationManager">The <see cref="NavigationManager"/> instance for this view model.</param>
		/// <param name="httpClientFactory">An instance of an <see cref="IHttpClientFactory"/>.</param>
		/// <param name="odataClient">The <see cref="ApiClient"/> instance for this view model.</param>
		/// <param name="configuration">The <see cref="ConfigurationBase"/> instance for this view model.</param>
		/// <param name="appState">The Lunar-specific <see cref="LunarAppState"/> for this application.</param>
		public LunarClientViewModelBase(NavigationManager navigationManager, IHttpClientFactory httpClientFactory, ApiClient odataClient, ConfigurationBase configuration, LunarAppState appState)
			: base(navigationManager, httpClientFactory, configuration, appState)
		{
			// This is stored without a null check, so derived view models get a null ODataClient
			// if the container provides none.
			ODataClient = odataClient;
		}

		#endregion

	}
}
