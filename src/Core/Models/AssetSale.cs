namespace GarroLio.Lunar.Core.Models
{

	/// <summary>
	/// A sale of a collection's assets; LunarAppState keeps the current one.
	/// </summary>
	public class AssetSale
	{
	}
}
