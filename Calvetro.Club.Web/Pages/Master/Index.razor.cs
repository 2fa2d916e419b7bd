/*
 * Logs in from values carried in the URL, then redirects to the future events list. It first
 * clears the stored JWT, then requests Usuario/Login with the route values and stores the returned
 * token. It rebuilds the service with that token and asks UsuarioMidia/Recomendacoes whether
 * anything is recommended. A JavaScript module then shows or hides the recommendations tab, and
 * its reference is kept for disposal.
 */
using Blazored.LocalStorage;
using Calvetro.Club.Domain.DTO;
using Calvetro.Club.Service.Services;
using Calvetro.Club.Web.Classes;
using Calvetro.Club.Web.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Configuration;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.IO;
using System.Threading.Tasks;
using System.Runtime;
using System.Web;
using Calvetro.Club.Web.Components;
using MatBlazor;
using System.Linq;

namespace Calvetro.Club.Web.Pages.Master
{
    /// <summary>
    /// The page matches only when all six route segments are present.
    /// </summary>
    [Route("/master/index/{usuarioId:int}/{empresaClienteId:int}/{email}/{senha}/{nome}/{perfil}")]
    public class Index : CalvetroPage, IAsyncDisposable
    {   
        [Inject] private IJSRuntime JSRuntime { get; set; }
        [Inject] private NavigationManager NavigationManager { get; set; }
        [Inject] private IConfiguration _configuration { get; set; }
        [Inject] private ILocalStorageService localStorage { get; set; }
        [Inject] private HttpClient _httpClient { get; set; }

        public bool AbaRecomendacoesInvisible;
        private IJSObjectReference _jsModule;
        [Parameter]
        public int usuarioId { get; set; }
        [Parameter]
        public int empresaClienteId { get; set; }
        [Parameter]
        public string nome { get; set; }
        [Parameter]
        public string email { get; set; }
        [Parameter]
        public string perfil { get; set; }
        [Parameter]
        public string senha { get; set; }
        private string jwt = "";

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender == true)
            {
                await JSRuntime.InvokeVoidAsync("eval", await File.ReadAllTextAsync("js/InlineManual.js"));
            }
        }

        protected override async Task OnInitializedAsync()
        {
            service = new(_httpClient, _configuration, senha);
            await AoInicializar();
            // replace: true overwrites the current history entry, so going back does not return to
            // this login URL.
            NavigationManager.NavigateTo("/evento/lista/futuros", replace: true);
        }

        private async Task AoInicializar()
        {
            // The old token is removed before the login request, so a login that throws leaves no
            // earlier token stored.
            await localStorage.RemoveItemAsync("tokenJWT");
            // Runs before the login request, so the request carries the adjusted email; email must
            // not be null here because Contains is called on it.
            AjustarEmail();
            jwt = await Get<string>("Usuario", "Login", new ChaveValorDTO(nameof(usuarioId), usuarioId), new ChaveValorDTO(nameof(empresaClienteId), empresaClienteId), new ChaveValorDTO(nameof(nome), nome), new ChaveValorDTO(nameof(email), email), new ChaveValorDTO(nameof(perfil), perfil));
            await localStorage.SetItemAsync("tokenJWT", jwt);

            try
            {
                await localStorage.RemoveItemAsync("AbaRecomendacoesInvisible");
                // The service is rebuilt with the new token, so the Recomendacoes request that
                // follows uses it.
                service = new(_httpClient, _configuration, jwt);
                _jsModule = await JSRuntime.InvokeAsync<IJSObjectReference>("import", "./js/AbaRecomendacoesVisibilidade.js");
                var recomendacoes = await Get<List<RecomendacoesDTO>>("UsuarioMidia", "Recomendacoes");

                // Counts items across all recommendation groups. For example, two groups with no
                // events, courses or attachments give 0 + 0 + 0 = 0, and the tab is marked
                // invisible.
                if (recomendacoes.SelectMany(x => x.Eventos).Count() + recomendacoes.SelectMany(x => x.Cursos).Count() + recomendacoes.SelectMany(x => x.Anexos).Count() == 0)
                {
                    await localStorage.SetItemAsync("AbaRecomendacoesInvisible", true);
                }
                
                // The key was removed at the start of this block, so this reads true only when it
                // was set just above; otherwise it reads the default, false.
                AbaRecomendacoesInvisible = await localStorage.GetItemAsync<bool>("AbaRecomendacoesInvisible");
                
                if (AbaRecomendacoesInvisible)
                {
                    await _jsModule.InvokeVoidAsync("ocultaAbaRecomendacoes");
                    return;
                }
                await _jsModule.InvokeVoidAsync("exibeAbaRecomendacoes");
            }
            catch (Exception)
            {
            }            
        }

        /// <summary>
        /// Replaces every run of five hyphens in email with a plus sign; for example, ab-----cd
        /// becomes ab+cd.
        /// </summary>
        private void AjustarEmail()
        {
            if (email.Contains("-----"))
            {
                email = email.Replace("-----", "+");
            }
        }

        /// <summary>
        /// Disposes the module only if the import succeeded; _jsModule stays null when the try
        /// block failed before the import.
        /// </summary>
        public async ValueTask DisposeAsync()
        {
            if (_jsModule != null)
                await _jsModule.DisposeAsync();
        }
    }
}
