// Stand-in for Havit's Blazor component services, which no registry here serves. The client uses no
// Havit component, so there is nothing to register.
using Microsoft.Extensions.DependencyInjection;

namespace Havit.Blazor.Components.Web
{

	/// <summary>
	/// Registers the services of the Havit components.
	/// </summary>
	public static class HxServiceCollectionExtensions
	{

		public static IServiceCollection AddHxServices(this IServiceCollection services)
		{
			return services;
		}

	}
}
