/*
 * Shows a centred block with the app logo, styled by the ld and ld-breath classes, and the text
 * Loading...; the markup is fixed and takes no parameters.
 */
using Microsoft.AspNetCore.Components;


namespace GarroLio.Lunar.Blazor.Portfolio.Client.Shared
{
    public class Loading : Microsoft.AspNetCore.Components.ComponentBase
    {
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.AddMarkupContent(0, "<div class=\"d-flex align-items-center justify-content-center h-75 w-100\"><div class=\"col-6 mx-auto text-center loading\"><div><img src=\"images/app-logo.svg\" class=\"ld ld-breath\"></div>\r\n        <div>Loading...</div></div></div>");
        }
    }
}
