// Stand-in for CloudNimble.BlazorEssentials' StateHasChangedConfig, which no registry here serves.
using System;

namespace CloudNimble.BlazorEssentials
{

	/// <summary>
	/// Holds the re-render callback of whichever component last took it over.
	/// </summary>
	public class StateHasChangedConfig
	{

		public Action Action { get; set; }

	}
}
