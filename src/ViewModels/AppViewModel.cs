namespace GarroLio.Lunar.Blazor.Portfolio.Client.ViewModels
{

	/// <summary>
	/// The view model of the app as a whole; registered in Program, used by no component yet.
	/// </summary>
	public class AppViewModel
	{
	}
}
