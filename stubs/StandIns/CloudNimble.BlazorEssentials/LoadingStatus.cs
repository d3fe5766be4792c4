// Stand-in for CloudNimble.BlazorEssentials' LoadingStatus, which no registry here serves.
namespace CloudNimble.BlazorEssentials
{

	/// <summary>
	/// Whether the app state has finished loading.
	/// </summary>
	public enum LoadingStatus
	{
		NotLoaded,
		Loaded
	}
}
