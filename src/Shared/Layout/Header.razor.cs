/*
 * Renders the page header: a mobile menu toggle and logo, a toolbar heading showing the current
 * nav item's page title, and an avatar that opens a sign-out dropdown. The title and avatar source
 * are read from the injected shared app state on every render. A PropertyChanged subscription made
 * at initialization triggers those re-renders, and Dispose removes it. After the first render a
 * script call wires up the dropdown, and the sign-out link hands off to the authentication logout
 * route.
 */
using System;
using System.ComponentModel;
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.JSInterop;

namespace GarroLio.Lunar.Blazor.Portfolio.Client.Shared.Layout;

public class Header : ComponentBase, IDisposable
{

    #region Fields

    /// <summary>
    /// Holds the one delegate instance that is both added and removed; a second lambda written in
    /// Dispose would not compare equal, so -= would leave the subscription in place.
    /// </summary>
    private PropertyChangedEventHandler stateChangedHandler;

    #endregion


    #region Properties

    /// <summary>
    /// Shared state read for the title, the signed-in user's claims and change notifications.
    /// </summary>
    [Inject]
    private LunarAppState appState { get; set; }

    #endregion


    #region Constructors

    #endregion


    #region Overrides of ComponentBase

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // Sequence numbers are fixed literals per source position; the renderer's diff matches
        // frames by them, so edits must keep them unique and increasing rather than computed.
        // Every Open below is paired with a Close further down, ending with the last eight closes.
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "id", "kt_header");
        __builder.AddAttribute(2, "style");
        __builder.AddAttribute(3, "class", "header d-flex align-items-stretch");
        __builder.OpenElement(4, "div");
        __builder.AddAttribute(5, "class", "container-custom container-fluid d-flex flex-stack");
        __builder.AddMarkupContent(6, "<div class=\"d-flex d-lg-none align-items-center\"><button class=\"btn btn-icon btn-flex btn-sm btn-color-muted btn-active-color-gray-900 justify-content-start aside-primary-minimize-toggle\" id=\"kt_aside_mobile_toggle\"><i class=\"fa-solid fa-bars fs-2\"></i></button>\r\n\t\t\t\r\n\t\t\t\r\n\t\t\t<a href=\"../dist/index.html\" class=\"d-block d-lg-none\"><img alt=\"Logo\" src=\"assets/media/logos/logo-full-dark.svg\" class=\"h-20px\"></a></div>\r\n\t\t\r\n\t\t\r\n\t\t");
        __builder.OpenElement(7, "div");
        __builder.AddAttribute(8, "class", "d-flex flex-stack w-lg-100");
        __builder.AddAttribute(9, "id", "kt_header_wrapper");
        __builder.OpenElement(10, "div");
        __builder.AddAttribute(11, "class", "toolbar d-flex align-items-center gap-2 py-5 py-lg-0");
        __builder.AddAttribute(12, "id", "kt_toolbar");
        __builder.AddAttribute(13, "data-kt-swapper", "true");
        __builder.AddAttribute(14, "data-kt-swapper-mode", "prepend");
        __builder.AddAttribute(15, "data-kt-swapper-parent", "{default: '#kt_content_container', lg: '#kt_header_wrapper'}");
        __builder.OpenElement(16, "div");
        __builder.AddAttribute(17, "class", "d-flex align-items-center gap-2");
        __builder.AddMarkupContent(18, "<button class=\"btn btn-icon btn-flex btn-sm btn-color-muted btn-active-color-dark justify-content-start aside-secondary-collapse-toggle\" data-kt-toggle=\"true\" data-kt-toggle-target=\"body\" data-kt-toggle-name=\"aside-secondary-collapse\" data-kt-toggle-mode=\"on\"><i class=\"fa-solid fa-arrow-right fs-3\"></i></button>\r\n\t\t\t\t\t\r\n\t\t\t\t\t\r\n                    ");
        __builder.OpenElement(19, "h1");
        __builder.AddAttribute(20, "class", "d-flex flex-column text-dark fw-bolder fs-2 mb-0");
        // Null when no nav item is current; AddContent then writes nothing and the heading stays
        // empty.
        __builder.AddContent(21, appState.CurrentNavItem?.PageTitle);
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(22, "\r\n\t\t\t\r\n\t\t\t\r\n\t\t\t");
        __builder.OpenElement(23, "div");
        __builder.AddAttribute(24, "class", "d-flex align-items-center gap-3");
        __builder.OpenElement(25, "div");
        __builder.AddAttribute(26, "class", "d-flex align-items-center ms-2");
        // The trigger div is closed before the dropdown div opens, so the two are siblings under
        // the ms-2 container.
        __builder.OpenElement(27, "div");
        __builder.AddAttribute(28, "class", "cursor-pointer symbol symbol-35px symbol-circle");
        __builder.AddAttribute(29, "data-kt-menu-trigger", "click");
        __builder.AddAttribute(30, "data-kt-menu-attach", "parent");
        __builder.AddAttribute(31, "data-kt-menu-placement", "bottom-end");
        __builder.OpenElement(32, "img");
        // A null ClaimsPrincipal yields null through ?., and ?? then supplies the blank astronaut
        // image.
        __builder.AddAttribute(33, "src", appState.ClaimsPrincipal?.GetClaimValue("picture") ?? "/images/Lunar.ProfileIcon.BlankAstronaut.svg");
        // The inline handler clears its own onerror before swapping src, so if the replacement
        // image also fails to load the handler does not fire again and loop.
        __builder.AddAttribute(34, "onerror", "(function(el) { el.onerror = ''; el.src = 'assets/media/coins/lunar.svg'; })(this)");
        __builder.AddAttribute(35, "alt", "avatar");
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(36, "\r\n\t\t\t\t\t\r\n                    ");
        __builder.OpenElement(37, "div");
        __builder.AddAttribute(38, "class", "menu menu-sub menu-sub-dropdown menu-column menu-rounded menu-active-bg menu-hover-bg menu-title-gray-500 menu-active-title-dark menu-active-icon-dark fw-bold py-4 fs-6 w-275px");
        __builder.AddAttribute(39, "style", "background-color: #0c0c0c;");
        __builder.AddAttribute(40, "data-kt-menu", "true");
        __builder.OpenElement(41, "div");
        __builder.AddAttribute(42, "class", "menu-item px-5");
        __builder.OpenElement(43, "a");
        __builder.AddAttribute(44, "class", "menu-link px-5");
        // Created with this as receiver, so the component re-renders after SignOut returns;
        // SignOut takes no arguments, so the mouse event data is dropped.
        __builder.AddAttribute(45, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, SignOut));
        __builder.AddContent(46, "Sign Out");
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
    }

    /// <summary>
    /// Only subscribes; Dispose, which the renderer calls when the component is removed, removes
    /// the handler.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        // Any property change, whatever its name, re-renders the whole header; sender and event
        // args are ignored.
        stateChangedHandler = (_, _) => StateHasChanged();
        appState.PropertyChanged += stateChangedHandler;
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            // Runs once, after the header's elements first exist in the page; later renders skip
            // it. A failing script call surfaces as a JSException on this awaited task.
            await JS.InvokeVoidAsync("window.KTMenu.init");
        }
    }

    #endregion


    #region Event Handlers / Delegate Methods

    public void SignOut()
    {
        // Navigates to the logout route through the WebAssembly authentication helpers, passing a
        // fixed address to return to once logout completes.
        Navigation.NavigateToLogout("authentication/logout", "https://portal.example");
    }

    #endregion


    #region Private Methods

    #endregion

    #region Dispose

    public void Dispose()
    {
        // If initialization never ran the field is null, and removing a null delegate is a no-op.
        appState.PropertyChanged -= stateChangedHandler;
    }

    #endregion

    #region Injectables

    [Inject]
    private NavigationManager Navigation { get; set; }
    [Inject]
    private IJSRuntime JS { get; set; }

    #endregion
}
