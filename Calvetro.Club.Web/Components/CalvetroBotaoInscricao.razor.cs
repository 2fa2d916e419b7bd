/*
 * Renders a subscribe/unsubscribe button for an event, built on CalvetroPage. Initialization reads
 * the stored JWT, builds the service with it and imports the button's JavaScript module. The first
 * render after the event's Inscrito value is known seeds the local state and the label. A click
 * flips the state and saves it through Post. On success it updates either the label or, when
 * isBotaoParticiparClicado is set, the button through JavaScript, then adjusts the subscriber
 * count and reports both values to the parent.
 */
using Blazored.LocalStorage;
using Calvetro.Club.Domain.DTO;
using Calvetro.Club.Domain.Enums;
using Calvetro.Club.Web.Classes;
using Calvetro.Club.Web.Pages.Master;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Configuration;
using Microsoft.JSInterop;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Calvetro.Club.Web.Components
{
    public partial class CalvetroBotaoInscricao : CalvetroPage
    {
        [Inject] private IJSRuntime JSRuntime { get; set; }
        [Inject] private ILocalStorageService localStorage { get; set; }
        [Inject] private IConfiguration _configuration { get; set; }
        [Inject] private HttpClient _httpClient { get; set; }

        [Parameter] public MidiaDTO Evento { get; set; }
        [Parameter] public eEventoTipo EventoTipo { get; set; }
        [Parameter] public bool isBotaoParticiparClicado { get; set; }

        [Parameter] public EventCallback<int> AtualizarQtdeInscricoes { get; set; }

        [Parameter] public EventCallback<bool> AtualizarInscricao { get; set; }

        public IJSObjectReference _jsModule;

        private string textoBotao { get; set; }

        /// <summary>
        /// Local subscription state; it stays null until OnAfterRenderAsync copies it from Evento.
        /// </summary>
        bool? inscrito;
        /// <summary>
        /// Makes sure the state is seeded only once, so the StateHasChanged call there cannot set
        /// off the copy again on the next render.
        /// </summary>
        private bool hasUpdated = false;

        protected override async Task OnInitializedAsync()
        {
            Token = await localStorage.GetItemAsync<string>("tokenJWT");
            service = new Services.CalvetroService(_httpClient, _configuration, Token);
            _jsModule = await JSRuntime.InvokeAsync<IJSObjectReference>("import", "./js/BotaoInscricao.js");
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (!firstRender)
            {
                if(Evento.Inscrito != null && hasUpdated == false)
                {
                    hasUpdated = true;
                    inscrito = Evento.Inscrito;
                    textoBotao = BuscarTexto(Evento.Inscrito);
                    StateHasChanged();
                }
            }
        }

        private async Task HandleClickInscrever()
        {
            // Normally this toggles inscrito; when isBotaoParticiparClicado is true the result is
            // always false, which means an unsubscribe.
            inscrito = !isBotaoParticiparClicado ? !inscrito : !isBotaoParticiparClicado;

            var retorno = await Post<bool>("MidiaInscricao", "Salvar", inscrito, new ChaveValorDTO("MidiaId", Evento.Id!.Value));

            if (retorno)
            {
                if (isBotaoParticiparClicado)
                    await _jsModule.InvokeVoidAsync("atualizaBotaoInscricao", Evento.Id, inscrito);
                else
                    textoBotao = BuscarTexto(inscrito);

                // Keeps the local count in step with the saved state, e.g. 5 becomes 4 after
                // unsubscribing or 6 after subscribing.
                Evento.Inscricoes = !inscrito.Value ? Evento.Inscricoes - 1 : Evento.Inscricoes + 1;

                await AtualizarQtdeInscricoes.InvokeAsync(Evento.Inscricoes!.Value);
                await AtualizarInscricao.InvokeAsync(inscrito.Value);
            }
        }

        private bool BuscarImpossibilidadeDeInscricao()
        {
            // Blocks the user only when the event is exactly full and they are not already
            // subscribed.
            return Evento.Inscricoes == Evento.Capacidade && EstaInscrito() == false;
        }

        private string BuscarClasse()
        {
            // The button is clickable when seats remain and both counts are known, or when the
            // user is subscribed, so a full event can still be left.
            return "button-evento " + ((Evento.Inscricoes < Evento.Capacidade && Evento.Inscricoes != null && Evento.Capacidade != null) || EstaInscrito() ? "botao-clicavel" : "");
        }

        private bool EstaInscrito()
        {
            // An unknown state counts as not subscribed.
            return Evento.Inscrito == null ? false : Evento.Inscrito.Value;
        }

        private string BuscarTexto(bool? inscrito)
        {
            return !inscrito!.Value ? "Inscrever" : "Desinscrever";
        }
    }
}
