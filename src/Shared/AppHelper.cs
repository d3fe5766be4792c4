namespace GarroLio.Lunar.Blazor.Portfolio.Client.Shared
{

	/// <summary>
	/// Helpers shared by the app's components; registered in Program, used by no component yet.
	/// </summary>
	public class AppHelper
	{
	}
}
