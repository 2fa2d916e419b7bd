/*
 * Button that marks a media item as completed for the current user. Initialization reads the JWT
 * from local storage and builds the service with it, which the click handler's Post then uses. A
 * click sends Concluida for the media Id and keeps the boolean outcome in retorno.
 */
using Blazored.LocalStorage;
using Calvetro.Club.Domain.Enums;
using Calvetro.Club.Web.Classes;
using Calvetro.Club.Web.Pages.Master;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Configuration;
using System.Net.Http;

namespace Calvetro.Club.Web.Components
{
    public partial class CalvetroBotaoMarcarConcluida : CalvetroPage
    {
        [Parameter] public int? Id { get; set; }
        [Parameter] public eSituacaoProgresso? progresso { get; set; }
        [Inject] private ILocalStorageService localStorage { get; set; }
        [Inject] private IConfiguration _configuration { get; set; }
        [Inject] private HttpClient _httpClient { get; set; }
        protected override async Task OnInitializedAsync()
        {
            Token = await localStorage.GetItemAsync<string>("tokenJWT");
            service = new Services.CalvetroService(_httpClient, _configuration, Token);
        }

        private async Task HandleClickBotao()
        {
            // Id must be set before a click; the MidiaId key links the saved progress to this
            // media item.
            retorno = await Post<bool>("UsuarioMidia", "Salvar", eSituacaoProgresso.Concluida, new ChaveValorDTO("MidiaId", Id!.Value));
        }

        public bool retorno { get; set; }
    }
}
