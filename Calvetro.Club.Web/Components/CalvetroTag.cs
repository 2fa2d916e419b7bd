/*
 * Shows one tag's name as an outlined MatChip, with style rules that keep the border and text blue
 * and the background transparent, including on hover.
 */
using Calvetro.Club.Domain.DTO;
using Calvetro.Club.Web.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MatBlazor;
using System.Net.Http;
using Calvetro.Club.Web.Classes;
using Microsoft.Extensions.Configuration;

namespace Calvetro.Club.Web.Components;
public class CalvetroTag : ComponentBase
{
    [Parameter] public TagDTO Tag { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<MatChip>(0);
        __builder.AddAttribute(1, "class", "tags");
        // Tag must be set before rendering: Nome is read directly, so a null Tag throws here.
        __builder.AddAttribute(2, "Label", Tag.Nome);
        __builder.CloseComponent();
        __builder.AddMarkupContent(3, "\n\n\n");
        __builder.AddMarkupContent(4, @"<style>
    .tags {
        height: 25px;
        font-size: 12px !important;
        margin-bottom: 2px;

        border: 1px solid #3d69a0;
        background-color: transparent;
        color: #3d69a0;  
    }

    .tags:hover {
        color: #3d69a0;
        background-color: transparent;
    }   
</style>");
    }
}
