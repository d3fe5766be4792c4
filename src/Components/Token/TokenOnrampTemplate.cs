namespace GarroLio.Lunar.Blazor.Portfolio.Client.Components.Token
{

	/// <summary>
	/// The onramp template of a token; registered in Program, used by no page yet.
	/// </summary>
	public class TokenOnrampTemplate
	{
	}
}
