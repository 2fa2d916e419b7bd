/*
 * Lists the active filter tags as chips, each with a clear icon. Clicking a chip's icon raises
 * RemoverTag with that chip's TagDTO. The component removes nothing itself, so the chip disappears
 * only once the parent passes an updated tags list.
 */
using Calvetro.Club.Domain.DTO;
using Calvetro.Club.Web.Services;
using Calvetro.Club.Web.Pages.Master;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MatBlazor;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net.Http;
using Calvetro.Club.Web.Classes;
using Microsoft.Extensions.Configuration;

namespace Calvetro.Club.Web.Components;
public class CalvetroTagFiltro : ComponentBase
{
    [Parameter] public List<TagDTO> tags { get; set; }
    [Parameter] public EventCallback<TagDTO> RemoverTag { get; set; }

    private async Task HandleClickRemoverTag(TagDTO tag)
    {
        await RemoverTag.InvokeAsync(tag);
    } 

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "MatChipList");
        __builder.OpenElement(1, "div");
        __builder.AddAttribute(2, "style", "margin-top: -15px; margin-bottom: 15px;");
        
        // tags must not be null, since a foreach over null throws; an empty list renders only the
        // empty wrapper.
        foreach (var tag in tags)
        {
            __builder.OpenComponent<MatChip>(3);
            __builder.AddAttribute(4, "class", "mt-1");
            __builder.AddAttribute(5, "Label", tag.Nome);
            __builder.AddAttribute(6, "TrailingIcon", "clear");
            // The lambda captures this iteration's tag, so each icon reports its own chip's tag.
            __builder.AddAttribute(7, "TrailingIconClick", EventCallback.Factory.Create<MatChip>(this, () => HandleClickRemoverTag(tag)));
            __builder.CloseComponent();
        }

        __builder.CloseElement();
        __builder.CloseElement();
    }
}
