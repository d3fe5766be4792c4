/*
 * Declares _Imports in the client namespace. Its Execute method has an empty body, so calling it
 * has no effect.
 */
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.AspNetCore.Components.WebAssembly.Http;
using Microsoft.JSInterop;

namespace GarroLio.Lunar.Blazor.Portfolio.Client
{
    public class _Imports
    {
        protected void Execute()
        {
            
        }
    }
}
