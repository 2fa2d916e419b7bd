/*
 * Shows the question wall inside a collapsible panel: a MatAccordion holding one
 * MatExpansionPanel, whose header carries the title and whose details carry the fixed instruction
 * text and a CalvetroAtualizarMural. Unlike CalvetroMuralMensagens, it takes only a nullable media
 * id and no MidiaDTO, so it cannot switch wording by media type and always shows the general text.
 */
using MatBlazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Calvetro.Club.Web.Components
{
    public class CalvetroMuralMensagensExpansivel : ComponentBase
    {
        [Parameter]
        public int? midiaId { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<MatAccordion>(0);
            __builder.AddAttribute(1, "ChildContent", (RenderFragment)(__builder2 => {
                __builder2.OpenElement(2, "div");
                __builder2.OpenComponent<MatExpansionPanel>(3);
                // div-mural is set on both the panel and its summary, so each gets the 5px corner
                // radius.
                __builder2.AddAttribute(4, "class", "div-mural");
                __builder2.AddAttribute(5, "style", "margin-bottom: 20px");
                __builder2.AddAttribute(6, "ChildContent", (RenderFragment)(__builder3 => {
                    __builder3.OpenComponent<MatExpansionPanelSummary>(7);
                    __builder3.AddAttribute(8, "class", "div-mural");
                    __builder3.AddAttribute(9, "ChildContent", (RenderFragment)(__builder4 => {
                        __builder4.OpenComponent<MatExpansionPanelHeader>(10);
                        __builder4.AddAttribute(11, "ChildContent", (RenderFragment)(__builder5 => {
                            __builder5.OpenComponent<MatH5>(12);
                            __builder5.AddAttribute(13, "class", "titulo-mural");
                            __builder5.AddAttribute(14, "ChildContent", (RenderFragment)(__builder6 => {
                                __builder6.AddContent(15, "Mural de perguntas");
                            }
                            ));
                            __builder5.CloseComponent();
                        }
                        ));
                        __builder4.CloseComponent();
                    }
                    ));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(16, "\n            ");
                    __builder3.OpenComponent<MatExpansionPanelDetails>(17);
                    // div-content's -16px top margin pulls the instruction text up toward the
                    // header.
                    __builder3.AddAttribute(18, "class", "div-content");
                    __builder3.AddAttribute(19, "ChildContent", (RenderFragment)(__builder4 => {
                        __builder4.OpenComponent<MatBody2>(20);
                        __builder4.AddAttribute(21, "class", "texto-mural");
                        __builder4.AddAttribute(22, "ChildContent", (RenderFragment)(__builder5 => {
                            // Added as markup rather than as text content, so the string is
                            // inserted into the page as HTML. It holds no tags now, but any angle
                            // brackets added to it would be parsed as markup.
                            __builder5.AddMarkupContent(23, "Vote em uma dúvida que você tem ou faça uma nova pergunta. As perguntas com mais votos serão respondidas primeiro.");
                        }
                        ));
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(24, "\n                ");
                        __builder4.OpenComponent<CalvetroAtualizarMural>(25);
                        // The id may be null; how a missing id is handled is up to
                        // CalvetroAtualizarMural.
                        __builder4.AddAttribute(26, "midiaId", midiaId);
                        __builder4.CloseComponent();
                    }
                    ));
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
                __builder2.CloseElement();
            }
            ));
            __builder.CloseComponent();
            __builder.AddMarkupContent(27, "\n\n\n\n");
            // Repeats the titulo-mural and texto-mural rules also used by CalvetroMuralMensagens;
            // both style blocks are global, so editing one affects the other while both are on the
            // page.
            __builder.AddMarkupContent(28, "<style>\n    .div-mural {\n        border-radius: 5px;\n    }\n\n    .titulo-mural {\n        white-space: nowrap; \n        margin-top: 10px;\n    }\n\n    .div-content {\n        margin-top: -16px;\n    }\n\n    .texto-mural {\n        font-size: 12px;\n        line-height: 1.2;\n        color: gray;\n    }\n</style>");
        }
    }
}
