// Stand-in for the Alexis sign-in library's authentication page. No sign-in service is reached: the
// login form takes the user's name, roles and picture as they are, and logout forgets them.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;

namespace CloudNimble.Alexis.Auth.Blazor.WebAssembly
{

	/// <summary>
	/// <c>authentication/login</c> shows the sign-in form; <c>authentication/logout</c> signs the user
	/// out and goes to the return address that <c>NavigateToLogout</c> put in the navigation state.
	/// </summary>
	[Route("/authentication/{action}")]
	public class Authentication : ComponentBase
	{

		#region Private Fields

		private string name = "";
		private string roles = "";
		private string picture = "";

		#endregion

		#region Properties

		[Parameter] public string Action { get; set; }

		/// <summary>
		/// Where the login returns to: the address RedirectToLogin came from.
		/// </summary>
		[SupplyParameterFromQuery] public string ReturnUrl { get; set; }

		[Inject] private NavigationManager Navigation { get; set; }

		[Inject] private IJSRuntime JS { get; set; }

		#endregion

		#region Overrides of ComponentBase

		/// <inheritdoc />
		protected override async Task OnParametersSetAsync()
		{
			if (Action == "logout")
			{
				await JS.InvokeVoidAsync("sessionStorage.removeItem", AlexisWebAssemblyAuthenticationStateProvider.StorageKey);
				var returnUrl = "";
				if (Navigation.HistoryEntryState != null)
				{
					using var state = JsonDocument.Parse(Navigation.HistoryEntryState);
					returnUrl = state.RootElement.GetProperty("returnUrl").GetString();
				}
				Navigation.NavigateTo(returnUrl, forceLoad: true);
			}
		}

		/// <inheritdoc />
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			if (Action != "login") { return; }

			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "card card-flush mb-6");
			builder.OpenElement(2, "div");
			builder.AddAttribute(3, "class", "card-body");
			builder.AddMarkupContent(4, "<h4 class=\"card-title fw-bold\">Sign in</h4>");
			AddField(builder, 5, "name", "Name", name, value => name = value);
			AddField(builder, 6, "roles", "Roles (comma-separated)", roles, value => roles = value);
			AddField(builder, 7, "picture", "Picture", picture, value => picture = value);
			builder.OpenElement(8, "button");
			builder.AddAttribute(9, "type", "button");
			builder.AddAttribute(10, "id", "signin");
			builder.AddAttribute(11, "class", "btn btn-primary");
			builder.AddAttribute(12, "onclick", EventCallback.Factory.Create(this, SignIn));
			builder.AddContent(13, "Sign in");
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Renders one labelled text box bound to a field.
		/// </summary>
		private void AddField(RenderTreeBuilder builder, int sequence, string id, string label, string value, System.Action<string> setValue)
		{
			builder.OpenRegion(sequence);
			builder.OpenElement(0, "label");
			builder.AddAttribute(1, "class", "form-label d-block mb-3");
			builder.AddContent(2, label);
			builder.OpenElement(3, "input");
			builder.AddAttribute(4, "id", id);
			builder.AddAttribute(5, "class", "form-control");
			builder.AddAttribute(6, "value", value);
			builder.AddAttribute(7, "oninput", EventCallback.Factory.CreateBinder(this, setValue, value));
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseRegion();
		}

		/// <summary>
		/// Stores the claims (name, each role, picture) and reloads the app at the return address, as
		/// the redirect back from a real sign-in would.
		/// </summary>
		private async Task SignIn()
		{
			var claims = new List<string[]> { new[] { "name", name } };
			claims.AddRange(roles.Split(',').Select(c => c.Trim()).Where(c => c.Length > 0).Select(c => new[] { "role", c }));
			if (!string.IsNullOrWhiteSpace(picture))
			{
				claims.Add(new[] { "picture", picture });
			}
			await JS.InvokeVoidAsync("sessionStorage.setItem", AlexisWebAssemblyAuthenticationStateProvider.StorageKey, JsonSerializer.Serialize(claims));
			Navigation.NavigateTo(ReturnUrl ?? "", forceLoad: true);
		}

		#endregion

	}
}
