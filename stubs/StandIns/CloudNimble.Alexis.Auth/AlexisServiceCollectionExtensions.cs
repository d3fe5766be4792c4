// Stand-in for the Alexis sign-in library's service registration; the sign-in service itself is not
// rebuilt here (see README.md).
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.DependencyInjection;

namespace CloudNimble.Alexis.Auth.Blazor.WebAssembly
{

	/// <summary>
	/// Registers the sign-in stand-in.
	/// </summary>
	public static class AlexisServiceCollectionExtensions
	{

		/// <summary>
		/// Registers <typeparamref name="TProvider"/> as the app's <see cref="AuthenticationStateProvider"/>.
		/// </summary>
		public static IServiceCollection AddAlexisWasmAuth<TProvider>(this IServiceCollection services)
			where TProvider : AuthenticationStateProvider
		{
			return services.AddScoped<AuthenticationStateProvider, TProvider>();
		}

	}
}
