namespace GarroLio.Lunar.Core.Models
{

	/// <summary>
	/// The chain an asset collection lives on; LunarAppState keeps the current one.
	/// </summary>
	public class AssetCollectionChain
	{
	}
}
