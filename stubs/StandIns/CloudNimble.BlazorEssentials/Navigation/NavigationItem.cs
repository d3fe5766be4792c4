// Stand-in for CloudNimble.BlazorEssentials' NavigationItem, which no registry here serves: only the
// members the client calls.
using System;
using System.Linq;
using System.Security.Claims;

namespace CloudNimble.BlazorEssentials.Navigation
{

	/// <summary>
	/// One entry of the navigation menu and the page title it gives the header.
	/// </summary>
	public class NavigationItem
	{

		#region Properties

		public string Text { get; set; }

		public string Icon { get; set; }

		/// <summary>
		/// The route, relative to the app's base address.
		/// </summary>
		public string Url { get; set; }

		public string Category { get; set; }

		public bool IsVisible { get; set; }

		public string PageTitle { get; set; }

		public string PageIcon { get; set; }

		/// <summary>
		/// Comma-separated roles that may see the item; blank for any signed-in user.
		/// </summary>
		public string Roles { get; set; }

		public bool AllowAnonymous { get; set; }

		#endregion

		#region Constructors

		public NavigationItem(string text, string icon, string url, string category, bool isVisible, string pageTitle, string pageIcon, string roles, bool allowAnonymous)
		{
			Text = text;
			Icon = icon;
			Url = url;
			Category = category;
			IsVisible = isVisible;
			PageTitle = pageTitle;
			PageIcon = pageIcon;
			Roles = roles;
			AllowAnonymous = allowAnonymous;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Anonymous items show to everyone; the others to a signed-in user with one of the roles, or
		/// to any signed-in user when no role is named.
		/// </summary>
		public bool IsVisibleToUser(ClaimsPrincipal user)
		{
			if (AllowAnonymous) { return true; }
			if (user?.Identity?.IsAuthenticated != true) { return false; }
			return string.IsNullOrWhiteSpace(Roles) || Roles.Split(',').Any(c => user.IsInRole(c.Trim()));
		}

		#endregion

	}
}
