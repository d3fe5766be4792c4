// Stand-in for CloudNimble.EasyAF's OData ApiClient, which no registry here serves; the client only
// hands it on.
namespace CloudNimble.EasyAF.OData
{

	/// <summary>
	/// The OData client of the app's API.
	/// </summary>
	public class ApiClient
	{
	}
}
