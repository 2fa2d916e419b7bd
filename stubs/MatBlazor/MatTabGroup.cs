// Stand-in for MatBlazor's tabs (NuGet does not serve MatBlazor here): each tab takes the next
// index in its group, and clicking a tab makes it the active one.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace MatBlazor;

public class MatTabGroup : MatElemento
{
    /// <summary>
    /// No ActiveIndexChanged callback exists here, so a bound index never hears of clicks, unlike
    /// MatBlazor's tab group.
    /// </summary>
    [Parameter] public int ActiveIndex { get; set; }
    private int quantidade;
    protected override string Tag => "div";
    protected override string Classe => "mat-tab-group";

    public int Registrar() => quantidade++;

    public void Ativar(int indice)
    {
        ActiveIndex = indice;
        StateHasChanged();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddMultipleAttributes(1, Attributes);
        builder.AddAttribute(2, "class", Juntar(Classe, "class"));
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "mdc-tab-bar");
        builder.OpenComponent<CascadingValue<MatTabGroup>>(5);
        builder.AddAttribute(6, "Value", this);
        builder.AddAttribute(7, "IsFixed", true);
        builder.AddAttribute(8, "ChildContent", ChildContent);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
    }
}

public class MatTab : MatElemento
{
    [CascadingParameter] public MatTabGroup Grupo { get; set; }
    [Parameter] public RenderFragment LabelContent { get; set; }
    [Parameter] public EventCallback<MouseEventArgs> OnClick { get; set; }
    private int indice;
    protected override string Tag => "button";
    protected override string Classe => "mdc-tab" + (Grupo.ActiveIndex == indice ? " mdc-tab--active" : "");

    protected override void OnInitialized() => indice = Grupo.Registrar();

    private async Task Clicar(MouseEventArgs e)
    {
        Grupo.Ativar(indice);
        await OnClick.InvokeAsync(e);
    }

    /// <summary>
    /// Only the label is drawn here; the tab's ChildContent never appears, while MatBlazor shows
    /// the active tab's content.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "button");
        builder.AddMultipleAttributes(1, Attributes);
        builder.AddAttribute(2, "class", Juntar(Classe, "class"));
        builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Clicar));
        builder.OpenElement(4, "span");
        builder.AddAttribute(5, "class", "mdc-tab__text-label");
        builder.AddContent(6, LabelContent);
        builder.CloseElement();
        builder.CloseElement();
    }
}
