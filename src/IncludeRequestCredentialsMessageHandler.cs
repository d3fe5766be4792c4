/*
 * Outgoing HTTP message handler that marks every request passing through it to include browser
 * credentials such as cookies, even cross-origin, and then hands the request on to the inner
 * handler.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components.WebAssembly.Http;


namespace GarroLio.Lunar.Blazor.Portfolio.Client
{
    public class IncludeRequestCredentialsMessageHandler : DelegatingHandler
    {
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            request.SetBrowserRequestCredentials(Microsoft.AspNetCore.Components.WebAssembly.Http.BrowserRequestCredentials.Include);
            return base.SendAsync(request, cancellationToken);
        }
    }
}
