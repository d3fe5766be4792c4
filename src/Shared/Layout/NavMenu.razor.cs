/*
 * Renders the left primary aside: a brand area with full and mini logos and a minimize toggle, a
 * scrollable menu, and an empty footer. The menu lists the shared app state's nav items, filtered
 * by what the signed-in user may see and grouped under category headings, inside an AuthorizeView
 * that shows nothing to signed-out users. A PropertyChanged subscription re-renders the list when
 * state changes, and Dispose removes it. After the first render five page scripts are initialized
 * in a fixed order.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using GarroLio.Lunar.Blazor.Common.Controls;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace GarroLio.Lunar.Blazor.Portfolio.Client.Shared.Layout;

public class NavMenu : ComponentBase, IDisposable
{
    #region Fields

    /// <summary>
    /// Kept in a field so Dispose can remove the same delegate.
    /// </summary>
    private PropertyChangedEventHandler stateChangedHandler;

    #endregion


    #region Properties

    /// <summary>
    /// Source of the nav items; also passed down as a cascading value.
    /// </summary>
    [Inject]
    private LunarAppState appState { get; set; }

    [Inject]
    private IJSRuntime JS { get; set; }

    #endregion


    #region Constructors

    #endregion


    #region Overrides of ComponentBase

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "id", "kt_aside_primary");
        __builder.AddAttribute(2, "class", "aside-primary d-flex flex-column");
        __builder.AddMarkupContent(3, "<div class=\"d-flex flex-stack flex-column-auto h-60px px-6 pt-6\" id=\"kt_aside_primary_brand\"><div class=\"aside-primary-logo\"><img alt=\"Logo\" src=\"assets/media/logos/logo-full-dark.svg\" class=\"h-20px\"></div>\r\n        <div class=\"aside-primary-logo-mini\" data-kt-toggle=\"true\" data-kt-toggle-state=\"active\" data-kt-toggle-target=\"body\" data-kt-toggle-name=\"aside-primary-minimize\" data-kt-toggle-mode=\"on\"><img alt=\"Logo\" src=\"assets/media/logos/logo-mini-dark.svg\" class=\"h-20px\"></div>\r\n        <button class=\"btn btn-icon btn-flex btn-sm btn-color-muted btn-active-color- dark justify-content-end aside-primary-minimize-toggle\" data-kt-toggle=\"true\" data-kt-toggle-state=\"active\" data-kt-toggle-target=\"body\" data-kt-toggle-name=\"aside-primary-minimize\"><i class=\"fa-solid fa-arrow-left fs-3\"></i></button></div>\r\n    \r\n    \r\n    ");
        __builder.OpenElement(4, "div");
        __builder.AddAttribute(5, "class", "flex-column-fluid px-2 pt-8 pb-5");
        __builder.AddAttribute(6, "id", "kt_aside_primary_navs");
        __builder.OpenElement(7, "div");
        __builder.AddAttribute(8, "id", "kt_aside_primary_menu_wrapper");
        __builder.AddAttribute(9, "class", "hover-scroll-overlay-y ps-2 pe-5 me-n2");
        __builder.AddAttribute(10, "data-kt-scroll", "true");
        __builder.AddAttribute(11, "data-kt-scroll-height", "auto");
        __builder.AddAttribute(12, "data-kt-scroll-dependencies", "{default: '#kt_aside_primary_brand, #kt_aside_primary_footer', lg: '#kt_aside_primary_brand, #kt_aside_primary_footer'}");
        __builder.AddAttribute(13, "data-kt-scroll-wrappers", "#kt_aside_primary_navs");
        __builder.AddAttribute(14, "data-kt-scroll-offset", "15px");
        __builder.OpenElement(15, "div");
        __builder.AddAttribute(16, "class", "menu menu-column menu-rounded menu-active-bg menu-title-gray-500 menu-active-title-dark menu-active-icon-dark fs-4 fw-bold");
        __builder.AddAttribute(17, "id", "#kt_aside_primary_menu");
        __builder.AddAttribute(18, "data-kt-menu", "true");
        // Cascades the same appState instance to descendants. IsFixed tells the renderer the value
        // never changes, so it tracks no subscribers; replacing Value later would not reach
        // children, while changes inside the object still show when this component re-renders.
        __builder.OpenComponent<CascadingValue<LunarAppState>>(19);
        __builder.AddAttribute(20, "Value", appState);
        __builder.AddAttribute(21, "IsFixed", true);
        __builder.AddAttribute(22, "ChildContent", (RenderFragment)((__builder2) => {
            __builder2.OpenComponent<AuthorizeView>(23);
            __builder2.AddAttribute(24, "Authorized", (RenderFragment<AuthenticationState>)((context) => (__builder3) => {
                // Filters with IsVisibleToUser against the current AuthenticationState user, then
                // groups by Category; GroupBy keeps keys in order of first appearance and items in
                // source order. Example: items in categories A, B, A give group A with the first
                // and third items, then group B. A null category forms its own group.
                foreach (var category in from c in appState.NavItems where c.IsVisibleToUser(context.User) group c by c.Category)
                {
                    // Null, empty and whitespace-only keys get no heading; their items still
                    // render below.
                    if (!string.IsNullOrWhiteSpace(category.Key))
                    {
                        __builder3.OpenElement(25, "div");
                        __builder3.AddAttribute(26, "class", "menu-item");
                        // Keying each heading by its category lets the diff move headings with
                        // their category when the visible set changes; keys are distinct because
                        // each group key is.
                        __builder3.SetKey(category.Key);
                        __builder3.OpenElement(27, "div");
                        __builder3.AddAttribute(28, "class", "menu-content pt-8 pb-2");
                        __builder3.OpenElement(29, "span");
                        __builder3.AddAttribute(30, "class", "menu-section text-muted text-uppercase fs-8 ls-1");
                        __builder3.AddContent(31, category.Key);
                        __builder3.CloseElement();
                        __builder3.CloseElement();
                        __builder3.CloseElement();
                    }

                    // This second filter runs after the heading is written, so a category whose
                    // items all fail IsVisible still shows its heading with nothing under it.
                    foreach (var item in category.Where(c => c.IsVisible))
                    {
                        // Each item is rendered by the shared menu-item group control in the
                        // normal link style.
                        __builder3.OpenComponent<GarroLio.Lunar.Blazor.Common.Controls.LunarMenuItemGroup>(32);
                        __builder3.AddAttribute(33, "NavigationItem", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<CloudNimble.BlazorEssentials.Navigation.NavigationItem>(item));
                        __builder3.AddAttribute(34, "Style", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<GarroLio.Lunar.Blazor.Common.Controls.LunarMenuItem.MenuLinkStyle>(LunarMenuItem.MenuLinkStyle.Normal));
                        __builder3.CloseComponent();
                    }
                }
            }));
            // Signed-out users get an empty menu area.
            __builder2.AddAttribute(35, "NotAuthorized", (RenderFragment<AuthenticationState>)((context) => (__builder3) => {
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(36, "\r\n    \r\n    \r\n    <div class=\"d-flex align-items-end flex-column-auto px-6 py-5 h-75px\" id=\"kt_aside_primary_footer\"></div>");
        __builder.CloseElement();
    }
    protected override async Task OnInitializedAsync()
    {
        // Dispose removes this handler when the component leaves the page.
        stateChangedHandler = (sender, e) =>
        {
            // Re-renders on any property change; which property changed is ignored.
            StateHasChanged();
        };
        appState.PropertyChanged += stateChangedHandler;

        // The task is already complete, so this await never yields and the method returns a
        // finished task.
        await Task.FromResult(0);
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            // Scripts run once, after the aside's elements first exist in the page, and in this
            // order; each call is awaited, so if one throws a JSException the later ones do not
            // run.
            await JS.InvokeVoidAsync("window.KTDrawer.init");
            await JS.InvokeVoidAsync("window.KTScroll.init");
            await JS.InvokeVoidAsync("window.KTToggle.init");
            await JS.InvokeVoidAsync("window.KTMenu.init");
            await JS.InvokeVoidAsync("window.KTLayoutAside.init");
        }
    }

    #endregion

    #region Dispose

    /// <summary>
    /// Lets go of the shared app state, which outlives this component.
    /// </summary>
    public void Dispose()
    {
        // A null handler, if initialization never ran, makes this removal a no-op.
        appState.PropertyChanged -= stateChangedHandler;
    }

    #endregion
}
