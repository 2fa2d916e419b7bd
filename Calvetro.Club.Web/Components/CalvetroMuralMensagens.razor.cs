/*
 * Frames the question wall for one media item as a raised, rounded card. The card holds a title,
 * an instruction line chosen by the media type, and a CalvetroAtualizarMural that receives the
 * media id. midia must be set, since both its Tipo and Id are read during render.
 */
using MatBlazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Calvetro.Club.Domain.DTO;
using Calvetro.Club.Domain.Enums;

namespace Calvetro.Club.Web.Components
{
    public class CalvetroMuralMensagens : ComponentBase
    {
        [Parameter]
        public MidiaDTO midia { get; set; }

        /// <summary>
        /// Only eTipoRecurso.ao_vivo gets the wording about questions answered during the event.
        /// Every other type gets the general text, the same wording that
        /// CalvetroMuralMensagensExpansivel shows.
        /// </summary>
        private string BuscarTexto()
        {
            if (midia.Tipo == eTipoRecurso.ao_vivo)
            {
                return "Vote nas perguntas que você quer que sejam respondidas no evento, ou envie a sua pergunta para que os outros votem.";
            }
            else
            {
                return "Vote em uma dúvida que você tem ou faça uma nova pergunta. As perguntas com mais votos serão respondidas primeiro.";
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<MatPaper>(0);
            __builder.AddAttribute(1, "Elevation", 5);
            __builder.AddAttribute(2, "Rounded", true);
            __builder.AddAttribute(3, "class", "div-mural-perguntas");
            __builder.AddAttribute(4, "ChildContent", (RenderFragment)(__builder2 => {
                __builder2.OpenElement(5, "div");
                __builder2.AddAttribute(6, "style", "display: flex; justify-content: space-between; align-items: flex-start");
                __builder2.OpenComponent<MatH5>(7);
                // This component's own style block has no titulo-mural rule, so the title's look
                // depends on other style blocks present on the page.
                __builder2.AddAttribute(8, "class", "titulo-mural");
                __builder2.AddAttribute(9, "ChildContent", (RenderFragment)(__builder3 => {
                    __builder3.AddContent(10, "Mural de perguntas");
                }
                ));
                __builder2.CloseComponent();
                __builder2.CloseElement();
                __builder2.AddMarkupContent(11, "\n    ");
                __builder2.OpenElement(12, "div");
                __builder2.OpenComponent<MatBody2>(13);
                __builder2.AddAttribute(14, "class", "texto-mural");
                __builder2.AddAttribute(15, "ChildContent", (RenderFragment)(__builder3 => {
                    __builder3.AddContent(16, BuscarTexto());
                }
                ));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(17, "\n        ");
                // CalvetroAtualizarMural loads and refreshes the questions for this media id; this
                // component only frames it.
                __builder2.OpenComponent<CalvetroAtualizarMural>(18);
                __builder2.AddAttribute(19, "midiaId", midia.Id);
                __builder2.CloseComponent();
                __builder2.CloseElement();
            }
            ));
            __builder.CloseComponent();
            __builder.AddMarkupContent(20, "\n\n\n\n");
            // div-mural-perguntas adds 15px of padding inside the MatPaper, whose elevation and
            // rounding are set above.
            __builder.AddMarkupContent(21, "<style>\n    .div-mural-perguntas {\n        padding: 15px;\n    }\n\n    .texto-mural {\n        font-size: 12px;\n        line-height: 1.2;\n        color: gray;\n    }\n</style>");
        }
    }
}
