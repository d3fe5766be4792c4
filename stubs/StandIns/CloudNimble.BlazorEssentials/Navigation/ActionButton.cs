// Stand-in for CloudNimble.BlazorEssentials' ActionButton, which no registry here serves; the client
// only keeps lists of them.
namespace CloudNimble.BlazorEssentials.Navigation
{

	/// <summary>
	/// A button offered in a header or footer action list.
	/// </summary>
	public class ActionButton
	{
	}
}
