// Stand-in for the Alexis sign-in library's authentication state provider. It signs no one in against
// a real service: the user is whoever the stand-in sign-in page stored in this tab's sessionStorage.
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.JSInterop;
using System.Linq;
using System.Security.Claims;
using System.Text.Json;
using System.Threading.Tasks;

namespace CloudNimble.Alexis.Auth.Blazor.WebAssembly
{

	/// <summary>
	/// Reads the signed-in user's claims from sessionStorage; none stored means anonymous.
	/// </summary>
	public class AlexisWebAssemblyAuthenticationStateProvider : AuthenticationStateProvider
	{

		#region Constants

		/// <summary>
		/// The sessionStorage key holding the claims as a JSON array of [type, value] pairs.
		/// </summary>
		internal const string StorageKey = "alexis.claims";

		#endregion

		#region Private Fields

		private readonly IJSRuntime jsRuntime;

		#endregion

		#region Constructors

		public AlexisWebAssemblyAuthenticationStateProvider(IJSRuntime jsRuntime)
		{
			this.jsRuntime = jsRuntime;
		}

		#endregion

		#region Public Methods

		/// <inheritdoc />
		public override async Task<AuthenticationState> GetAuthenticationStateAsync()
		{
			var stored = await jsRuntime.InvokeAsync<string>("sessionStorage.getItem", StorageKey);
			if (string.IsNullOrEmpty(stored))
			{
				return new AuthenticationState(new ClaimsPrincipal(new ClaimsIdentity()));
			}

			var claims = JsonSerializer.Deserialize<string[][]>(stored).Select(c => new Claim(c[0], c[1]));
			return new AuthenticationState(new ClaimsPrincipal(new ClaimsIdentity(claims, "Alexis", "name", "role")));
		}

		#endregion

	}
}
