namespace GarroLio.Lunar.Core.Models
{

	/// <summary>
	/// The status of an asset sale; LunarAppState keeps the next one's.
	/// </summary>
	public class AssetSaleSummary
	{
	}
}
