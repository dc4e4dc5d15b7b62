/*
 * Empty component that holds the project's shared using directives; its BuildRenderTree adds no
 * content.
 */
using Microsoft.AspNetCore.Components.Web;
namespace GrapeCity.ActiveReports.Blazor.Designer;

public class _Imports : global::Microsoft.AspNetCore.Components.ComponentBase
{
    protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
    }
}
