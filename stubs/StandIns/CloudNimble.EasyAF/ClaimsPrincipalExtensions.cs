// Stand-in for CloudNimble.EasyAF's claims extensions, which no registry here serves: the one the
// header calls, in the namespace it imports.
using System.Linq;

namespace System.Security.Claims
{

	/// <summary>
	/// Reads claims off a <see cref="ClaimsPrincipal"/>.
	/// </summary>
	public static class ClaimsPrincipalExtensions
	{

		/// <summary>
		/// The value of the first claim of the given type, or null when there is none.
		/// </summary>
		public static string GetClaimValue(this ClaimsPrincipal principal, string claimType)
		{
			return principal.Claims.FirstOrDefault(c => c.Type == claimType)?.Value;
		}

	}
}
