/*
 * Shows the supplementary-content card for one resource. On initialization it reads the stored
 * JWT, builds a CalvetroService with it, and loads the attachment list for recursoId through the
 * inherited Get call. BuildRenderTree then draws a MatPaper with a title and, for each attachment,
 * a type icon next to a link that opens the attachment's URL in a new tab. While the list is
 * empty, including before the request finishes, only the style block is emitted.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Blazored.LocalStorage;
using Calvetro.Club.Domain.DTO;
using Calvetro.Club.Web.Pages.Master;
using Calvetro.Club.Web.Services;
using System.Collections.Generic;
using System.Threading.Tasks;
using Calvetro.Club.Web.Classes;
using System;
using Microsoft.JSInterop;
using Calvetro.Club.Domain.Enums;
using System.Net.Http;
using Microsoft.Extensions.Configuration;
using MatBlazor;

namespace Calvetro.Club.Web.Components;

public class CalvetroAnexo : CalvetroPage
{
    [Inject] private IConfiguration _configuration { get; set; }
    [Inject] private ILocalStorageService localStorage { get; set; }
    [Inject] private HttpClient _httpClient { get; set; }
    [Parameter] public int recursoId { get; set; }
    /// <summary>
    /// Starts empty rather than null, so the Count check in BuildRenderTree works before the first
    /// response arrives.
    /// </summary>
    private List<AnexoDTO> anexos = new();

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (anexos.Count > 0)
        {
            builder.OpenComponent<MatPaper>(0);
            builder.AddAttribute(1, "Elevation", 5);
            builder.AddAttribute(2, "Rounded", true);
            builder.AddAttribute(3, "class", "div-midia");
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(papel =>
            {
                papel.OpenComponent<MatH5>(5);
                papel.AddAttribute(6, "class", "titulo-card");
                papel.AddAttribute(7, "ChildContent", (RenderFragment)(titulo => titulo.AddMarkupContent(8, "Conteúdo complementar")));
                papel.CloseComponent();

                // Each pass reuses sequence numbers 9 to 18, which Blazor accepts inside a loop;
                // with no key set, items are matched by position when the list changes.
                foreach (var anexo in anexos)
                {
                    papel.OpenElement(9, "div");
                    papel.AddAttribute(10, "class", "div-anexos");
                    papel.OpenComponent<CalvetroIconeAnexo>(11);
                    papel.AddAttribute(12, "tipo", anexo.Tipo);
                    papel.CloseComponent();
                    papel.AddMarkupContent(13, "\n                ");
                    papel.OpenElement(14, "a");
                    papel.AddAttribute(15, "href", anexo.URL);
                    papel.AddAttribute(16, "target", "_blank");
                    papel.AddAttribute(17, "class", "link-anexo");
                    papel.AddContent(18, anexo.Nome);
                    papel.CloseElement();
                    papel.CloseElement();
                }
            }));
            builder.CloseComponent();
        }
        builder.AddMarkupContent(19, "<style>\n    .div-midia {\n        padding: 15px;\n    }\n\n    .div-anexos {\n        display: flex;\n        align-items: center;\n        margin-bottom: 10px;\n    }\n\n    .icon {\n        margin-right: 5px;\n    }\n\n    .link-anexo {\n        color: #000;\n        text-decoration: none;\n    }\n</style>");
    }

    protected override async Task OnInitializedAsync()
    {
        // Token and service are inherited from CalvetroPage, and both are assigned here before the
        // list request is made.
        Token = await localStorage.GetItemAsync<string>("tokenJWT");
        service = new CalvetroService(_httpClient, _configuration, Token);
        await AoInicializar(recursoId);
    }

    private async Task AoInicializar(int recursoId)
    {
        // Runs once per component instance, from OnInitializedAsync, so a later change of the
        // recursoId parameter leaves the earlier list in place.
        anexos = await Get<List<AnexoDTO>>("Anexo", "Listar", new ChaveValorDTO("recursoId", recursoId), new ChaveValorDTO("entidade", 0));
    }
}
