/*
 * Renders one static scroll-to-top element marked with data-kt-scrolltop for page script to act
 * on; the after-render hook does no work on first or later renders.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace GarroLio.Lunar.Blazor.Portfolio.Client.Shared.Layout;

public class ScrollTop : ComponentBase
{

    #region Fields

    #endregion


    #region Properties

    [Inject]
    private IJSRuntime JS { get; set; }

    #endregion


    #region Constructors


    #endregion


    #region Overrides of ComponentBase

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // Fully static markup under a single sequence number, so the diff never changes it after
        // the first render.
        __builder.AddMarkupContent(0, "<div id=\"kt_scrolltop\" class=\"scrolltop\" data-kt-scrolltop=\"true\"><span class=\"svg-icon\"><i class=\"fad fa-chevron-double-right\"></i></span></div>");
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            // Nothing right now because we're using the Metronic ScrollTop class
        }
    }

    #endregion

}
