/*
 * Loads the speakers of one media item when the component starts. It reads the stored JWT from
 * local storage and builds a CalvetroService with it. It then calls the inherited Get with
 * "PalestranteEvento", "Listar" and a midiaId key-value pair, and keeps the result in
 * palestrantes.
 */
using Blazored.LocalStorage;
using Calvetro.Club.Domain.DTO;
using Calvetro.Club.Domain.Enums;
using Calvetro.Club.Web.Classes;
using Calvetro.Club.Web.Pages.Master;
using Calvetro.Club.Web.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Configuration;

namespace Calvetro.Club.Web.Components
{
    public partial class CalvetroCardPalestrantes: CalvetroPage
    {
        [Parameter]
        public int? midiaId { get; set; } = null;

        [Parameter]
        public eEventoTipo EventoTipo { get; set; }

        [Inject]
        private IConfiguration _configuration { get; set; }

        [Inject]
        private ILocalStorageService localStorage { get; set; }

        [Inject]
        private HttpClient _httpClient { get; set; }

        /// <summary>
        /// Starts as an empty list so the markup has a list before the request finishes.
        /// </summary>
        private List<PalestranteDTO> palestrantes = new List<PalestranteDTO>();

        protected override async Task OnInitializedAsync()
        {
            // The token is read first because the service receives it when it is constructed.
            Token = await localStorage.GetItemAsync<string>("tokenJWT");
            service = new CalvetroService(_httpClient, _configuration, Token);
            await AoInicializar(midiaId);
        }

        private async Task AoInicializar(int? midiaId)
        {
            // Casting the nullable midiaId throws InvalidOperationException when the parameter is
            // null, so this component requires midiaId to be set.
            palestrantes = await Get<List<PalestranteDTO>>("PalestranteEvento", "Listar", new ChaveValorDTO("midiaId", (int)midiaId));
        }
    }
}
