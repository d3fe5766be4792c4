namespace GarroLio.Lunar.Blazor.Portfolio.Client.Services
{

	/// <summary>
	/// The CryptAPI payment widget; registered in Program, used by no page yet.
	/// </summary>
	public class CryptApiWidget
	{
	}
}
