namespace GarroLio.Lunar.Blazor.Portfolio.Client.ViewModels
{

	/// <summary>
	/// The view model for the dashboard (<see cref="Pages.Index"/>); registered in Program, not injected yet.
	/// </summary>
	public class DashboardViewModel
	{
	}
}
