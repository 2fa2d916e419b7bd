/*
 * Course library page that loads courses one page at a time as the user scrolls. InfiniteScroll
 * watches the observerTarget div placed after the last card and calls Atualizar when it is
 * reached. Each call posts a search to Curso Listar for the next page and appends the results, and
 * a short page stops further loading.
 */
using Blazored.LocalStorage;
using Calvetro.Club.Domain.DTO;
using Calvetro.Club.Web.Classes;
using Calvetro.Club.Web.Components;
using Calvetro.Club.Web.Pages.Master;
using Calvetro.Club.Web.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;

namespace Calvetro.Club.Web.Pages.Aula;

[Route("/midia/lista")]
public class Lista : CalvetroPage
{
    [Inject] private IConfiguration _configuration { get; set; }
    [Inject] private ILocalStorageService localStorage { get; set; }
    [Inject] private HttpClient _httpClient { get; set; }

    private List<CursoDTO> cursos = new();
    /// <summary>
    /// Starting at -1 makes the first Atualizar call request page 0.
    /// </summary>
    private int pagina = -1;
    private bool rolagem = true;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<CalvetroHeader>(0);
        builder.AddAttribute(1, "titulo", "Biblioteca de Cursos");
        builder.CloseComponent();
        builder.AddMarkupContent(2, "\n\n");

        builder.OpenComponent<InfiniteScroll>(3);
        builder.AddAttribute(4, "ObserverTargetId", "observerTarget");
        // The bool from the callback is ignored; every reach event calls Atualizar.
        builder.AddAttribute(5, "ObservableTargetReached", EventCallback.Factory.Create<bool>(this, _ => Atualizar()));
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(conteudo =>
        {
            foreach (var curso in cursos)
            {
                conteudo.OpenElement(7, "div");
                conteudo.AddAttribute(8, "class", "div-card");
                conteudo.OpenComponent<CalvetroCardCurso>(9);
                conteudo.AddAttribute(10, "curso", curso);
                conteudo.CloseComponent();
                conteudo.CloseElement();
            }
            // The observer target has to stay after the cards, so it only comes into view once the
            // user scrolls past the loaded courses.
            conteudo.AddMarkupContent(11, "<div style=\"height: 10px;\" id=\"observerTarget\"></div>");
        }));
        builder.CloseComponent();

        builder.AddMarkupContent(12, "\n\n\n\n");
        builder.AddMarkupContent(13, "<style>\n    .div-card {\n        margin-right: 10px;\n    }\n</style>");
    }

    protected override async Task OnInitializedAsync()
    {
        Token = await localStorage.GetItemAsync<string>("tokenJWT");
        service = new CalvetroService(_httpClient, _configuration, Token);
    }

    private async Task Atualizar()
    {
        if (rolagem)
        {
            pagina++;
            PesquisaDTO pesquisa = new PesquisaDTO(new int[0], new int[0], "");
            var cursosTmp = await this.Post<List<CursoDTO>>("Curso", "Listar",pesquisa, new ChaveValorDTO("Pagina", pagina));

            // Fewer than 5 results is taken as the last page. For example, if page 2 returns 3
            // courses, they are still appended, but rolagem turns false and later scroll events
            // send no request.
            if (cursosTmp.Count < 5)
            {
                rolagem = false;
            }
            cursos.AddRange(cursosTmp);
        }
    }
}
