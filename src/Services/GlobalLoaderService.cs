namespace GarroLio.Lunar.Blazor.Portfolio.Client.Services
{

	/// <summary>
	/// Shows the app-wide loader; registered in Program, used by no page yet.
	/// </summary>
	public class GlobalLoaderService
	{
	}
}
