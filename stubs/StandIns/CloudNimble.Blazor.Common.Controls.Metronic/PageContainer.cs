// Stand-in for the Metronic PageContainer control, which no registry here serves: each of its three
// slots is rendered in a plain div, without the theme's page chrome.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace CloudNimble.Blazor.Common.Controls.Metronic
{

	/// <summary>
	/// A page with a toolbar (content on the left, actions on the right) above its content.
	/// </summary>
	public class PageContainer : ComponentBase
	{

		#region Properties

		[Parameter] public RenderFragment PageContent { get; set; }

		[Parameter] public RenderFragment ToolbarContent { get; set; }

		[Parameter] public RenderFragment ToolbarActions { get; set; }

		#endregion

		#region Overrides of ComponentBase

		/// <inheritdoc />
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "toolbar-content");
			builder.AddContent(2, ToolbarContent);
			builder.CloseElement();
			builder.OpenElement(3, "div");
			builder.AddAttribute(4, "class", "toolbar-actions");
			builder.AddContent(5, ToolbarActions);
			builder.CloseElement();
			builder.OpenElement(6, "div");
			builder.AddAttribute(7, "class", "page-content");
			builder.AddContent(8, PageContent);
			builder.CloseElement();
		}

		#endregion

	}
}
