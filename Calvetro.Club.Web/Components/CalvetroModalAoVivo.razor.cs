/*
 * Shows a dialog announcing that a media item is live, with its image, title, any speakers, a
 * close button and a "Participar" button. The open state comes in through dialogIsOpen and goes
 * back out through AtualizarDialogAoVivoIsOpen, and joining is handed to the parent through
 * ParticiparEvento. midia must be set before rendering, since its image URL and name are read
 * unconditionally. The style block is global: the width rule is tied to the id dialog-aovivo, but
 * the action-row and class rules reach any matching elements on the page.
 */
using MatBlazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Calvetro.Club.Domain.DTO;
using Microsoft.AspNetCore.Components.Web;

namespace Calvetro.Club.Web.Components
{
    public class CalvetroModalAoVivo : ComponentBase
    {
        [Parameter]
        public MidiaDTO midia { get; set; }

        [Parameter]
        public bool dialogIsOpen { get; set; }

        [Parameter]
        public EventCallback ParticiparEvento { get; set; }

        [Parameter]
        public EventCallback<bool> AtualizarDialogAoVivoIsOpen { get; set; }

        /// <summary>
        /// Clears the local flag for this render and reports false to the parent. The parent has to
        /// store that value, because whenever it re-renders, the parameter it passes overwrites
        /// this field and would reopen the dialog if it were still true.
        /// </summary>
        private void FecharModal()
        {
            dialogIsOpen = false;
            AtualizarDialogAoVivoIsOpen.InvokeAsync(dialogIsOpen);
        }

