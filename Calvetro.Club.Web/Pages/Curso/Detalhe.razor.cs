/*
 * Course detail page. On first render it reads the member's token from local storage, builds the
 * service with it, then fetches the course whose id comes from the route. The service must be set
 * before AoInicializar runs, since Get goes through it.
 */
using Blazored.LocalStorage;
using Calvetro.Club.Domain.DTO;
using Calvetro.Club.Web.Classes;
using Calvetro.Club.Web.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Configuration;
using System.Net.Http;
using System.Threading.Tasks;

namespace Calvetro.Club.Web.Pages.Curso
{
    [Route("/curso/detalhe/{id:int}")]
    public partial class Detalhe : Master.CalvetroPage
    {
        [Inject] private IConfiguration _configuration { get; set; }
        [Inject] private ILocalStorageService localStorage { get; set; }
        [Inject] private HttpClient _httpClient { get; set; }

        [Parameter]
        public int Id { get; set; }
        /// <summary>
        /// Starts as an empty course, so the markup can render before the fetch ends and renders
        /// again once it completes.
        /// </summary>
        private CursoDTO curso = new CursoDTO();

        protected override async Task OnInitializedAsync()
        {
            Token = await localStorage.GetItemAsync<string>("tokenJWT");
            service = new(_httpClient, _configuration, Token);
            await AoInicializar(Id);
        }

        private async Task AoInicializar(int Id)
        {
            curso = await Get<CursoDTO>("Curso", "Buscar", new ChaveValorDTO(nameof(Id), Id));
        }
    }
}
