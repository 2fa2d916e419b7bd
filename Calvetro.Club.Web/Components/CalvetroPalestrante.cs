/*
 * Renders one speaker as a vertical card built from the PalestranteDTO passed in: a circular
 * photo, the name, the specialty beside a LinkedIn icon link, and the description underneath,
 * followed by the style block that the card's classes depend on. Nothing is fetched, and every
 * value comes straight from the parameter, so the parent must set palestrante before the first
 * render.
 */
using Calvetro.Club.Domain.DTO;
using Calvetro.Club.Web.Services;
using Calvetro.Club.Web.Pages.Master;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Net.Http;
using MatBlazor;
using Calvetro.Club.Web.Classes;
using Microsoft.Extensions.Configuration;
using Blazored.LocalStorage;

namespace Calvetro.Club.Web.Components;
public class CalvetroPalestrante : ComponentBase
{
    [Parameter]
    public PalestranteDTO palestrante { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "div-palestrante");
        __builder.OpenElement(2, "img");
        // The img-palestrante rule below crops the image to a 170px circle with clip-path and
        // object-fit cover, so non-square photos are trimmed rather than stretched.
        __builder.AddAttribute(3, "src", palestrante.UrlImagem);
        __builder.AddAttribute(4, "alt", "img-palestrante");
        __builder.AddAttribute(5, "class", "img-palestrante");
        __builder.CloseElement();
        __builder.AddMarkupContent(6, "\n    ");
        __builder.OpenComponent<MatH6>(7);
        __builder.AddAttribute(8, "class", "palestrante-nome");
        __builder.AddAttribute(9, "ChildContent", (RenderFragment)((__builder2) => {
            __builder2.AddContent(10, palestrante.Nome);
        }
        ));
        __builder.CloseComponent();
        __builder.AddMarkupContent(11, "\n    ");
        __builder.OpenElement(12, "div");
        __builder.OpenComponent<MatCaption>(13);
        __builder.AddAttribute(14, "class", "palestrante-especialidade");
        __builder.AddAttribute(15, "ChildContent", (RenderFragment)((__builder2) => {
            __builder2.AddContent(16, palestrante.Especialidade);
        }
        ));
        __builder.CloseComponent();
        __builder.AddMarkupContent(17, "\n        ");
        __builder.OpenElement(18, "a");
        __builder.AddAttribute(19, "class", "icon-button");
        // With target _blank the LinkedIn profile opens in a new tab; the link holds only an icon
        // and no text.
        __builder.AddAttribute(20, "href", palestrante.Linkedin);
        __builder.AddAttribute(21, "target", "_blank");
        __builder.AddMarkupContent(22, "<i class=\"fa-brands fa-linkedin\"></i>");
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(23, "\n    ");
        __builder.OpenComponent<MatCaption>(24);
        __builder.AddAttribute(25, "class", "text-center");
        __builder.AddAttribute(26, "ChildContent", (RenderFragment)((__builder2) => {
            __builder2.AddContent(27, palestrante.Descricao);
        }
        ));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(28, "\n\n\n\n");
        // The style block is emitted as markup along with the card, and its div-palestrante flex
        // column is what centers the photo, name, specialty row and description.
        __builder.AddMarkupContent(29, @"<style>
    .img-palestrante {
        width: 170px;
        height: 170px;
        clip-path: circle(50% at 50% 50%);
        object-fit: cover;
    }

    .div-palestrante {
        width: 100% !important;
        height: 100% !important;
        display: flex; 
        align-items: center; 
        justify-content: center; 
        flex-direction: column; 
        padding: 10px;
    }

    .palestrante-nome {
        margin-bottom: -5px;
    }

    .palestrante-especialidade {
        font-weight: 700;
    }

    .icon-button {
        color: gray
    }
</style>");
    }
}
