/*
 * Renders a live badge for a media item: a red pill reading "AO VIVO", placed with absolute
 * positioning at the top-right corner of the nearest positioned ancestor, followed by the style
 * block that defines its look.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Calvetro.Club.Domain.DTO;

namespace Calvetro.Club.Web.Components
{
    public class CalvetroLabelEventoAoVivo : ComponentBase
    {
        [Parameter]
        public MidiaDTO Evento { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // Evento must be set; the badge is shown only when LabelAoVivo is true.
            if (Evento.LabelAoVivo == true)
            {
                __builder.AddMarkupContent(0, "<div class=\"div-texto\"><span class=\"span-texto\"><span class=\"span-icon\">●</span> AO VIVO</span></div>");
            }

            // The style block is emitted even when the badge is hidden, and its rules are global
            // to the page. Of the three box-shadow declarations, CSS applies only the last.
            __builder.AddMarkupContent(1, "<style>\n    .div-texto {\n        position: absolute;\n        top: 0;\n        right: 0;\n        background-color: #F44336;\n        padding: 0 8px;\n        margin: 12px 10px 0 0;\n        border-radius: 20px;\n        box-shadow: 0px 4px 18px 3px #0000001F;\n        box-shadow: 0px 10px 14px 1px #00000024;\n        box-shadow: 0px 6px 6px -3px #00000033;\n    }\n\n    .span-texto {\n        font-size: 12px;\n        font-weight: 400;\n        color: #fff;\n    }\n\n    .span-icon {\n        font-size: 14px;\n        margin-right: 8px;\n    }\n</style>");
        }
    }
}
