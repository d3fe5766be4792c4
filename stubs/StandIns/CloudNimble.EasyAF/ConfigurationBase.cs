// Stand-in for CloudNimble.EasyAF's ConfigurationBase, which no registry here serves: the two
// settings the client reads, bound from wwwroot/appsettings.json.
namespace CloudNimble.EasyAF.Configuration
{

	/// <summary>
	/// The app's settings.
	/// </summary>
	public class ConfigurationBase
	{

		/// <summary>
		/// Absolute address of the app's server, ending in a slash; the chain hub lives below it.
		/// </summary>
		public string AppRoot { get; set; }

		/// <summary>
		/// Absolute address of the API that the LocalApi client calls.
		/// </summary>
		public string ApiRoot { get; set; }

	}
}
