/*
 * Renders the trading page for any authorized user. It shows a heading card with a disclaimer
 * link, plus an iframe embedding the same third-party trade widget as the Onramp page, set up for
 * swaps. It also registers its re-render method with the injected IndexViewModel.
 */
using CloudNimble.BlazorEssentials.Navigation;
using GarroLio.Lunar.Blazor.Portfolio.Client.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GarroLio.Lunar.Blazor.Portfolio.Client.Pages
{

	/// <summary>
	/// Blazor Page for trading tokens.
	/// </summary>
	[Authorize]
	[Route("/Trade")]
	public class Trade : ComponentBase
	{

		#region Properties

		[Parameter]
		public List<ActionButton> AuthenticatedActions { get; set; } = new List<ActionButton>();

		[Parameter]
		public List<ActionButton> UnauthenticatedActions { get; set; } = new List<ActionButton>();

		[Inject] private LunarAppState appState { get; set; }

		[Inject] private IndexViewModel viewModel { get; set; }

		#endregion

		#region Public Methods

		/// <inheritdoc />
		protected override async Task OnInitializedAsync()
		{
			// The view model calls this action to re-render the page. BuildRenderTree itself reads
			// only constant markup.
			viewModel.StateHasChanged.Action = StateHasChanged;
			await Task.CompletedTask;
		}

		/// <inheritdoc />
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			// Unlike Onramp, swapDisabled=false turns swapping on and onRampDisabled=true turns
			// the fiat on-ramp off. The token address, chain, colors and padding match the Onramp
			// embed.
			builder.AddMarkupContent(0,
				"<div class=\"flooz-container\"><div class=\"card card-flush mb-6\"><div class=\"card-body text-muted\"><h4 class=\"card-title text-gray-800 fw-bold\">The Lowdown</h4>\r\n            " +
				"<h6 class=\"card-subtitle fw-normal\">\r\n                Trade any token (including ZALRILOR) with low fees. \r\n                " +
				"<strong>PLEASE NOTE:</strong> If you are trading ZALRILOR, please see the <a href=\"https://governance.dao.example/c/start-here/zalrilor-token-disclaimer\" target=\"_blank\">ZALRILOR Token Disclaimer</a>.\r\n            " +
				"</h6></div></div>\r\n\r\n    " +
				"<iframe allow=\"clipboard-read *; clipboard-write *; web-share *; autoplay *; camera *; payment *; geolocation *\" " +
				"src=\"https://flooz.trade/embed/trade?swapDisabled=false&swapToTokenAddress=0xc1A59a17F87ba6651Eb8E8F707db7672647c45bD&swapLockToToken=false&onRampDisabled=true&onRampAsDefault=false&onRampDefaultAmount=200&network=bsc&lightMode=false&backgroundColor=transparent&primaryColor=%236639e4&roundedCorners=16&padding=28&refId=YOUR_REF_ID\"></iframe></div>");
		}

		#endregion

	}
}
