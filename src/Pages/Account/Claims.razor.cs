/*
 * Shows the signed-in user's claims as a two-column table of claim type and value, built directly
 * on the render tree inside an AuthorizeView. Users who are not authorized see a short sign-in
 * message instead.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using System.Security.Claims;

namespace GarroLio.Lunar.Blazor.Portfolio.Client.Pages.Account
{

	/// <summary>
	/// A <see href="https://learn.microsoft.com/en-us/aspnet/core/blazor/components">Blazor Component</see> for reviewing signed-in user <see cref="System.Security.Claims.Claim">Claims</see>.
	/// </summary>
	[Authorize]
	[Route("/claims")]
	public class Claims : ComponentBase
	{

		/// <inheritdoc />
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenComponent<AuthorizeView>(0);
			// The Authorized fragment receives the current AuthenticationState as its context and
			// reads the user's claims from it.
			builder.AddAttribute(1, "Authorized", (RenderFragment<AuthenticationState>)(context => table =>
			{
				table.OpenElement(2, "table");
				table.AddAttribute(3, "class", "table table-bordered table-striped table-condensed table-responsive");
				table.AddMarkupContent(4, "<thead><tr><th>Claim Type</th>\r\n                    <th>Claim Value</th></tr></thead>\r\n            ");
				table.OpenElement(5, "tbody");
				// Sequence numbers 6 to 11 repeat on every pass of the loop because they mark
				// positions in the code, not rows. Each claim yields one row.
				foreach (var claim in (context.User.Identity as ClaimsIdentity).Claims)
				{
					table.OpenElement(6, "tr");
					table.OpenElement(7, "td");
					// AddContent inserts the claim text as encoded text, not as markup.
					table.AddContent(8, claim.Type);
					table.CloseElement();
					table.AddMarkupContent(9, "\r\n                    ");
					table.OpenElement(10, "td");
					table.AddContent(11, claim.Value);
					table.CloseElement();
					table.CloseElement();
				}
				table.CloseElement();
				table.CloseElement();
			}));
			builder.AddAttribute(12, "NotAuthorized", (RenderFragment<AuthenticationState>)(context => message =>
				message.AddMarkupContent(13, "\r\n        Login required to review claims.\r\n    ")));
			builder.CloseComponent();
		}

	}
}
