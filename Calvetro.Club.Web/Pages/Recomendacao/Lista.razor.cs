/*
 * Recommendations page. It sets the layout title, fetches the member's recommendation groups, then
 * fetches every recommended event and course in each group by id. The lookups run one after
 * another, so the wait grows with the number of ids. grupos is set only after all lookups finish,
 * so no group shows until every event and course is loaded.
 */
using Blazored.LocalStorage;
using Calvetro.Club.Domain.DTO;
using Calvetro.Club.Service.Services;
using Calvetro.Club.Web.Classes;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Configuration;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Calvetro.Club.Web.Pages.Recomendacao
{
    /// <summary>
    /// The member's recommendations: for each metric that dropped, its text, then the events and
    /// courses recommended for it.
    /// </summary>
    [Route("/lista/recomendacoes")]
    public partial class Lista : Master.CalvetroPage
    {
        [Inject] private TituloService tituloService { get; set; }
        [Inject] private IConfiguration _configuration { get; set; }
        [Inject] private ILocalStorageService localStorage { get; set; }
        [Inject] private HttpClient _httpClient { get; set; }
        private List<RecomendacoesDTO> grupos = new();
        /// <summary>
        /// For each group, both dictionaries hold the full items fetched from that group's ids, in
        /// the order of the ids.
        /// </summary>
        private Dictionary<RecomendacoesDTO, List<MidiaDTO>> eventos = new();
        private Dictionary<RecomendacoesDTO, List<CursoDTO>> cursos = new();

        protected override async Task OnInitializedAsync()
        {
            Token = await localStorage.GetItemAsync<string>("tokenJWT");
            service = new(_httpClient, _configuration, Token);
            // Setting Titulo raises TituloService.OnChange, which lets the layout show the new
            // title.
            tituloService.Titulo = "Recomendações";
            await AoInicializar();
        }

        private async Task AoInicializar()
        {
            var recomendacoes = await Get<List<RecomendacoesDTO>>("UsuarioMidia", "Recomendacoes");
            foreach (var grupo in recomendacoes)
            {
                eventos[grupo] = new List<MidiaDTO>();
                foreach (var id in grupo.Eventos)
                    eventos[grupo].Add(await Get<MidiaDTO>("Midia", "Buscar", new ChaveValorDTO("Id", id)));
                cursos[grupo] = new List<CursoDTO>();
                foreach (var id in grupo.Cursos)
                    cursos[grupo].Add(await Get<CursoDTO>("Curso", "Buscar", new ChaveValorDTO("Id", id)));
            }
            grupos = recomendacoes;
        }
    }
}
