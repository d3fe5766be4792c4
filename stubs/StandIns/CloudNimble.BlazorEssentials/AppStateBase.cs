// Stand-in for CloudNimble.BlazorEssentials' AppStateBase, which no registry here serves: only the
// members the client calls.
using CloudNimble.BlazorEssentials.Navigation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Security.Claims;
using System.Threading.Tasks;

namespace CloudNimble.BlazorEssentials
{

	/// <summary>
	/// App-wide state: the signed-in principal, the navigation items and the current one, raising
	/// <see cref="PropertyChanged"/> when they change.
	/// </summary>
	public class AppStateBase : INotifyPropertyChanged, IDisposable
	{

		#region Private Fields

		private readonly NavigationManager navigationManager;
		private ClaimsPrincipal claimsPrincipal;
		private NavigationItem currentNavItem;
		private LoadingStatus loadingStatus;

		#endregion

		#region Properties

		/// <summary>
		/// Set by the layout; <see cref="RefreshClaimsPrincipal"/> reads the current user from it.
		/// </summary>
		public AuthenticationStateProvider AuthenticationStateProvider { get; set; }

		public ClaimsPrincipal ClaimsPrincipal
		{
			get => claimsPrincipal;
			set => Set(ref claimsPrincipal, value);
		}

		public NavigationItem CurrentNavItem
		{
			get => currentNavItem;
			set => Set(ref currentNavItem, value);
		}

		public LoadingStatus LoadingStatus
		{
			get => loadingStatus;
			set => Set(ref loadingStatus, value);
		}

		public IJSRuntime JSRuntime { get; }

		public List<NavigationItem> NavItems { get; private set; } = new List<NavigationItem>();

		/// <summary>
		/// The re-render callback handed in by the container; the layout points its Action at itself.
		/// </summary>
		public StateHasChangedConfig StateHasChanged { get; }

		#endregion

		#region Events

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates a new <see cref="AppStateBase"/> instance. The client factory and host environment
		/// are taken for the derived states; this stand-in keeps neither.
		/// </summary>
		public AppStateBase(NavigationManager navigationManager, IHttpClientFactory httpClientFactory, IJSRuntime jsRuntime,
			IWebAssemblyHostEnvironment webAssemblyHostEnvironment, StateHasChangedConfig stateHasChangedConfig)
		{
			this.navigationManager = navigationManager;
			JSRuntime = jsRuntime;
			StateHasChanged = stateHasChangedConfig;
		}

		#endregion

		#region Public Methods

		public void LoadNavItems(List<NavigationItem> navItems)
		{
			NavItems = navItems;
		}

		/// <summary>
		/// Makes current the item whose Url is the base-relative path of the current address, without
		/// its query or fragment, ignoring case; null when none is.
		/// </summary>
		public void SetCurrentNavItem()
		{
			var path = navigationManager.ToBaseRelativePath(navigationManager.Uri).Split('?', '#')[0];
			CurrentNavItem = NavItems.FirstOrDefault(c => string.Equals(c.Url, path, StringComparison.OrdinalIgnoreCase));
		}

		public async Task RefreshClaimsPrincipal()
		{
			ClaimsPrincipal = (await AuthenticationStateProvider.GetAuthenticationStateAsync()).User;
		}

		#endregion

		#region Private Methods

		private void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
		{
			if (Equals(field, value)) { return; }
			field = value;
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion

		#region IDisposable

		protected virtual void Dispose(bool disposing)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion

	}
}
