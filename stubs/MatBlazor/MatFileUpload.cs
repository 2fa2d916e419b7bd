// Stand-in for MatBlazor's file upload (NuGet does not serve MatBlazor here): the framework's own
// InputFile picks the files, and each entry reads its file from the browser.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;

namespace MatBlazor;

/// <summary>
/// Entries give only Name and Type besides the copy; MatBlazor's entries also report Size and
/// LastModified.
/// </summary>
public interface IMatFileUploadEntry
{
    string Name { get; }
    string Type { get; }
    Task WriteToStreamAsync(Stream stream);
}

public class MatFileUpload : MatElemento
{
    [Parameter] public string Label { get; set; }
    [Parameter] public EventCallback<IMatFileUploadEntry[]> OnChange { get; set; }
    protected override string Tag => "label";
    protected override string Classe => "mat-file-upload";

    private Task Escolher(InputFileChangeEventArgs e) =>
        OnChange.InvokeAsync(e.GetMultipleFiles().Select(f => (IMatFileUploadEntry)new Entrada(f)).ToArray());

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "label");
        builder.AddMultipleAttributes(1, Attributes);
        builder.AddAttribute(2, "class", Juntar(Classe, "class"));
        builder.AddContent(3, Label);
        builder.OpenComponent<InputFile>(4);
        builder.AddAttribute(5, "OnChange", EventCallback.Factory.Create<InputFileChangeEventArgs>(this, Escolher));
        builder.CloseComponent();
        builder.CloseElement();
    }

    private class Entrada : IMatFileUploadEntry
    {
        private readonly IBrowserFile arquivo;
        public Entrada(IBrowserFile arquivo) => this.arquivo = arquivo;
        public string Name => arquivo.Name;
        public string Type => arquivo.ContentType;

        public async Task WriteToStreamAsync(Stream stream)
        {
            await using var leitura = arquivo.OpenReadStream(arquivo.Size);
            await leitura.CopyToAsync(stream);
        }
    }
}
