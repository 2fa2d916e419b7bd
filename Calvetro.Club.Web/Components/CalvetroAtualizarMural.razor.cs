/*
 * Builds a message wall for one media item from three child components that share the same
 * mensagens list: a search box, the message list and a message input. The pagina counter drives
 * paging. Atualizar increments it before deciding whether to fetch, and both searches and newly
 * sent messages reset it, so the next fetch starts from page 0 with the current search text.
 */
using Blazored.LocalStorage;
using Calvetro.Club.Domain.DTO;
using Calvetro.Club.Web.Classes;
using Calvetro.Club.Web.Pages.Master;
using Calvetro.Club.Web.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Collections.Generic;
using System.Threading.Tasks;
using Calvetro.Club.Domain.Enums;
using System;
using System.Net.Http;
using Microsoft.Extensions.Configuration;

namespace Calvetro.Club.Web.Components;

public class CalvetroAtualizarMural : CalvetroPage
{
    [Inject] private IConfiguration _configuration { get; set; }
    [Inject] private ILocalStorageService localStorage { get; set; }
    [Inject] private HttpClient _httpClient { get; set; }
    [Parameter] public int? midiaId { get; set; }
        
    private List<MensagemDTO> mensagens = new();
    /// <summary>
    /// Starting at -2 means the first Atualizar call only moves the counter to -1 and fetches
    /// nothing; the second call moves it to 0 and loads page 0.
    /// </summary>
    private int pagina = -2;
    private bool rolagem = true;
    private string searchText;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<CalvetroSearch<MensagemDTO>>(0);
        builder.AddAttribute(1, "OnPesquisarTexto", EventCallback.Factory.Create<string>(this, PesquisarTexto));
        builder.AddAttribute(2, "ListaDeItens", mensagens);
        builder.AddAttribute(3, "isMuralPerguntas", true);
        builder.CloseComponent();
        builder.AddMarkupContent(4, "\n");

        builder.OpenComponent<CalvetroListaMensagens>(5);
        builder.AddAttribute(6, "mensagens", mensagens);
        builder.AddAttribute(7, "Atualizar", EventCallback.Factory.Create(this, Atualizar));
        builder.CloseComponent();
        builder.AddMarkupContent(8, "\n");

        builder.OpenComponent<CalvetroInputMensagem>(9);
        builder.AddAttribute(10, "midiaId", midiaId);
        builder.AddAttribute(11, "mensagens", mensagens);
        builder.AddAttribute(12, "OnMensagemEnviada", EventCallback.Factory.Create(this, AtualizarMural));
        builder.CloseComponent();
        builder.AddMarkupContent(13, "\n\n\n<style></style>");
    }

    protected override async Task OnInitializedAsync()
    {
        Token = await localStorage.GetItemAsync<string>("tokenJWT");
        service = new CalvetroService(_httpClient, _configuration, Token);
    }

    public async Task PesquisarTexto(string texto)
    {
        pagina = -1;
        searchText = texto;
        await Atualizar();
    }

    private async Task Atualizar()
    {
        pagina++;
        if (pagina > -1)
        {
            // A null midiaId is sent as 0, and searchText is passed as it stands, null before any
            // search.
            var mensagenstmp = await this.Get<List<MensagemDTO>>("Mensagem", "Listar", new ChaveValorDTO("midiaId", midiaId.GetValueOrDefault()), new ChaveValorDTO("Pagina", pagina), new ChaveValorDTO("texto", searchText));
            // New results are appended; a search starts from the list that CalvetroSearch has
            // already emptied, so its matches replace the messages shown.
            mensagens.AddRange(mensagenstmp);
        }
    }

    private async Task AtualizarMural()
    {
        // Clearing the list and then resetting pagina to -1 makes the following Atualizar reload
        // page 0 from scratch instead of appending to the messages already shown.
        mensagens.Clear();
        rolagem = true;
        pagina = -1;
        await Atualizar();
    }
}
