/*
 * Detail page for one media item within a playlist and course, reached through a route with three
 * integer segments. It reads the stored JWT, builds a CalvetroService and fetches the media by Id.
 * The layout puts the media card and its attachments in an eight-column cell, and the expandable
 * message wall and next-lesson component in a four-column cell.
 */
using Blazored.LocalStorage;
using Calvetro.Club.Domain.DTO;
using Calvetro.Club.Domain.Enums;
using Calvetro.Club.Web.Classes;
using Calvetro.Club.Web.Components;
using Calvetro.Club.Web.Pages.Master;
using Calvetro.Club.Web.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using System.Net.Http;

namespace Calvetro.Club.Web.Pages.Aula;

[Route("/midia/detalhe/{id:int}/{playlistId:int}/{cursoId:int}")]
public class Detalhe : CalvetroPage
{
    [Inject] private IConfiguration _configuration { get; set; }
    [Inject] private ILocalStorageService localStorage { get; set; }
    [Inject] private HttpClient _httpClient { get; set; }
    [Parameter] public int Id { get; set; }
    [Parameter] public int playlistId { get; set; }
    [Parameter] public int cursoId { get; set; }

    /// <summary>
    /// Starts as an empty DTO, so CalvetroCardMidia has a non-null object to render before the
    /// Buscar request returns; AoInicializar then replaces it with the loaded one.
    /// </summary>
    private MidiaDTO midia = new();

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "mat-layout-grid");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "mat-layout-grid-inner");

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "mat-layout-grid-cell-span-8");
        builder.OpenComponent<CalvetroCardMidia>(6);
        builder.AddAttribute(7, "midia", midia);
        builder.CloseComponent();
        builder.AddMarkupContent(8, "\n            ");
        builder.OpenComponent<CalvetroAnexo>(9);
        // The same route Id serves as the attachment resource id, the wall's midiaId and the
        // next-lesson midiaId; playlistId and cursoId go only to CalvetroProximaAula.
        builder.AddAttribute(10, "recursoId", Id);
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(11, "\n        ");

        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "mat-layout-grid-cell-span-4");
        builder.OpenComponent<CalvetroMuralMensagensExpansivel>(14);
        builder.AddAttribute(15, "midiaId", Id);
        builder.CloseComponent();
        builder.AddMarkupContent(16, "\n            ");
        builder.OpenComponent<CalvetroProximaAula>(17);
        builder.AddAttribute(18, "midiaId", Id);
        builder.AddAttribute(19, "playlistId", playlistId);
        builder.AddAttribute(20, "cursoId", cursoId);
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
    }

    protected override async Task OnInitializedAsync()
    {
        Token = await localStorage.GetItemAsync<string>("tokenJWT");
        service = new CalvetroService(_httpClient, _configuration, Token);
        // Data loads only here, so if the router reuses this instance for another detail address,
        // the media is not fetched again.
        await AoInicializar(Id);
    }

    private async Task AoInicializar(int Id)
    {
        midia = await Get<MidiaDTO>("Midia", "Buscar", new ChaveValorDTO("Id", Id));
    }
}
