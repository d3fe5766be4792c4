// Stand-in for MetaMask.Blazor's MetaMaskService, which no registry here serves; the client only
// registers it and subscribes to the interface's events.
namespace MetaMask.Blazor
{

	/// <summary>
	/// The browser wallet service.
	/// </summary>
	public class MetaMaskService : IMetaMaskService
	{
	}
}
