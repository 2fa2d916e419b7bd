/*
 * A question box for one media item, with a refresh button and a send button. Each keystroke
 * updates mensagem, and a warning appears once the text reaches the 500-character limit. Sending
 * posts the text with the media id, and any id above zero counts as success. On success it opens a
 * snackbar, empties the box and raises OnMensagemEnviada. The refresh button raises the same
 * callback without posting anything, so the parent handles both reloads in one place.
 * OnInitializedAsync must have built the service from the stored token before a send can go out.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Blazored.LocalStorage;
using Calvetro.Club.Domain.DTO;
using Calvetro.Club.Web.Classes;
using Calvetro.Club.Web.Pages.Master;
using Calvetro.Club.Web.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Calvetro.Club.Web.Components
{
    public class CalvetroInputMensagem : CalvetroPage
    {
        /// <summary>
        /// Required for sending, since EnviarMensagem reads .Value and throws when it is null.
        /// </summary>
        [Parameter]
        public int? midiaId { get; set; }

        /// <summary>
        /// Raised after a successful send and by the refresh button; what gets reloaded is up to
        /// the parent.
        /// </summary>
        [Parameter]
        public EventCallback OnMensagemEnviada { get; set; }

        [Parameter]
        public List<MensagemDTO> mensagens { get; set; }

        [Inject]
        private Microsoft.Extensions.Configuration.IConfiguration _configuration { get; set; }

        [Inject]
        private ILocalStorageService localStorage { get; set; }

        [Inject]
        HttpClient _httpClient { get; set; }

        /// <summary>
        /// The text in the box; null until the user first types.
        /// </summary>
        string mensagem { get; set; }

        private bool snackBarIsOpen;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MatBlazor.MatBody2>(0);
            builder.AddAttribute(1, "class", "texto-mural");
            builder.AddAttribute(2, "style", "margin-bottom: 5px");
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(childBuilder =>
            {
                childBuilder.AddMarkupContent(4, "Faça sua pergunta:");
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(5, "\n");

            builder.OpenElement(6, "textarea");
            builder.AddAttribute(7, "Rows", "3");
            builder.AddAttribute(8, "PlaceHolder", "Descreva sua dúvida");
            builder.AddAttribute(9, "class", "input-text-area");
            // The browser stops input at 500 characters, so the warning below shows exactly when
            // the limit is reached.
            builder.AddAttribute(10, "maxlength", "500");
            builder.AddAttribute(11, "value", BindConverter.FormatValue(mensagem));
            // Binding on oninput rather than onchange keeps mensagem current on every keystroke,
            // so the length check re-renders live.
            builder.AddAttribute(12, "oninput", EventCallback.Factory.CreateBinder(this, value => mensagem = value, mensagem));
            // Marks value as changed by the browser, so the renderer treats this pair as a two-way
            // binding.
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();

            // When mensagem is null the lifted comparison is false, so no warning shows before
            // typing.
            if (mensagem?.Length >= 500)
            {
                builder.AddMarkupContent(13, "<span class=\"span-aviso\">O limite de caracteres foi atingido</span>");
            }

            builder.OpenElement(14, "div");
            builder.AddAttribute(15, "class", "div-button");

            builder.OpenComponent<MatBlazor.MatIconButton>(16);
            builder.AddAttribute(17, "Icon", "cached");
            // Refreshing only raises the callback and sends nothing.
            builder.AddAttribute(18, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, AtualizarMural));
            builder.AddAttribute(19, "style", "display: flex; align-items: flex-start");
            builder.CloseComponent();
            builder.AddMarkupContent(20, "\n    ");

            builder.OpenComponent<MatBlazor.MatButton>(21);
            builder.AddAttribute(22, "Unelevated", true);
            builder.AddAttribute(23, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, EnviarMensagem));
            builder.AddAttribute(24, "ChildContent", (RenderFragment)(childBuilder =>
            {
                childBuilder.AddContent(25, "Enviar");
            }));
            builder.CloseComponent();

            builder.CloseElement();
            builder.AddMarkupContent(26, "\n\n");

            builder.OpenComponent<MatBlazor.MatSnackbar>(27);
            builder.AddAttribute(28, "Leading", true);
            builder.AddAttribute(29, "IsOpen", snackBarIsOpen);
            // Writes the snackbar's own close back into the flag, so the next successful send can
            // open it again.
            builder.AddAttribute(30, "IsOpenChanged", EventCallback.Factory.Create<bool>(this, value => snackBarIsOpen = value));
            builder.AddAttribute(31, "ChildContent", (RenderFragment)(childBuilder =>
            {
                childBuilder.OpenComponent<MatBlazor.MatSnackbarContent>(32);
                childBuilder.AddAttribute(33, "ChildContent", (RenderFragment)(contentBuilder =>
                {
                    contentBuilder.AddMarkupContent(34, "Sua pergunta foi enviada para moderação com sucesso.");
                }));
                childBuilder.CloseComponent();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(35, "\n\n\n");
            // These rules are not scoped; the .mdc-button colour applies to every enabled
            // MatBlazor button on the page, not only Enviar.
            builder.AddMarkupContent(36, @"<style>
    .texto-mural {
        font-size: 12px;
        line-height: 1.2;
        color: gray;
    }

    .input-text-area {
        resize: none;
        width: 100%;
        border-radius: 5px;
    }

    .div-button {
        display: flex; 
        justify-content: flex-end;
        align-items: center;
    }

    .mdc-button:not(:disabled) {
        background-color: #457AB7;
    }
</style>");
        }

        protected override async Task OnInitializedAsync()
        {
            Token = await localStorage.GetItemAsync<string>("tokenJWT");
            service = new CalvetroService(_httpClient, _configuration, Token);
        }

        /// <summary>
        /// The post returns an int, and only values above zero count as success. With 0, for
        /// example, the text stays in the box and no snackbar appears.
        /// </summary>
        private async Task EnviarMensagem()
        {
            var isSuccess = await this.Post<int>("Mensagem", "Salvar", mensagem,
                    new ChaveValorDTO("MidiaId", midiaId.Value));

            if (isSuccess > 0)
            {

                snackBarIsOpen = true;
                // Emptying the text clears the box and hides the limit warning on the next render.
                mensagem = string.Empty;

                // The parent is told only after the snackbar flag and the empty text are set, so
                // both show in the same update.
                await OnMensagemEnviada.InvokeAsync();
            }
        }

        private async Task AtualizarMural()
        {
            await OnMensagemEnviada.InvokeAsync();
        }
    }
}