        /// <summary>
        /// Only raises the parent's callback; nothing here changes dialogIsOpen.
        /// </summary>
        private void Participar()
        {
            ParticiparEvento.InvokeAsync();
        }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            // Any click on the wrapper div, including clicks that bubble up from elements rendered
            // inside it, runs FecharModal.
            __builder.AddAttribute<MouseEventArgs>(1, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
            {
                FecharModal();
            }));
            __builder.OpenComponent<MatDialog>(2);
            __builder.AddAttribute(3, "id", "dialog-aovivo");
            __builder.AddAttribute(4, "IsOpen", dialogIsOpen);
            // Two-way binding for IsOpen: when MatDialog changes its open state itself, only the
            // local field is updated, and within this component the parent hears about closing
            // only through FecharModal.
            __builder.AddAttribute(5, "IsOpenChanged", EventCallback.Factory.Create<bool>(this, EventCallback.Factory.CreateInferred(this, __value => dialogIsOpen = __value, dialogIsOpen)));
            __builder.AddAttribute(6, "ChildContent", (RenderFragment)(__builder2 => {
                __builder2.OpenComponent<MatDialogTitle>(7);
                __builder2.AddAttribute(8, "ChildContent", (RenderFragment)(__builder3 => {
                    __builder3.OpenComponent<MatH6>(9);
                    __builder3.AddAttribute(10, "style", "margin-top: -20px");
                    __builder3.AddAttribute(11, "ChildContent", (RenderFragment)(__builder4 => {
                        __builder4.AddContent(12, "Evento no ar!");
                    }
                    ));
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(13, "\n\n        ");
                __builder2.OpenComponent<MatDialogContent>(14);
                __builder2.AddAttribute(15, "ChildContent", (RenderFragment)(__builder3 => {
                    __builder3.OpenElement(16, "div");
                    __builder3.AddAttribute(17, "class", "icon-fechar");
                    __builder3.OpenComponent<MatIconButton>(18);
                    __builder3.AddAttribute(19, "Icon", "close");
                    // The close icon takes the same FecharModal path as the wrapper click, so both
                    // notify the parent.
                    __builder3.AddAttribute(20, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs e) => FecharModal()));
                    __builder3.CloseComponent();
                    __builder3.CloseElement();
                    __builder3.AddMarkupContent(21, "\n\n            ");
                    __builder3.OpenElement(22, "div");
                    __builder3.AddAttribute(23, "class", "div-img");
                    __builder3.OpenElement(24, "img");
                    __builder3.AddAttribute(25, "src", midia.URLImagem);
                    __builder3.AddAttribute(26, "alt", "img-ao-vivo");
                    __builder3.AddAttribute(27, "class", "rounded-3 img-modal");
                    __builder3.CloseElement();
                    __builder3.CloseElement();
                    __builder3.AddMarkupContent(28, "\n\n            ");
                    __builder3.OpenElement(29, "div");
                    __builder3.AddAttribute(30, "class", "div-descricao");
                    __builder3.OpenComponent<MatH5>(31);
                    __builder3.AddAttribute(32, "class", "color-texto titulo-modal");
                    __builder3.AddAttribute(33, "ChildContent", (RenderFragment)(__builder4 => {
                        __builder4.AddContent(34, midia.Nome);
                    }
                    ));
                    __builder3.CloseComponent();
                    // An empty or null speaker list shows neither the "Palestrantes:" heading nor
                    // any names.
                    if (midia.Palestrantes != null && midia.Palestrantes.Count() > 0)
                    {
                        __builder3.OpenComponent<MatBody2>(35);
                        __builder3.AddAttribute(36, "class", "color-texto");
                        __builder3.AddAttribute(37, "ChildContent", (RenderFragment)(__builder4 => {
                            __builder4.AddContent(38, "Palestrantes:");
                        }
                        ));
                        __builder3.CloseComponent();

                        // Each speaker reuses sequence numbers 39 to 42, producing one MatBody2
                        // per name in the order Palestrantes yields them.
                        foreach (var palestrante in midia.Palestrantes)
                        {
                            __builder3.OpenComponent<MatBody2>(39);
                            __builder3.AddAttribute(40, "class", "color-texto");
                            __builder3.AddAttribute(41, "ChildContent", (RenderFragment)(__builder4 => {
                                __builder4.AddContent(42, palestrante.Nome);
                            }
                            ));
                            __builder3.CloseComponent();
                        }
                    }
                    __builder3.CloseElement();
                }
                ));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(43, "\n\n        ");
                __builder2.OpenComponent<MatDialogActions>(44);
                __builder2.AddAttribute(45, "ChildContent", (RenderFragment)(__builder3 => {
                    __builder3.OpenComponent<MatButton>(46);
                    __builder3.AddAttribute(47, "Unelevated", true);
                    // The button goes through Participar, which only raises ParticiparEvento.
                    __builder3.AddAttribute(48, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs e) => Participar()));
                    __builder3.AddAttribute(49, "class", "button-participar");
                    __builder3.AddAttribute(50, "ChildContent", (RenderFragment)(__builder4 => {
                        __builder4.AddContent(51, "Participar");
                    }
                    ));
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
            }
            ));
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.AddMarkupContent(52, "\n\n\n");
            // .titulo-modal clamps the title to one line and hides the overflow. The image is held
            // at 300px high with object-fit: contain, so it keeps its proportions across the full
            // width.
            __builder.AddMarkupContent(53, "<style>\n    #dialog-aovivo.mdc-dialog .mdc-dialog__surface {\n        max-width: 540px;\n        width: 540px;\n    }\n\n    .icon-fechar {\n        position: absolute;\n        top: 10px;\n        right: 10px;\n    }\n\n    .mdc-dialog__actions {\n        justify-content: center;\n    }\n\n    .div-img {\n        margin-bottom: 8px;\n    }\n\n    .img-modal {\n        width: 100%;\n        height: 300px;\n        object-fit: contain;\n    }\n\n    .div-descricao {\n        display: flex;\n        flex-direction: column;\n        justify-content: center;\n        align-items: center;\n    }\n\n    .color-texto {\n        color: rgba(0, 0, 0, 0.87);\n    }\n\n    .button-participar {\n        margin-bottom: 20px;\n    }\n\n    .titulo-modal {\n        display: -webkit-box;\n        -webkit-line-clamp: 1;\n        -webkit-box-orient: vertical;\n        overflow: hidden;\n    }\n</style>");
        }
    }
}
