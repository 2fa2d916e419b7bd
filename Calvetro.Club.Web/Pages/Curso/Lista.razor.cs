/*
 * Course list filtered by search text and tags, fetched one page at a time through the API's
 * Listar call. A search, a tag choice or a tag removal empties the list, resets the page counter
 * and fetches page 0 again, while Atualizar appends each later page. Text and tags are kept in
 * fields, so one filter stays in force when the other changes.
 */
using Blazored.LocalStorage;
using Calvetro.Club.Domain.DTO;
using Calvetro.Club.Service.Services;
using Calvetro.Club.Web.Classes;
using Calvetro.Club.Web.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Configuration;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace Calvetro.Club.Web.Pages.Curso
{
    [Route("/curso/lista")]
    public partial class Lista : Master.CalvetroPage
    {
        [Inject] private TituloService tituloService { get; set; }
        [Inject] private IConfiguration _configuration { get; set; }
        [Inject] private ILocalStorageService localStorage { get; set; }
        [Inject] private HttpClient _httpClient { get; set; }
        private List<CursoDTO> cursos = new();
        private List<TagDTO> tags = new();
        private List<int> tagIds = new();
        private string searchText;

        /// <summary>
        /// Starts at -1 so the increment in Atualizar asks for page 0 first.
        /// </summary>
        public int pagina = -1;
        private bool rolagem = true;

        protected override async Task OnInitializedAsync()
        {
            Token = await localStorage.GetItemAsync<string>("tokenJWT");
            service = new(_httpClient, _configuration, Token);
            tituloService.Titulo = "Cursos";
        }

        public async Task PesquisarTexto(string texto)
        {
            cursos.Clear();
            pagina = -1;
            searchText = texto;
            await Atualizar();
        }

        public async Task FiltrarPorTagId(TagDTO tag)
        {
            cursos.Clear();
            tags.Clear();
            pagina = -1;
            // Choosing a tag replaces any earlier one, so the filter holds one tag at a time.
            tags.Add(tag);
            await Atualizar();
        }

        private async Task Atualizar()
        {
            // With no tags left, tagIds would keep its last value; RemoverTag clears it first, so
            // removing the last tag drops the tag filter.
            if (tags.Count() > 0)
            {
                tagIds = tags.Where(x => x.Id.HasValue).Select(x => x.Id.Value).ToList();
            }
            pagina++;
            var pesquisa = new PesquisaDTO(tagIds.ToArray(), new int[0], searchText);
            var addCursos = await Post<List<CursoDTO>>("Curso", "Listar", pesquisa, new ChaveValorDTO("Pagina", pagina));
            // A page of fewer than 5 courses is taken as the last one and turns rolagem off.
            if(addCursos.Count < 5)
            {
                rolagem = false;
            }
            cursos.AddRange(addCursos);
        }

        public async Task RemoverTag(TagDTO tag)
        {
            tags.Remove(tag);
            cursos.Clear();
            tagIds.Clear();
            pagina = -1;
            await Atualizar();
        }
    }
}
