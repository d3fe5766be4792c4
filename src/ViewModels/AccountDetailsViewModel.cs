using CloudNimble.BlazorEssentials;
using CloudNimble.EasyAF.Configuration;
using CloudNimble.EasyAF.Core;
using Microsoft.AspNetCore.Components;
using System.Linq.Expressions;
using System.Net.Http;

namespace GarroLio.Lunar.Blazor.Portfolio.Client.ViewModels
{
	/// <summary>
	/// The view model for account details.
	/// </summary>
	public class AccountDetailsViewModel : ViewModelBase<ConfigurationBase, LunarAppState>
	{

		#region Constructors

		/// <summary>
		/// Creates a new <see cref="AccountDetailsViewModel"/> instance.
		/// </summary>
		/// <param name="configuration">The <see cref="ConfigurationBase"/> instance for this view model.</param>
		/// <param name="appState">The <see cref="LunarAppState"/> instance for this view model.</param>
		/// <param name="uriHelper">The <see cref="NavigationManager"/> instance for this view model.</param>
		/// <param name="httpClientFactory">An instance of an <see cref="IHttpClientFactory"/>.</param>
		public AccountDetailsViewModel(ConfigurationBase configuration, LunarAppState appState, NavigationManager uriHelper, IHttpClientFactory httpClientFactory) :
			base(uriHelper: uriHelper, httpClientFactory: httpClientFactory, configuration: configuration, appState: appState) 
		{
			// These checks run only after the base constructor has already received the arguments.
			// A null argument is therefore rejected here, unless the base constructor itself
			// throws first.
			Ensure.ArgumentNotNull(httpClientFactory, nameof(httpClientFactory));
			Ensure.ArgumentNotNull(appState, nameof(appState));
		}

		#endregion

	}
}
