namespace GarroLio.Lunar.Blazor.Portfolio.Client.Services
{

	/// <summary>
	/// The Onramper purchase widget; registered in Program, used by no page yet.
	/// </summary>
	public class OnramperWidget
	{
	}
}
