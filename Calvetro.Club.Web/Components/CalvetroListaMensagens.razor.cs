/*
 * Renders a scrollable list of messages inside an InfiniteScroll wrapper, each message showing its
 * author, its text and a like control. A 10px div with id observerTarget follows the last message,
 * and that id is the one handed to InfiniteScroll. When that component reports the target reached,
 * AtualizarLista raises the parent's Atualizar callback, so changing the list is left to whoever
 * supplies mensagens and Atualizar.
 */
using MatBlazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Calvetro.Club.Domain.DTO;

namespace Calvetro.Club.Web.Components
{
    public class CalvetroListaMensagens : ComponentBase
    {
        [Parameter]
        public List<MensagemDTO> mensagens { get; set; }

        [Parameter]
        public EventCallback Atualizar { get; set; }

        /// <summary>
        /// Awaits the parent's callback, so the handler created for ObservableTargetReached
        /// finishes only after the parent's work does.
        /// </summary>
        private async Task AtualizarLista()
        {
            await Atualizar.InvokeAsync();
        }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "div-rolagem");
            __builder.OpenComponent<InfiniteScroll>(2);
            __builder.AddAttribute(3, "ObserverTargetId", "observerTarget");
            // The bool reported by InfiniteScroll is ignored, and every notification triggers
            // Atualizar.
            __builder.AddAttribute(4, "ObservableTargetReached", EventCallback.Factory.Create<bool>(this, (bool e) => AtualizarLista()));
            __builder.AddAttribute(5, "ChildContent", (RenderFragment)(__builder2 => {
                // mensagens must be non-null here. Every message reuses sequence numbers 6 to 21
                // and no key is set, so Blazor's diff matches messages to existing entries by
                // position; inserting one at the front changes the content of every entry after
                // it.
                foreach (var mensagem in mensagens)
                {
                    __builder2.OpenComponent<MatBody2>(6);
                    __builder2.AddAttribute(7, "class", "autor-pergunta");
                    __builder2.AddAttribute(8, "ChildContent", (RenderFragment)(__builder3 => {
                        __builder3.AddContent(9, mensagem.Nome);
                    }
                    ));
                    __builder2.CloseComponent();
                    __builder2.AddMarkupContent(10, "\n            ");
                    __builder2.OpenComponent<MatBody2>(11);
                    __builder2.AddAttribute(12, "class", "texto-pergunta");
                    __builder2.AddAttribute(13, "ChildContent", (RenderFragment)(__builder3 => {
                        __builder3.AddContent(14, mensagem.Texto);
                    }
                    ));
                    __builder2.CloseComponent();
                    __builder2.AddMarkupContent(15, "\n            ");
                    __builder2.OpenElement(16, "div");
                    __builder2.AddAttribute(17, "class", "div-perguntas");
                    __builder2.OpenComponent<CalvetroIconeLikeMensagem>(18);
                    // The like control gets the message id plus its Liked flag and Likes count,
                    // all read from the MensagemDTO.
                    __builder2.AddAttribute(19, "mensagemId", mensagem.Id);
                    __builder2.AddAttribute(20, "liked", mensagem.Liked);
                    __builder2.AddAttribute(21, "likes", mensagem.Likes);
                    __builder2.CloseComponent();
                    __builder2.CloseElement();
                }
                // Rendered after the loop so it stays the last child; its id must keep matching
                // the ObserverTargetId literal above.
                __builder2.AddMarkupContent(22, "<div style=\"height: 10px;\" id=\"observerTarget\"></div>");
            }
            ));
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.AddMarkupContent(23, "\n\n\n\n");
            // div-rolagem caps the list at 340px and makes it scroll, so the trailing target can
            // sit out of view until the user scrolls down to it.
            __builder.AddMarkupContent(24, "<style>\n    .autor-pergunta {\n        margin-bottom: 0;\n        color: #457AB7;\n        font-weight: 700;\n    }\n\n    .texto-pergunta {\n        font-weight: 700;\n    }\n\n    .div-rolagem {\n        max-height: 340px; \n        overflow: auto;\n        margin: 15px 0 15px 0;\n    }\n\n    .div-perguntas {\n        display: flex;\n        align-items: center;\n        font-size: 10px;\n        margin-top: -15px;\n        margin-bottom: 10px;\n    }\n</style>");
        }
    }
}
