namespace GarroLio.Lunar.Blazor.Portfolio.Client.Services
{

	/// <summary>
	/// Talks to the chain contracts through the hub; registered in Program, used by no page yet.
	/// </summary>
	public class ContractHubService
	{
	}
}
