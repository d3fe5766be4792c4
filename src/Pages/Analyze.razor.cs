/*
 * Renders the token analysis page for any authorized user as one block of static markup. It shows
 * a heading card followed by a card whose iframe embeds a third-party chart and trade feed and
 * fills the remaining space.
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
	/// Blazor Page for analyzing token transactions.
	/// </summary>
	[Authorize]
	[Route("/Analyze")]
	public class Analyze : ComponentBase
	{

		#region Properties

		/// <summary>
		/// Defaults to an empty list, so it is never null unless a parent passes null.
		/// </summary>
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
			// This is a single markup frame, so Blazor inserts it as raw HTML. The iframe's query
			// string sets the embed's colors and turns on its chart and trades views. Its allow
			// list lets the frame use clipboard, sharing, autoplay, payment and location features.
			builder.AddMarkupContent(0,
				"<div class=\"flooz-container1 d-flex flex-column flex-fill\"><div class=\"card card-flush mb-6\"><div class=\"card-body text-muted\">" +
				"<h4 class=\"card-title text-gray-800 fw-bold\">The Lowdown</h4>\r\n            " +
				"<h6 class=\"card-subtitle fw-normal\">Get transaction details for ZALRILOR. Other tokens coming soon!</h6></div></div>\r\n\r\n    " +
				"<div class=\"card card-flush mb-6 flex-fill\"><div class=\"card-body text-muted\">" +
				"<iframe width=\"100%\" height=\"100%\" allow=\"clipboard-read *; clipboard-write *; web-share *; autoplay *; payment *; geolocation *\" " +
				"src=\"https://coinbrain.com/embed/bnb-0xc1a59a17f87ba6651eb8e8f707db7672647c45bd?theme=custom&accent=6639e4&padding=0&background=0c0d0f&chart=1&trades=1\"></iframe>" +
				"</div></div></div>");
		}

		#endregion

	}
}
