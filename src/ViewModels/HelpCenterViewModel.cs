using CloudNimble.BlazorEssentials;
using CloudNimble.EasyAF.Configuration;
using CloudNimble.EasyAF.OData;
using Microsoft.AspNetCore.Components;
using System.Linq.Expressions;
using System.Net.Http;

namespace GarroLio.Lunar.Blazor.Portfolio.Client.ViewModels
{
	/// <summary>
	/// The view model for the <see cref="Pages.HelpCenter"/> page.
	/// </summary>
	public class HelpCenterViewModel : LunarClientViewModelBase
	{

		#region Constructors

		/// <summary>
		/// Creates a new <see cref="HelpCenterViewModel"/> instance.
		/// </summary>
		/// <param name="uriHelper">The <see cref="NavigationManager"/> instance for this view model.</param>
		/// <param name="httpClientFactory">An instance of an <see cref="IHttpClientFactory"/>.</param>
		/// <param name="odataClient">The <see cref="CloudNimble.EasyAF.OData.ApiClient"/> instance for this view model.</param>
		/// <param name="configuration">The <see cref="ConfigurationBase"/> instance for this view model.</param>
		/// <param name="appState">The Lunar-specific <see cref="LunarAppState"/> for this application.</param>
		public HelpCenterViewModel(NavigationManager uriHelper, IHttpClientFactory httpClientFactory, ApiClient odataClient, ConfigurationBase configuration, LunarAppState appState)
			: base(uriHelper, httpClientFactory, odataClient, configuration, appState)
		{
			
		}

		#endregion

	}
}
