/*
 * Upload page that attaches a file to the media item given in the route. Choosing a file makes
 * FilesReady read the first selected entry into memory and keep it as byte content along with its
 * name. Pressing Enviar makes Upload post that content, with a serialized AnexoDTO, to the Anexo
 * Cadastrar endpoint as multipart form data. The string the endpoint returns is shown under the
 * file name. Upload depends on FilesReady having run first, and each new selection replaces the
 * stored content.
 */
using Blazored.LocalStorage;
using Calvetro.Club.Domain.DTO;
using Calvetro.Club.Domain.Helpers;
using Calvetro.Club.Web.Classes;
using Calvetro.Club.Web.Pages.Master;
using Calvetro.Club.Web.Services;
using MatBlazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Configuration;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Calvetro.Club.Web.Pages.Aula;

[Route("/midia/formulario/{midiaId:int}")]
public class Cadastro : CalvetroPage
{
    [Inject] private IConfiguration _configuration { get; set; }
    [Inject] private ILocalStorageService localStorage { get; set; }
    [Inject] private HttpClient _httpClient { get; set; }
    [Parameter] public int midiaId { get; set; }

    private CursoDTO curso = new();
    /// <summary>
    /// Null until a file is chosen; while it is null, Upload returns without sending a request.
    /// </summary>
    private ByteArrayContent byteArray;
    private string fileName { get; set; }
    private string url { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MatFileUpload>(0);
        builder.AddAttribute(1, "OnChange", EventCallback.Factory.Create<IMatFileUploadEntry[]>(this, FilesReady));
        builder.AddAttribute(2, "Label", "Escolha um arquivo");
        builder.AddAttribute(3, "class", "custom-input-file");
        builder.CloseComponent();
        builder.AddMarkupContent(4, "\n");

        builder.OpenElement(5, "p");
        builder.AddContent(6, fileName);
        builder.CloseElement();
        builder.AddMarkupContent(7, "\n");

        builder.OpenElement(8, "p");
        builder.AddContent(9, url);
        builder.CloseElement();
        builder.AddMarkupContent(10, "\n");

        builder.OpenComponent<MatButton>(11);
        builder.AddAttribute(12, "Unelevated", true);
        builder.AddAttribute(13, "Raised", true);
        builder.AddAttribute(14, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Upload));
        builder.AddAttribute(15, "ChildContent", (RenderFragment)(botao => botao.AddContent(16, "Enviar")));
        builder.CloseComponent();
    }

    protected override async Task OnInitializedAsync()
    {
        Token = await localStorage.GetItemAsync<string>("tokenJWT");
        service = new CalvetroService(_httpClient, _configuration, Token);
    }

    private async Task FilesReady(IMatFileUploadEntry[] files)
    {
        // Only the first entry is used; an empty selection leaves any earlier file and name in
        // place.
        var file = files.FirstOrDefault();
        if (file == null)
            return;

        fileName = file.Name;
        using (var stream = new MemoryStream())
        {
            await file.WriteToStreamAsync(stream);
            var buffer = new byte[16384];
            int lidos;
            while ((lidos = stream.Read(buffer, 0, buffer.Length)) > 0)
            {
                stream.Write(buffer, 0, lidos);
            }
            byteArray = new ByteArrayContent(stream.ToArray());
        }
        // The content type is copied from the browser's file entry, so the server sees the type
        // the browser reported; a file whose type the browser cannot tell is sent without one.
        if (!string.IsNullOrEmpty(file.Type))
            byteArray.Headers.ContentType = new MediaTypeHeaderValue(file.Type);
    }

    private async Task Upload()
    {
        if (byteArray == null)
            return;

        // The file goes in a part named data, carrying the chosen file name, and the metadata goes
        // as JSON text in a part named payload, so the endpoint receives both in one request.
        var conteudo = new MultipartFormDataContent
        {
            { byteArray, "data", fileName },
            { new StringContent(JsonCalvetro.Serialize<AnexoDTO>(new AnexoDTO("Anexo2198329", midiaId))), "payload" }
        };
        // The returned string is stored in url, which BuildRenderTree shows in the second
        // paragraph once the component re-renders after the click handler.
        url = await this.PostFormData<string>("Anexo", "Cadastrar", conteudo);
    }
}
