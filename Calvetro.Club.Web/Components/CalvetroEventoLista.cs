/*
 * Lists events of one kind (past or future, from Tipo) a page at a time, filtered by free text and
 * at most one tag, and also shows a modal for a live event. OnInitializedAsync reads the stored
 * token, builds the service, sets the page title, imports the registration-button script and
 * fetches the live event. If a live event is found, the modal opens. Searching, choosing a tag and
 * removing a tag all clear the list and set pagina back to -1 before calling Atualizar. The
 * infinite scroll calls Atualizar directly, so it appends the next page. ParticiparEvento
 * registers the member for the live event and opens its meeting window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Blazored.LocalStorage;
using Calvetro.Club.Domain.DTO;
using Calvetro.Club.Domain.Enums;
using Calvetro.Club.Service.Services;
using Calvetro.Club.Web.Classes;
using Calvetro.Club.Web.Pages.Master;
using Calvetro.Club.Web.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace Calvetro.Club.Web.Components
{
    public class CalvetroEventoLista : CalvetroPage
    {
        [Inject]
        private TituloService tituloService { get; set; }
        [Inject]
        private IJSRuntime JSRuntime { get; set; }
        [Inject]
        private NavigationManager NavigationManager { get; set; }
        [Parameter]
        public eEventoTipo Tipo { get; set; }
        /// <summary>
        /// Holds every page loaded so far, in arrival order; each new search or filter empties it
        /// first.
        /// </summary>
        private List<MidiaDTO> eventos = new();
        /// <summary>
        /// Rebuilt only while a tag is selected, so it keeps its old contents when tags is empty
        /// unless something clears it.
        /// </summary>
        private List<int> tagIds = new List<int>();
        /// <summary>
        /// Starts at -1 because Atualizar increments before it asks, so the first request is for
        /// page 0.
        /// </summary>
        public int pagina = -1;
        private string searchText;
        public bool dialogAoVivoIsOpen;
        public bool hasUpdated = false;
        private List<TagDTO> tags = new List<TagDTO>();
        private bool rolagem = true;
        /// <summary>
        /// The live event shown in the modal; the BuscarAoVivo lookup replaces it at load.
        /// </summary>
        private MidiaDTO midia = new MidiaDTO();
        /// <summary>
        /// Registration state of the live event, sent to the server and to the script module in
        /// ParticiparEvento.
        /// </summary>
        private bool? inscrito;
        public IJSObjectReference _jsModule;
        /// <summary>
        /// Passed to every event card and set to the server's answer after a registration.
        /// </summary>
        public bool isBotaoParticiparClicado = false;

        [Inject]
        private Microsoft.Extensions.Configuration.IConfiguration _configuration { get; set; }

        [Inject]
        private ILocalStorageService localStorage { get; set; }

        [Inject]
        HttpClient _httpClient { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<CalvetroCardPesquisa<MidiaDTO>>(0);
            builder.AddAttribute(1, "OnPesquisarTexto", EventCallback.Factory.Create<string>(this, PesquisarTexto));
            builder.AddAttribute(2, "ListaDeItens", eventos);
            builder.CloseComponent();

            // The tag bar appears only while a tag is selected; its remove action goes to
            // RemoverTag.
            if (tags.Count() > 0)
            {
                builder.OpenComponent<CalvetroTagFiltro>(3);
                builder.AddAttribute(4, "tags", tags);
                builder.AddAttribute(5, "RemoverTag", EventCallback.Factory.Create<TagDTO>(this, RemoverTag));
                builder.CloseComponent();
            }

            // When the element with id observerTarget comes into view, the scroll component calls
            // Atualizar to load the next page.
            builder.OpenComponent<InfiniteScroll>(6);
            builder.AddAttribute(7, "ObserverTargetId", "observerTarget");
            builder.AddAttribute(8, "ObservableTargetReached", EventCallback.Factory.Create<bool>(this, async e => await this.Atualizar()));
            builder.AddAttribute(9, "ChildContent", (RenderFragment)(childBuilder =>
            {
                foreach (var item in eventos)
                {
                    childBuilder.OpenElement(10, "div");
                    childBuilder.OpenComponent<CalvetroCardEvento>(11);
                    childBuilder.AddAttribute(12, "Evento", item);
                    childBuilder.AddAttribute(13, "EventoTipo", Tipo);
                    childBuilder.AddAttribute(14, "isBotaoParticiparClicado", isBotaoParticiparClicado);
                    childBuilder.AddAttribute(15, "FiltrarPorTagId", EventCallback.Factory.Create<TagDTO>(this, FiltrarPorTagId));
                    childBuilder.CloseComponent();
                    childBuilder.CloseElement();
                }
                // The marker comes after the cards, so it is reached only once the user scrolls to
                // the end of the list.
                childBuilder.AddMarkupContent(16, "<div style=\"height: 10px;\" id=\"observerTarget\"></div>");
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(17, "\n\n");

            // The modal reports that it closed through AtualizarDialogAoVivoIsOpen, which keeps
            // dialogAoVivoIsOpen in step with it.
            builder.OpenComponent<CalvetroModalAoVivo>(18);
            builder.AddAttribute(19, "dialogIsOpen", dialogAoVivoIsOpen);
            builder.AddAttribute(20, "midia", midia);
            builder.AddAttribute(21, "ParticiparEvento", EventCallback.Factory.Create(this, ParticiparEvento));
            builder.AddAttribute(22, "AtualizarDialogAoVivoIsOpen", EventCallback.Factory.Create<bool>(this, AtualizarDialogAoVivoIsOpen));
            builder.CloseComponent();
        }

        protected override async Task OnInitializedAsync()
        {
            // The service is built from the stored token before the live-event lookup below goes
            // out through this.Get.
            Token = await localStorage.GetItemAsync<string>("tokenJWT");
            service = new CalvetroService(_httpClient, _configuration, Token);

            tituloService.Titulo = Tipo == eEventoTipo.Futuro? "Eventos Futuros" : "Eventos Passados";

            // The module is imported before the modal can open, so ParticiparEvento can call
            // atualizaBotaoInscricao on it.
            _jsModule = await JSRuntime.InvokeAsync<IJSObjectReference>("import",
                "./js/BotaoInscricao.js");
            
            #region Buscar evento AO VIVO
            midia = await this.Get<MidiaDTO>("Midia", "BuscarAoVivo");
            if (midia != null)
            {
                inscrito = midia.Inscrito;
                dialogAoVivoIsOpen = true;
            }
            #endregion
        }

        /// <summary>
        /// New text restarts paging from page 0 and keeps the selected tag.
        /// </summary>
        public async Task PesquisarTexto(string texto)
        {
            eventos.Clear();
            pagina = -1;
            searchText = texto;
            await Atualizar();
        }

        /// <summary>
        /// Replaces any tag already selected, so only one tag filters at a time.
        /// </summary>
        public async Task FiltrarPorTagId(TagDTO tag)
        {
            eventos.Clear();
            tags.Clear();
            pagina = -1;
            tags.Add(tag);
            await Atualizar();
        }

        private string BuscarTitulo()
        {
            if (Tipo == eEventoTipo.Futuro)
                return "Próximos eventos";

            return "Eventos passados";
        }

        /// <summary>
        /// Each call moves pagina forward and appends that page. For example, after a reset -1
        /// becomes 0 and page 0 is requested; the next scroll asks for page 1. A null result adds
        /// nothing, but the page number has still advanced.
        /// </summary>
        private async Task Atualizar()
        {
            // Tags without an Id are dropped, so tags with Ids 3 and null give [3].
            if (tags.Count() > 0)
                tagIds = tags.Where(x => x.Id.HasValue).Select(x => x.Id.Value).ToList();

            pagina++;

            // The second id array is always empty here; only tag ids and the text narrow the
            // search.
            var pesquisa = new PesquisaDTO(tagIds.ToArray(), Array.Empty<int>(), searchText);

            var listaMidias = await this.Post<List<MidiaDTO>>("Midia", "ListarEventos", pesquisa,
                new ChaveValorDTO("Pagina", pagina),
                new ChaveValorDTO(nameof(Tipo), (int)Tipo));

            if (listaMidias is not null)
            {
                if (listaMidias.Count() < 5)
                {
                    rolagem = false;
                }

                eventos.AddRange(listaMidias);
            }
        }

        public async Task RemoverTag(TagDTO tag)
        {
            tags.Remove(tag);
            eventos.Clear();
            // Atualizar skips rebuilding tagIds when no tag remains, so without this the removed
            // tag's id would still be sent.
            tagIds.Clear();
            pagina = -1;
            await Atualizar();
        }

        private async Task ParticiparEvento()
        {
            // Starts from the current state, so a member who is already registered skips the post
            // and goes straight to the meeting window.
            var response = midia.Inscrito.Value;

            if (!midia.Inscrito.Value)
            {
                inscrito = !inscrito;
                response = await this.Post<bool>("MidiaInscricao", "Salvar", inscrito, new ChaveValorDTO("MidiaId", midia.Id.Value));
                // Both flags follow the answer, so a second click neither posts a cancellation
                // nor counts the member again.
                midia.Inscrito = inscrito = response;
            
                midia.Inscricoes = midia.Inscricoes + 1;
                isBotaoParticiparClicado = response;
            }
            if (response) {

                // Uses BaseUri + evento/reuniao/{id}, with 0 when the id is null. The call runs
                // through eval, so openNewWindow has to exist in the page's global scope, not in
                // the imported module.
                await JSRuntime.InvokeVoidAsync(identifier: "eval", $"openNewWindow('{NavigationManager.BaseUri}evento/reuniao/{midia.Id.GetValueOrDefault()}', 1300, 630);");

                // Tells the imported module to show this event's button with the new registration
                // state.
                await _jsModule.InvokeVoidAsync("atualizaBotaoInscricao", midia.Id, inscrito);
            }

        }

        /// <summary>
        /// Records a close made inside the modal, so the next render does not open it again.
        /// </summary>
        private void AtualizarDialogAoVivoIsOpen(bool dialogIsOpen)
        {
            dialogAoVivoIsOpen = dialogIsOpen;
        }
    }
}
