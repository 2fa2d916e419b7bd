/*
 * Loads one event media item for display. On initialization it reads the stored JWT from local
 * storage and builds the service with it. It then requests Midia/Buscar with the Id, an Evento
 * flag and Assistir set to true, and keeps the result in evento.
 */
using Blazored.LocalStorage;
using Calvetro.Club.Domain.DTO;
using Calvetro.Club.Web.Classes;
using Calvetro.Club.Web.Components;
using Calvetro.Club.Web.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Configuration;
using System.Net.Http;
using System.Threading.Tasks;

namespace Calvetro.Club.Web.Pages.Evento
{
    public partial class Exibicao : Master.CalvetroPage
    {
        [Inject] private IConfiguration _configuration { get; set; }
        [Inject] private ILocalStorageService localStorage { get; set; }
        [Inject] private HttpClient _httpClient { get; set; }
        [Parameter]
        public int Id { get; set; }
        [Parameter]
        public bool isJanelaExterna { get; set; }
        public bool isEvento { get; set; }
        /// <summary>
        /// Starts as an empty MidiaDTO, so the markup has an object before the request completes.
        /// </summary>
        private MidiaDTO evento = new MidiaDTO();

        protected override async Task OnInitializedAsync()
        {
            Token = await localStorage.GetItemAsync<string>("tokenJWT");
            service = new(_httpClient, _configuration, Token);
            // This is always true here, so the request always carries Evento=True.
            isEvento = true;
            await AoInicializar(Id, isEvento);
        }

        private async Task AoInicializar(int Id, bool isEvento)
        {
            evento = await Get<MidiaDTO>("Midia", "Buscar", new ChaveValorDTO(nameof(Id), Id), new ChaveValorDTO("Evento", isEvento.ToString()), new ChaveValorDTO("Assistir", "true"));
        }
    }
}
