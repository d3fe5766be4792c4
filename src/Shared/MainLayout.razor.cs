/*
 * Wraps every routed page in the site chrome: an aside drawer holding NavMenu and WalletDrawer,
 * then a wrapper with Header, the page Body inside nested content containers, and Footer, with
 * ScrollTop rendered after them. On initialization it connects itself to the shared LunarAppState.
 * It hands over its StateHasChanged so the state's property-change handler can re-render the
 * layout, and it gives the state the authentication provider before refreshing claims. Each
 * parameter update, which happens as the Router supplies a new Body, asks the state to recompute
 * the current navigation item.
 */
using GarroLio.Lunar.Blazor.Portfolio.Client.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.JSInterop;
using System;
using System.Security.Claims;
using System.Threading.Tasks;


namespace GarroLio.Lunar.Blazor.Portfolio.Client.Shared
{
    public class MainLayout : Microsoft.AspNetCore.Components.LayoutComponentBase
    {
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "page d-flex flex-row flex-column-fluid");
            __builder.OpenElement(2, "div");
            __builder.AddAttribute(3, "class", "aside");
            // Blazor emits these data-kt-drawer settings verbatim as HTML attributes, and the
            // layout code itself never reads them.
            __builder.AddAttribute(4, "data-kt-drawer", "true");
            __builder.AddAttribute(5, "data-kt-drawer-name", "aside");
            __builder.AddAttribute(6, "data-kt-drawer-activate", "{default: true, lg: false}");
            __builder.AddAttribute(7, "data-kt-drawer-overlay", "true");
            __builder.AddAttribute(8, "data-kt-drawer-width", "{default:\'90%\', \'md\': \'350px\'}");
            __builder.AddAttribute(9, "data-kt-drawer-direction", "start");
            __builder.AddAttribute(10, "data-kt-drawer-toggle", "#kt_aside_mobile_toggle");
            __builder.OpenComponent<global::GarroLio.Lunar.Blazor.Portfolio.Client.Shared.Layout.NavMenu>(11);
            __builder.CloseComponent();
            __builder.AddMarkupContent(12, "\r\n        ");
            __builder.OpenComponent<global::GarroLio.Lunar.Blazor.Portfolio.Client.Shared.Layout.WalletDrawer>(13);
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.AddMarkupContent(14, "\r\n    \r\n    \r\n    ");
            __builder.OpenElement(15, "div");
            __builder.AddAttribute(16, "id", "kt_wrapper");
            __builder.AddAttribute(17, "class", "wrapper d-flex flex-column flex-row-fluid");
            __builder.OpenComponent<global::GarroLio.Lunar.Blazor.Portfolio.Client.Shared.Layout.Header>(18);
            __builder.CloseComponent();
            __builder.AddMarkupContent(19, "\r\n        \r\n        ");
            __builder.OpenElement(20, "div");
            __builder.AddAttribute(21, "class", "content d-flex flex-column flex-column-fluid");
            __builder.AddAttribute(22, "id", "kt_content");
            __builder.OpenElement(23, "div");
            __builder.AddAttribute(24, "id", "kt_content_container");
            __builder.AddAttribute(25, "class", "container-custom container-fluid d-flex flex-fill");
            __builder.OpenElement(26, "div");
            __builder.AddAttribute(27, "class", "content-post d-flex flex-column flex-fill");
            // Body is the routed page's content, passed into the layout by AuthorizeRouteView.
            __builder.AddContent(28, Body);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(29, "\r\n        \r\n        ");
            __builder.OpenComponent<global::GarroLio.Lunar.Blazor.Portfolio.Client.Shared.Layout.Footer>(30);
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(31, "\r\n\r\n\r\n");
            __builder.OpenComponent<global::GarroLio.Lunar.Blazor.Portfolio.Client.Shared.Layout.ScrollTop>(32);
            __builder.CloseComponent();
        }
 [Inject] IndexViewModel viewModel { get; set; }

 [Inject] IJSRuntime JS { get; set; }

 [Inject] AuthenticationStateProvider AuthenticationStateProvider { get; set; }

 [Inject] private NavigationManager navManager { get; set; }

 [Inject] private LunarAppState appState { get; set; }

 /// <summary>
 /// Receives the Task&lt;AuthenticationState&gt; cascaded by CascadingAuthenticationState in App.
 /// </summary>
 [CascadingParameter] private Task<AuthenticationState> authenticationStateTask { get; set; }

        protected override void OnParametersSet() => appState.SetCurrentNavItem();

        protected override async Task OnInitializedAsync()
        {
            // Pointing the shared state's delegate at this layout's StateHasChanged lets property
            // changes in LunarAppState re-render the layout and the pages inside it. Because
            // LunarAppState is a singleton, the delegate belongs to whichever layout instance was
            // initialized most recently.
            appState.StateHasChanged.Action = StateHasChanged;

            // The provider is assigned before RefreshClaimsPrincipal is awaited, so the refresh
            // runs with this provider already in place on the state.
            appState.AuthenticationStateProvider = AuthenticationStateProvider;
            await appState.RefreshClaimsPrincipal();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
            }
        }

        public void Dispose() { }
    }
}
