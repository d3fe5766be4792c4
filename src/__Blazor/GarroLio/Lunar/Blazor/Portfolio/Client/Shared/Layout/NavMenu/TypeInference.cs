/*
 * Helper that renders a CascadingValue<TValue> with its Value, IsFixed and ChildContent
 * attributes. Making it a generic method lets C# infer TValue from the value argument. The caller
 * passes every sequence number, so its own numbering stays in order.
 */
using Microsoft.AspNetCore.Components.Rendering;
using System;




namespace __Blazor.GarroLio.Lunar.Blazor.Portfolio.Client.Shared.Layout.NavMenu
{
    internal static class TypeInference
    {
        public static void CreateCascadingValue_0<TValue>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, TValue __arg0, int __seq1, global::System.Boolean __arg1, int __seq2, global::Microsoft.AspNetCore.Components.RenderFragment __arg2)
        {
            __builder.OpenComponent<global::Microsoft.AspNetCore.Components.CascadingValue<TValue>>(seq);
            __builder.AddAttribute(__seq0, "Value", __arg0);
            __builder.AddAttribute(__seq1, "IsFixed", __arg1);
            __builder.AddAttribute(__seq2, "ChildContent", __arg2);
            __builder.CloseComponent();
        }
    }
}
