using CloudNimble.BlazorEssentials.Navigation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;

namespace GarroLio.Lunar.Blazor.Common.Controls;

/// <summary>
/// One entry of the side menu: a link to the item's route with its icon and text, marked active
/// while that route is the current page.
/// </summary>
public class LunarMenuItemGroup : ComponentBase
{

    #region Properties

    [Parameter]
    public NavigationItem NavigationItem { get; set; }

    [Parameter]
    public LunarMenuItem.MenuLinkStyle Style { get; set; }

    #endregion


    #region Overrides of ComponentBase

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "menu-item");
        __builder.OpenComponent<NavLink>(2);
        __builder.AddAttribute(3, "class", "menu-link");
        // The route is relative to the base address; the empty one is the root page.
        __builder.AddAttribute(4, "href", NavigationItem.Url);
        // Matching the whole address keeps the root entry from being active on every page.
        __builder.AddAttribute(5, "Match", NavLinkMatch.All);
        __builder.AddAttribute(6, "ChildContent", (RenderFragment)((__builder2) => {
            __builder2.OpenElement(7, "span");
            __builder2.AddAttribute(8, "class", "menu-icon");
            __builder2.OpenElement(9, "i");
            __builder2.AddAttribute(10, "class", NavigationItem.Icon);
            __builder2.CloseElement();
            __builder2.CloseElement();
            __builder2.OpenElement(11, "span");
            __builder2.AddAttribute(12, "class", "menu-title");
            __builder2.AddContent(13, NavigationItem.Text);
            __builder2.CloseElement();
        }));
        __builder.CloseComponent();
        __builder.CloseElement();
    }

    #endregion
}
