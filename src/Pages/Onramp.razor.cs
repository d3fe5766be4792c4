/*
 * Renders the fiat purchase page for any authorized user as one static markup block: a heading
 * card and an iframe embedding a third-party trade widget.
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
	/// Blazor Page for buying tokens with fiat currency.
	/// </summary>
	[Authorize]
	[Route("/Onramp")]
	public class Onramp : ComponentBase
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
			await Task.CompletedTask;
		}

		/// <inheritdoc />
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			// The widget is set up for buying only. swapDisabled=true turns swapping off and
			// onRampDisabled=false turns the fiat on-ramp on. swapToTokenAddress preselects the
			// target token, network=bsc chooses the chain, and onRampDefaultAmount=200 prefills
			// the amount. The allow list grants the frame camera, clipboard, payment and location
			// access, among others.
			builder.AddMarkupContent(0,
				"<div class=\"flooz-container\"><div class=\"card card-flush mb-6\"><div class=\"card-body text-muted\"><h4 class=\"card-title text-gray-800 fw-bold\">The Lowdown</h4>\r\n            " +
				"<h6 class=\"card-subtitle fw-normal\">Purchase verified chain-native and stablecoins via Moonpay or Transak.</h6></div></div>\r\n\r\n    " +
				"<iframe allow=\"clipboard-read *; clipboard-write *; web-share *; autoplay *; camera *; payment *; geolocation *\" " +
				"src=\"https://flooz.trade/embed/trade?swapDisabled=true&swapToTokenAddress=0xc1A59a17F87ba6651Eb8E8F707db7672647c45bD&swapLockToToken=false&onRampDisabled=false&onRampAsDefault=false&onRampDefaultAmount=200&network=bsc&lightMode=false&backgroundColor=transparent&primaryColor=%236639e4&roundedCorners=16&padding=28&refId=YOUR_REF_ID\"></iframe></div>");
		}

		#endregion

	}
}
