/*
 * Shows a MatProgressBar with a fixed fill, plus a style rule that colors the bar's fill
 * pseudo-element blue through the my-progress-bar id.
 */
using Calvetro.Club.Domain.DTO;
using Calvetro.Club.Web.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Net.Http;
using MatBlazor;
using Calvetro.Club.Web.Classes;
using Microsoft.Extensions.Configuration;

namespace Calvetro.Club.Web.Components;
public class CalvetroProgress : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<MatProgressBar>(0);
        __builder.AddAttribute(1, "id", "my-progress-bar");
        __builder.AddAttribute(2, "class", "mat-progress-bar");
        // Progress is a fraction from 0 to 1, so 0.8 draws the bar 80% full on every render.
        __builder.AddAttribute(3, "Progress", 0.8);
        __builder.CloseComponent();
        __builder.AddMarkupContent(4, "\n\n\n");
        __builder.AddMarkupContent(5, @"<style>
    #my-progress-bar .mat-progress-bar-fill::after {
        background-color: blue;
    }
</style>");
    }
}
