/*
 * Renders the account-details page for users in the "user" role. It is a PageContainer whose main
 * area and both toolbar sides are filled with fixed markup. The page hands its re-render method to
 * the injected IndexViewModel so the view model can refresh it.
 */
using CloudNimble.Blazor.Common.Controls.Metronic;
using GarroLio.Lunar.Blazor.Portfolio.Client.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Threading.Tasks;

namespace GarroLio.Lunar.Blazor.Portfolio.Client.Pages
{
	/// <summary>
	/// Blazor Page for the account details of the signed-in user.
	/// </summary>
	[Authorize(Roles = "user")]
	[Route("/AccountDetails")]
	public class AccountDetails : ComponentBase
	{

		#region Properties

		[Inject] private IndexViewModel viewModel { get; set; }

		#endregion

		#region Public Methods

		/// <inheritdoc />
		protected override async Task OnInitializedAsync()
		{
			viewModel.StateHasChanged.Action = StateHasChanged;
			await Task.CompletedTask;
		}

		/// <inheritdoc />
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenComponent<PageContainer>(0);
			// These attribute names must match the RenderFragment parameters that PageContainer
			// declares, because Blazor throws when asked to set a parameter the component does not
			// have.
			builder.AddAttribute(1, "PageContent", (RenderFragment)(content => content.AddMarkupContent(2, "<h1>How do you like me now?</h1>")));
			builder.AddAttribute(3, "ToolbarContent", (RenderFragment)(content => content.AddMarkupContent(4, "\r\n\t\tHi from the left!\r\n\t")));
			builder.AddAttribute(5, "ToolbarActions", (RenderFragment)(content => content.AddMarkupContent(6, "\r\n\t\tHi from the right!\r\n\t")));
			builder.CloseComponent();
		}

		#endregion


	}
}
