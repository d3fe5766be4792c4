// Stand-in for MetaMask.Blazor's IMetaMaskService, which no registry here serves. There is no browser
// wallet here: nothing raises these events.
using MetaMask.Blazor.Enums;
using System;
using System.Threading.Tasks;

namespace MetaMask.Blazor
{

	/// <summary>
	/// The browser wallet, and the events it raises when its account or chain changes.
	/// </summary>
	public interface IMetaMaskService
	{

		static event Func<string, Task> AccountChangedEvent;

		static event Func<(long, Chain), Task> ChainChangedEvent;

	}
}
