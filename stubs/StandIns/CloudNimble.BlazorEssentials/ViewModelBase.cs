// Stand-in for CloudNimble.BlazorEssentials' ViewModelBase, which no registry here serves: only the
// members the client calls.
using Microsoft.AspNetCore.Components;
using System;
using System.Net.Http;

namespace CloudNimble.BlazorEssentials
{

	/// <summary>
	/// Base of the page view models: holds the app state and a re-render callback of its own.
	/// </summary>
	public class ViewModelBase<TConfig, TAppState> : IDisposable
	{

		#region Properties

		public TAppState AppState { get; }

		/// <summary>
		/// The page that uses this view model points its Action at its own StateHasChanged.
		/// </summary>
		public StateHasChangedConfig StateHasChanged { get; } = new StateHasChangedConfig();

		#endregion

		#region Constructors

		/// <summary>
		/// Creates a new view model. The navigation manager, client factory and configuration are
		/// taken for the derived view models; this stand-in keeps none of them.
		/// </summary>
		public ViewModelBase(NavigationManager uriHelper, IHttpClientFactory httpClientFactory, TConfig configuration, TAppState appState)
		{
			AppState = appState;
		}

		#endregion

		#region IDisposable

		/// <summary>
		/// This stand-in holds nothing to release.
		/// </summary>
		public void Dispose()
		{
		}

		#endregion

	}
}
