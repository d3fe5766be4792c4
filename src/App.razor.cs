/*
 * Sets up the root component tree: authentication state is cascaded around a Router, matched
 * routes render through AuthorizeRouteView with MainLayout as the default layout, and the
 * authorizing, not-authorized and not-found cases each render RouterView in a matching Mode.
 * Unauthenticated users who reach a protected route get RedirectToLogin instead. Each nested
 * RenderFragment gets its own builder. The integer passed to every Open/Add call is a fixed
 * sequence number that the renderer uses to diff successive renders, so these numbers must stay
 * unique and in order within this method.
 */
using Microsoft.AspNetCore.Components.Routing;
using System;
using System.Collections.Generic;


namespace GarroLio.Lunar.Blazor.Portfolio.Client
{
    public class App : Microsoft.AspNetCore.Components.ComponentBase
    {
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // CascadingAuthenticationState is outermost so that AuthorizeRouteView and any
            // component below it can receive the current Task<AuthenticationState> as a cascading
            // parameter.
            __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Authorization.CascadingAuthenticationState>(0);
            __builder.AddAttribute(1, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.Router>(2);
                // Routable components are discovered in this client assembly and, through
                // AdditionalAssemblies, in the assembly that defines RedirectToLogin, so pages
                // from that library can also be routed to.
                __builder2.AddAttribute(3, "AppAssembly", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Reflection.Assembly>(typeof(global::GarroLio.Lunar.Blazor.Portfolio.Client.Program).Assembly));
                __builder2.AddAttribute(4, "AdditionalAssemblies", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.IEnumerable<global::System.Reflection.Assembly>>((new global::System.Reflection.Assembly[] { typeof(global::CloudNimble.Alexis.Auth.Blazor.WebAssembly.RedirectToLogin).Assembly })));
                // Set to true so the router prefers exact route matches over wildcard ones when
                // both fit a URL.
                __builder2.AddAttribute(5, "PreferExactMatches", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Boolean>(
                                      true
                ));
                // Found receives the matched RouteData. AuthorizeRouteView checks any
                // authorization requirements on the page before rendering it inside MainLayout,
                // unless the page declares its own layout.
                __builder2.AddAttribute(6, "Found", (global::Microsoft.AspNetCore.Components.RenderFragment<global::Microsoft.AspNetCore.Components.RouteData>)((routeData) => (__builder3) => {
                    __builder3.OpenComponent<global::Microsoft.AspNetCore.Components.Authorization.AuthorizeRouteView>(7);
                    __builder3.AddAttribute(8, "RouteData", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.RouteData>(routeData));
                    __builder3.AddAttribute(9, "DefaultLayout", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Type>(
                                          typeof(Shared.MainLayout)
                    ));
                    // Shown while the authentication state is still being resolved for a protected
                    // page.
                    __builder3.AddAttribute(10, "Authorizing", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                        __builder4.OpenComponent<global::GarroLio.Lunar.Blazor.Portfolio.Client.Shared.Layout.RouterView>(11);
                        __builder4.AddAttribute(12, "RouterMode", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::GarroLio.Lunar.Blazor.Portfolio.Client.Shared.Layout.RouterView.Mode>(
                                                  Shared.Layout.RouterView.Mode.Authorizing
                        ));
                        __builder4.CloseComponent();
                    }
                    ));
                    __builder3.AddAttribute(13, "NotAuthorized", (global::Microsoft.AspNetCore.Components.RenderFragment<global::Microsoft.AspNetCore.Components.Authorization.AuthenticationState>)((context) => (__builder4) => {
                        // NotAuthorized receives the resolved AuthenticationState as context, and
                        // only IsAuthenticated on its identity decides which branch below runs.
                        if (!context.User.Identity.IsAuthenticated)
                        {
                            // Not authenticated. Direct to login page.
                            __builder4.OpenComponent<global::CloudNimble.Alexis.Auth.Blazor.WebAssembly.RedirectToLogin>(14);
                            __builder4.CloseComponent();
                        }
                        else
                        {
                            // Authenticated, but not authorized to be here. Show the NotAuthorized route.
                            __builder4.OpenComponent<global::GarroLio.Lunar.Blazor.Portfolio.Client.Shared.Layout.RouterView>(15);
                            __builder4.AddAttribute(16, "RouterMode", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::GarroLio.Lunar.Blazor.Portfolio.Client.Shared.Layout.RouterView.Mode>(
                                                      Shared.Layout.RouterView.Mode.NotAuthorized
                            ));
                            __builder4.CloseComponent();
                        }
                    }
                    ));
                    __builder3.CloseComponent();
                }
                ));
                // NotFound renders when no routable component matches the URL. It sits outside
                // AuthorizeRouteView, so DefaultLayout does not apply to it.
                __builder2.AddAttribute(17, "NotFound", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.OpenComponent<global::GarroLio.Lunar.Blazor.Portfolio.Client.Shared.Layout.RouterView>(18);
                    __builder3.AddAttribute(19, "RouterMode", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::GarroLio.Lunar.Blazor.Portfolio.Client.Shared.Layout.RouterView.Mode>(
                                          Shared.Layout.RouterView.Mode.NotFound
                    ));
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
            }
            ));
            __builder.CloseComponent();
        }
    }
}
