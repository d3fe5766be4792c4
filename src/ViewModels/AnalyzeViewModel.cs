namespace GarroLio.Lunar.Blazor.Portfolio.Client.ViewModels
{

	/// <summary>
	/// The view model for the <see cref="Pages.Analyze"/> page; registered in Program, not injected yet.
	/// </summary>
	public class AnalyzeViewModel
	{
	}
}
