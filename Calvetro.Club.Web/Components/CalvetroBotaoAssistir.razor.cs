/*
 * Decides whether an event gets an Assistir button and what a click does. Nothing but the style
 * block is drawn when the event has no URL or the visibility rule rejects it. When the button is
 * shown, upcoming clickmeeting events get one that opens the app's own meeting route in a separate
 * window through JavaScript. Every other event gets one that navigates to the in-app display page.
 */
using Calvetro.Club.Domain.DTO;
using Calvetro.Club.Domain.Enums;
using MatBlazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Threading.Tasks;

namespace Calvetro.Club.Web.Components;

public class CalvetroBotaoAssistir : ComponentBase
{
    [Inject] private IJSRuntime JSRuntime { get; set; }
    [Inject] private NavigationManager NavigationManager { get; set; }
    
    [Parameter] public MidiaDTO Evento { get; set; }
    [Parameter] public eEventoTipo EventoTipo { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (!string.IsNullOrEmpty(Evento.URL))
        {
            // Past events always show it. Otherwise BotaoAssistir must be true (null hides it),
            // and a capacity limit also requires the member to be enrolled.
            var exibir = EventoTipo == eEventoTipo.Passado
                || (Evento.BotaoAssistir == true && (!Evento.Capacidade.HasValue || Evento.Inscrito == true));

            if (exibir)
            {
                // Upcoming events whose URL contains "clickmeeting" open in a separate window; every
                // other case navigates inside the app.
                if (AbrirAbaExterna(Evento.URL))
                {
                    builder.OpenComponent<MatButton>(0);
                    builder.AddAttribute(1, "Unelevated", true);
                    builder.AddAttribute(2, "class", "button-assistir");
                    builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AbrirJanelaExterna));
                    builder.AddAttribute(4, "ChildContent", (RenderFragment)(botao => botao.AddContent(5, "Assistir ")));
                    builder.CloseComponent();
                }
                else
                {
                    builder.OpenComponent<MatButton>(6);
                    builder.AddAttribute(7, "Unelevated", true);
                    builder.AddAttribute(8, "class", "button-assistir");
                    // The lambda reads Evento.Id when clicked, so the route uses whichever event
                    // is bound at click time.
                    builder.AddAttribute(9, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => HandleBotaoClick(Evento.Id)));
                    // For past events the button stays disabled until the recording address exists.
                    builder.AddAttribute(10, "Disabled", EventoTipo == eEventoTipo.Passado && string.IsNullOrEmpty(Evento.URLDivulgacao));
                    builder.AddAttribute(11, "ChildContent", (RenderFragment)(botao => botao.AddContent(12, "Assistir ")));
                    builder.CloseComponent();
                }
            }
        }
        builder.AddMarkupContent(13, "<style>\n    .button-assistir {\n        border-radius: 0;\n    }\n</style>");
    }

    private void HandleBotaoClick(int? id)
    {
        // A null Id yields /evento/exibicao/0.
        NavigationManager.NavigateTo($"/evento/exibicao/{id.GetValueOrDefault()}");
    }

    private bool AbrirAbaExterna(string url)
    {
        // Contains here is an ordinal, case-sensitive match, so a URL with other casing stays
        // in-app; url is non-empty because BuildRenderTree checked it first.
        if (EventoTipo == eEventoTipo.Futuro && url.Contains("clickmeeting"))
            return true;

        return false;
    }

    private async Task AbrirJanelaExterna()
    {
        // The window opens on the app's evento/reuniao route for this event, not on Evento.URL
        // itself. BaseUri ends with a slash, so the path is appended without adding one.
        // openNewWindow has to exist in the browser page, because eval runs it there.
        await JSRuntime.InvokeVoidAsync(
            "eval",
            $"openNewWindow('{NavigationManager.BaseUri}evento/reuniao/{Evento.Id.GetValueOrDefault()}', 1300, 630);");
    }
}
