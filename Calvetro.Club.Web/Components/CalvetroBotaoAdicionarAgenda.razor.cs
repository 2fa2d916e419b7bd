/*
 * Renders a link that opens the media's Google Calendar address in a new tab, wrapping a flat
 * MatButton, followed by a style block aimed at that button's fixed id.
 */
using Calvetro.Club.Domain.DTO;
using Calvetro.Club.Web.Classes;
using Calvetro.Club.Web.Services;
using MatBlazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Calvetro.Club.Web.Components;

public class CalvetroBotaoAdicionarAgenda : ComponentBase
{
    [Parameter] public MidiaDTO midia { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "a");
        // midia is dereferenced on every render, so the parent must supply it before this
        // component is drawn.
        builder.AddAttribute(1, "href", midia.URLGoogleAgenda);
        builder.AddAttribute(2, "target", "_blank");
        builder.OpenComponent<MatButton>(3);
        builder.AddAttribute(4, "id", "button-agenda");
        builder.AddAttribute(5, "Unelevated", true);
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(botao => botao.AddContent(7, "Adicionar Evento na Agenda")));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(8, "\n\n\n");
        builder.AddMarkupContent(9, "<style>\n    #button-agenda.mdc-button:not(:disabled) {\n        border-radius: 0;\n        border: 1px solid rgba(25, 118, 210, 0.5);\n        background-color: #fff !important;\n        color: rgba(69, 122, 183, 1);\n        margin-bottom: 20px;\n    }\n</style>");
    }
}
