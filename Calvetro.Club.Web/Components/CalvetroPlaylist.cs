/*
 * Loads a playlist's media when the component initializes, then draws the playlist title followed
 * by the cards. OnInitializedAsync reads the JWT from the local storage key "tokenJWT" and builds
 * a CalvetroService from it, the injected HttpClient and the configuration into the base class's
 * Token and service. Only after that does it call AoInicializar, which replaces playlist.Midias
 * with the list returned by Get.
 */
using Calvetro.Club.Domain.DTO;
using Calvetro.Club.Web.Services;
using Calvetro.Club.Web.Pages.Master;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Threading.Tasks;
using System.Net.Http;
using MatBlazor;
using Calvetro.Club.Web.Classes;
using Microsoft.Extensions.Configuration;
using System.Collections.Generic;
using Blazored.LocalStorage;

namespace Calvetro.Club.Web.Components;   
/// <summary>
/// Lists the videos of one playlist, with one CalvetroVideoCard per video. Each card receives the
/// playlist id and the course id.
/// </summary>
public class CalvetroPlaylist : CalvetroPage
{
    [Inject] private IConfiguration _configuration { get; set; } = null!;
    [Inject] private ILocalStorageService localStorage { get; set; } = null!;
    [Inject] private HttpClient _httpClient { get; set; } = null!;

    [Parameter] public PlaylistDTO playlist { get; set; }
    [Parameter] public int cursoId { get; set; }

    protected override async Task OnInitializedAsync() 
    {
        Token = await localStorage.GetItemAsync<string>("tokenJWT");
        service = new CalvetroService(_httpClient, _configuration, Token);
        await AoInicializar();
    }

    private async Task AoInicializar()
    {
        // This writes into the playlist object that the parent passed in, so the parent's instance
        // also sees the new Midias; playlist.Id.Value throws if Id is null.
        playlist.Midias = await Get<List<MidiaDTO>>("MidiaPlaylist", "Listar",
            new ChaveValorDTO("PlaylistId", playlist.Id.Value));
    }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "div-playlist");
        __builder.OpenComponent<MatH5>(2);
        __builder.AddAttribute(3, "class", "titulo-playlist");
        __builder.AddAttribute(4, "ChildContent", (RenderFragment)((__builder2) => {
            __builder2.AddContent(5, playlist.Nome);
            __builder2.AddContent(6, ": ");
            __builder2.AddContent(7, playlist.Descricao);
        }
        ));
        __builder.CloseComponent();
        
        // Sequence numbers 8 to 11 repeat for every card, which is how the renderer expects looped
        // content to be numbered; each card gets the same playlist.Id and cursoId, and only midia
        // changes.
        foreach (MidiaDTO midia in playlist.Midias)
        {
            __builder.OpenComponent<CalvetroVideoCard>(8);
            __builder.AddAttribute(9, "midia", midia);
            __builder.AddAttribute(10, "playlistId", playlist.Id);
            __builder.AddAttribute(11, "cursoId", cursoId);
            __builder.CloseComponent();
        }

        __builder.CloseElement();
        __builder.AddMarkupContent(12, "\n\n\n\n\n");
        __builder.AddMarkupContent(13, @"<style>
    .div-playlist {
        margin-left: 25px;
        padding-bottom: 15px;
    }

    .titulo-playlist {
        margin-bottom: 25px;
    }
</style>");
    }
}
