// Stand-in for the Alexis sign-in library's RedirectToLogin component: it sends the user to the
// stand-in sign-in page of this library instead of the real sign-in service.
using Microsoft.AspNetCore.Components;
using System;

namespace CloudNimble.Alexis.Auth.Blazor.WebAssembly
{

	/// <summary>
	/// Goes to the sign-in page, with the current address to come back to.
	/// </summary>
	public class RedirectToLogin : ComponentBase
	{

		[Inject] private NavigationManager Navigation { get; set; }

		/// <inheritdoc />
		protected override void OnInitialized()
		{
			Navigation.NavigateTo("authentication/login?returnUrl=" + Uri.EscapeDataString(Navigation.Uri));
		}

	}
}
