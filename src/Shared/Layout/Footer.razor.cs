namespace GarroLio.Lunar.Blazor.Portfolio.Client.Shared.Layout
{
    public class Footer : Microsoft.AspNetCore.Components.ComponentBase
    {
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Static footer; the trailing menu list renders empty.
            __builder.AddMarkupContent(0, "<div class=\"footer py-4 d-flex flex-lg-column\" id=\"kt_footer\"><div class=\"container-custom container-fluid d-flex flex-column flex-md-row align-items-center justify-content-between\"><div class=\"text-dark order-2 order-md-1\"><span class=\"text-muted fw-bold me-1\">Copyright © 2023</span>\r\n            <a href=\"https://company.example\" target=\"_blank\" class=\"text-gray-800 text-hover-primary\">Example Holdings</a>.\r\n            <span class=\"text-muted fw-bold me-1\">All rights reserved.</span></div>\r\n        \r\n        \r\n        <ul class=\"menu menu-gray-600 menu-hover-primary fw-bold order-1\"></ul></div></div>");
        }
    }
}
