// Stand-in for MatBlazor's accordion and expansion panel (NuGet does not serve MatBlazor here):
// clicking the summary opens and closes the panel; closed details stay in the page, hidden.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace MatBlazor;

/// <summary>
/// Panels open independently here; MatBlazor's accordion keeps at most one open unless Multi is
/// set.
/// </summary>
public class MatAccordion : MatElemento { protected override string Tag => "div"; protected override string Classe => "mat-accordion"; }

public class MatExpansionPanel : MatElemento
{
    /// <summary>
    /// State is internal here, with no Expanded or ExpandedChanged parameters as MatBlazor's panel
    /// has.
    /// </summary>
    public bool Aberto { get; private set; }
    protected override string Tag => "div";
    protected override string Classe => "mat-expansion-panel" + (Aberto ? " mat-expansion-panel--expanded" : "");

    public void Alternar()
    {
        Aberto = !Aberto;
        StateHasChanged();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<CascadingValue<MatExpansionPanel>>(0);
        builder.AddAttribute(1, "Value", this);
        builder.AddAttribute(2, "IsFixed", true);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)base.BuildRenderTree);
        builder.CloseComponent();
    }
}

public class MatExpansionPanelSummary : MatElemento
{
    [CascadingParameter] public MatExpansionPanel Painel { get; set; }
    protected override string Tag => "div";
    protected override string Classe => "mat-expansion-panel__summary";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddMultipleAttributes(1, Attributes);
        builder.AddAttribute(2, "class", Juntar(Classe, "class"));
        builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Painel.Alternar));
        builder.AddContent(4, ChildContent);
        builder.CloseElement();
    }
}

public class MatExpansionPanelHeader : MatElemento { protected override string Tag => "div"; protected override string Classe => "mat-expansion-panel__header"; }

public class MatExpansionPanelDetails : MatElemento
{
    [CascadingParameter] public MatExpansionPanel Painel { get; set; }
    protected override string Tag => "div";
    protected override string Classe => "mat-expansion-panel__details";
    protected override string Estilo => Painel.Aberto ? null : "display: none;";
}
