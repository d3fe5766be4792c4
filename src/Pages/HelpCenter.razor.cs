/*
 * Renders the help center for users in the "user" role as a PageContainer holding empty
 * placeholder divs. An external help-desk script fills them with a knowledge base and a contact
 * form. The page registers its re-render method with the injected view model. After the first
 * render it asks the script to reload so the script finds the placeholders.
 */
using CloudNimble.Blazor.Common.Controls.Metronic;
using GarroLio.Lunar.Blazor.Portfolio.Client.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System.Threading.Tasks;

namespace GarroLio.Lunar.Blazor.Portfolio.Client.Pages
{

	/// <summary>
	/// Blazor Page for our Help Center.
	/// </summary>
	[Authorize(Roles = "user")]
	[Route("/HelpCenter")]
	public class HelpCenter : ComponentBase
	{

		#region Properties

		[Inject] private IJSRuntime JS { get; set; }

		[Inject] private HelpCenterViewModel viewModel { get; set; }

		#endregion

		#region Public Methods

		/// <inheritdoc />
		protected override async Task OnInitializedAsync()
		{
			viewModel.StateHasChanged.Action = StateHasChanged;
			await Task.CompletedTask;
		}

		/// <inheritdoc />
		protected override async Task OnAfterRenderAsync(bool firstRender)
		{
			// The placeholders exist in the DOM only after a render has completed, so the reload
			// waits for OnAfterRenderAsync. Running it only on the first render keeps later
			// re-renders from reloading the embeds.
			if (firstRender)
			{
				await JS.InvokeVoidAsync("Reamaze.reload");
			}
		}

		/// <inheritdoc />
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenComponent<PageContainer>(0);
			builder.AddAttribute(1, "PageContent", (RenderFragment)(content => content.AddMarkupContent(2,
				"<div class=\"help-center\"><div class=\"row h-100\"><div class=\"col-xl-9 col-lg-12\"><div data-reamaze-embed=\"kb\"></div></div>\r\n                " +
				"<div class=\"col-xl-3 col-lg-12\"><div class=\"card\"><div class=\"card-body p-0\"><ul class=\"list-group list-group-flush\">" +
				"<li class=\"list-group-item\"><h2 class=\"font-medium text-inverse\">Contact Us</h2></li>\r\n                                " +
				"<li class=\"list-group-item\"><div data-reamaze-embed=\"conversations\" data-reamaze-embed-subject=\"I need help with something!\"></div></li>" +
				"</ul></div></div></div></div></div>")));
			builder.CloseComponent();
		}

		#endregion

	}
}
