/*
 * Shows one fixed status message inside a PageContainer's page content, chosen by the RouterMode
 * parameter: session check in progress, access denied or address not found.
 */
using CloudNimble.Blazor.Common.Controls.Metronic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace GarroLio.Lunar.Blazor.Portfolio.Client.Shared.Layout;

public class RouterView : ComponentBase
{

    #region Fields

    #endregion

    #region Properties

    [Parameter]
    public Mode RouterMode { get; set; }

    /// <summary>
    /// Authorizing is the first member, so an unset RouterMode defaults to it and the waiting
    /// message shows.
    /// </summary>
    public enum Mode
    {
        Authorizing,
        NotAuthorized,
        NotFound
    }

    #endregion


    #region Constructors

    #endregion


    #region Overrides of ComponentBase

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<PageContainer>(0);
        __builder.AddAttribute(1, "PageContent", (RenderFragment)((__builder2) => {
            // A value outside the three members, such as (Mode)5, matches no case and leaves the
            // page content empty.
            switch (RouterMode)
            {
                case RouterView.Mode.Authorizing:
                    __builder2.AddMarkupContent(2, "<p>Determining session state, please wait...</p>");
                    break;
                case RouterView.Mode.NotAuthorized:
                    __builder2.AddMarkupContent(3, "<p>You are not authorized to access this resource.</p>");
                    break;

                case RouterView.Mode.NotFound:
                    __builder2.AddMarkupContent(4, "<p>Sorry, there\'s nothing at this address.</p>");
                    break;
            }
        }));
        __builder.CloseComponent();
    }
    #endregion
}
