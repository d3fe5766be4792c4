/*
 * Renders the right side of the top bar: an empty spacer, an activities button, the user's avatar
 * as a dropdown trigger, and an aside toggle hidden from the large breakpoint up. Only the avatar
 * is dynamic, taken from the injected app state's claims, with a default image used both when no
 * picture is found and as the load-error fallback. Nothing here subscribes to state changes, so
 * the avatar updates only when something else re-renders this component.
 */
using System.Security.Claims;
using CloudNimble.BlazorEssentials;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace GarroLio.Lunar.Blazor.Portfolio.Client.Shared.Layout;

public class TopBar : ComponentBase
{

    #region Fields

    /// <summary>
    /// Shared by the src fallback and the onerror script, so changing it changes both.
    /// </summary>
    private string defaultAvatarUrl = "/images/Lunar.ProfileIcon.BlankAstronaut.svg";

    #endregion

    #region Properties

    /// <summary>
    /// Typed as the base app state; only ClaimsPrincipal is read from it.
    /// </summary>
    [Inject]
    private AppStateBase appState { get; set; }

    #endregion


    #region Constructors

    #endregion


    #region Overrides of ComponentBase

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "d-flex align-items-stretch flex-shrink-0");
        __builder.AddMarkupContent(2, "<div class=\"d-flex align-items-stretch ms-1 ms-lg-3\"></div>\r\n    \r\n    \r\n    ");
        __builder.AddMarkupContent(3, "<div class=\"d-flex align-items-center ms-1 ms-lg-3\"><div class=\"btn btn-icon btn-active-light-primary w-30px h-30px w-md-40px h-md-40px\" id=\"kt_activities_toggle\"><span class=\"svg-icon svg-icon-1\"><svg xmlns=\"http://www.w3.org/2000/svg\" xmlns:xlink=\"http://www.w3.org/1999/xlink\" width=\"24px\" height=\"24px\" viewBox=\"0 0 24 24\" version=\"1.1\"><g stroke=\"none\" stroke-width=\"1\" fill=\"none\" fill-rule=\"evenodd\"><rect x=\"0\" y=\"0\" width=\"24\" height=\"24\"></rect>\r\n                        <rect fill=\"#000000\" opacity=\"0.3\" x=\"13\" y=\"4\" width=\"3\" height=\"16\" rx=\"1.5\"></rect>\r\n                        <rect fill=\"#000000\" x=\"8\" y=\"9\" width=\"3\" height=\"11\" rx=\"1.5\"></rect>\r\n                        <rect fill=\"#000000\" x=\"18\" y=\"11\" width=\"3\" height=\"9\" rx=\"1.5\"></rect>\r\n                        <rect fill=\"#000000\" x=\"3\" y=\"13\" width=\"3\" height=\"7\" rx=\"1.5\"></rect></g></svg></span></div></div>\r\n    \r\n    \r\n    ");
        __builder.OpenElement(4, "div");
        __builder.AddAttribute(5, "class", "d-flex align-items-center ms-1 ms-lg-3");
        __builder.AddAttribute(6, "id", "kt_header_user_menu_toggle");
        __builder.OpenElement(7, "div");
        __builder.AddAttribute(8, "class", "cursor-pointer symbol symbol-30px symbol-md-40px");
        __builder.AddAttribute(9, "data-kt-menu-trigger", "click");
        __builder.AddAttribute(10, "data-kt-menu-attach", "parent");
        __builder.AddAttribute(11, "data-kt-menu-placement", "bottom-end");
        __builder.AddAttribute(12, "data-kt-menu-flip", "bottom");
        __builder.OpenElement(13, "img");
        // A null ClaimsPrincipal short-circuits to null through ?., and ?? then picks the default
        // avatar.
        __builder.AddAttribute(14, "src", appState.ClaimsPrincipal?.GetClaimValue("picture") ?? defaultAvatarUrl);
        // The path is spliced between single quotes in inline script, so it must not contain a
        // single quote; the script clears onerror first so a failing default image cannot loop.
        __builder.AddAttribute(15, "onerror", "(function(el) { el.onerror = ''; el.src = '" + defaultAvatarUrl + "'; })(this)");
        __builder.AddAttribute(16, "alt", "avatar");
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(17, "\r\n    \r\n    \r\n    ");
        // d-lg-none hides this toggle from the large breakpoint up.
        __builder.AddMarkupContent(18, "<div class=\"d-flex align-items-center d-lg-none ms-1 me-1\" title=\"Show aside menu\"><div class=\"btn btn-icon btn-active-light-primary\" id=\"kt_aside_mobile_toggle\"><span class=\"svg-icon svg-icon-2x mt-1\"><i class=\"fad fa-bars\"></i></span></div></div>");
        __builder.CloseElement();
    }

    #endregion
}
