// Stand-in for MetaMask.Blazor's Chain, which no registry here serves; the client names no chain.
namespace MetaMask.Blazor.Enums
{

	/// <summary>
	/// The chains the wallet can switch to.
	/// </summary>
	public enum Chain
	{
	}
}
