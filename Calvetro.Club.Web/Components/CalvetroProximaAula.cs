/*
 * Fetches the media item that follows a given one and shows it as a clickable card with a title,
 * its name and an embedded player. OnInitializedAsync reads the JWT from local storage, builds the
 * base class's CalvetroService and then calls AoInicializar with the three parameters, whose
 * result replaces midia. Until that result arrives, and whenever its Id is null, only the style
 * block renders. Clicking the card loads that item's detail route as a fresh page.
 */
using Calvetro.Club.Domain.DTO;
using Calvetro.Club.Web.Pages.Master;
using Calvetro.Club.Web.Services;
using MatBlazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Configuration;
using System;
using System.Net.Http;
using Blazored.LocalStorage;
using System.Threading.Tasks;
using Calvetro.Club.Web.Classes;

namespace Calvetro.Club.Web.Components;
public class CalvetroProximaAula : CalvetroPage
{
    [Inject] private NavigationManager NavigationManager { get; set; }
    [Inject] private IConfiguration _configuration { get; set; } = null!;
    [Inject] private ILocalStorageService localStorage { get; set; } = null!;
    [Inject] private HttpClient _httpClient { get; set; } = null!;

    [Parameter] public int midiaId { get; set; }
    [Parameter] public int playlistId { get; set; }
    [Parameter] public int cursoId { get; set; }
    /// <summary>
    /// Starts as an empty MidiaDTO rather than null, so a render that runs before the load finishes
    /// reads a null Id and skips the card.
    /// </summary>
    MidiaDTO midia = new MidiaDTO();

    private void HandleCardClick()
    {
        // The route uses the loaded item's own Id and PlaylistId rather than the midiaId or
        // playlistId parameters, plus cursoId. For example, Id 42, PlaylistId 7 and cursoId 3 give
        // /midia/detalhe/42/7/3. Passing true makes the browser load that address anew instead of
        // routing in place.
        NavigationManager.NavigateTo($"/midia/detalhe/{midia.Id}/{midia.PlaylistId}/{cursoId}", true);
    }

    protected override async Task OnInitializedAsync()
    {
        Token = await localStorage.GetItemAsync<string>("tokenJWT");
        service = new CalvetroService(_httpClient, _configuration, Token);
        await AoInicializar(midiaId, playlistId, cursoId);
    }

    private async Task AoInicializar(int Id, int playlistId, int cursoId)
    {
        // nameof turns the argument names into the keys "Id", "playlistId" and "cursoId", so
        // renaming these parameters also changes the keys that are sent.
        midia = await Get<MidiaDTO>("Midia", "BuscarProxima",
            new ChaveValorDTO(nameof(Id), Id), new ChaveValorDTO(nameof(playlistId), playlistId), new ChaveValorDTO(nameof(cursoId), cursoId));
    }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        if (midia.Id.HasValue)
        {
            __builder.OpenComponent<MatCard>(0);
            // Because the handler is attached to the MatCard itself, a click anywhere on the card,
            // including the player area, triggers the navigation.
            __builder.AddAttribute(1, "onclick", new Action(HandleCardClick));
            __builder.AddAttribute(2, "ChildContent", (RenderFragment)((__builder2) => {
                __builder2.OpenComponent<MatCardContent>(3);
                __builder2.AddAttribute(4, "ChildContent", (RenderFragment)((__builder3) => {
                    __builder3.OpenElement(5, "div");
                    __builder3.AddAttribute(6, "class", "mat-layout-grid");
                    __builder3.OpenElement(7, "div");
                    __builder3.AddAttribute(8, "class", "mat-layout-grid-inner");
                    __builder3.AddAttribute(9, "style", "margin: -10px");
                    __builder3.OpenElement(10, "div");
                    __builder3.AddAttribute(11, "class", "mat-layout-grid-cell-span-5");
                    __builder3.AddAttribute(12, "align", "right");
                    __builder3.AddAttribute(13, "style", "margin-right: -10px");
                    __builder3.OpenComponent<MatH6>(14);
                    __builder3.AddAttribute(15, "class", "titulo-card");
                    __builder3.AddAttribute(16, "ChildContent", (RenderFragment)((__builder4) => {
                        __builder4.AddMarkupContent(17, "Próxima aula");
                    }
                    ));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(18, "\n                        ");
                    __builder3.OpenComponent<MatCaption>(19);
                    __builder3.AddAttribute(20, "ChildContent", (RenderFragment)((__builder4) => {
                        __builder4.AddContent(21, midia.Nome);
                    }
                    ));
                    __builder3.CloseComponent();
                    __builder3.CloseElement();
                    __builder3.AddMarkupContent(22, "\n                    ");
                    __builder3.OpenElement(23, "div");
                    __builder3.AddAttribute(24, "class", "mat-layout-grid-cell-span-7");
                    __builder3.OpenElement(25, "iframe");
                    __builder3.AddAttribute(26, "width", "100%");
                    __builder3.AddAttribute(27, "height", "120");
                    // The frame's src is the item's URL exactly as stored, shown at full cell
                    // width and 120px high.
                    __builder3.AddAttribute(28, "src", midia.URL);
                    __builder3.AddAttribute(29, "title", "YouTube video player");
                    __builder3.AddAttribute(30, "frameborder", "0");
                    __builder3.AddAttribute(31, "allow", "accelerometer; autoplay; clipboard-write; encrypted-media; gyroscope; picture-in-picture; web-share");
                    __builder3.AddAttribute(32, "class", "rounded-iframe");
                    __builder3.AddAttribute(33, "allowfullscreen");
                    __builder3.CloseElement();
                    __builder3.CloseElement();
                    __builder3.CloseElement();
                    __builder3.CloseElement();
                }
                ));
                __builder2.CloseComponent();
            }
            ));
            __builder.CloseComponent();
        }
        // This sits outside the if, so the rounded-iframe rule is present whether or not a card is
        // shown.
        __builder.AddMarkupContent(34, @"<style>
    .rounded-iframe {
        border-radius: 10px;
        overflow: hidden;
        display: block;
    }
</style>");
    }
}
