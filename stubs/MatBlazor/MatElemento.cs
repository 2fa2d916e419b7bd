// Stand-in for the MatBlazor component library (NuGet does not serve it here): typography, paper
// and cards, each rendered as one plain HTML element with its content and the caller's attributes.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace MatBlazor;

public abstract class MatElemento : ComponentBase
{
    [Parameter] public RenderFragment ChildContent { get; set; }
    [Parameter(CaptureUnmatchedValues = true)] public Dictionary<string, object> Attributes { get; set; }

    protected abstract string Tag { get; }
    protected abstract string Classe { get; }
    protected virtual string Estilo => null;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, Tag);
        builder.AddMultipleAttributes(1, Attributes);
        builder.AddAttribute(2, "class", Juntar(Classe, "class"));
        builder.AddAttribute(3, "style", Juntar(Estilo, "style"));
        builder.AddContent(4, ChildContent);
        builder.CloseElement();
    }

    /// <summary>The component's own value followed by the one the caller gave.</summary>
    protected string Juntar(string proprio, string atributo)
    {
        // The lookup is case-sensitive, so only a lower-case class or style from the caller is
        // merged; MatBlazor takes Class and Style as declared parameters instead.
        var doChamador = Attributes != null && Attributes.TryGetValue(atributo, out var valor) ? valor?.ToString() : null;
        var junto = string.Join(" ", new[] { proprio, doChamador }.Where(x => !string.IsNullOrEmpty(x)));
        return junto.Length == 0 ? null : junto;
    }
}

public class MatBody1 : MatElemento { protected override string Tag => "p"; protected override string Classe => "mat-body1"; }
public class MatBody2 : MatElemento { protected override string Tag => "p"; protected override string Classe => "mat-body2"; }
public class MatCaption : MatElemento { protected override string Tag => "span"; protected override string Classe => "mat-caption"; }
public class MatH4 : MatElemento { protected override string Tag => "h4"; protected override string Classe => "mat-h4"; }
public class MatH5 : MatElemento { protected override string Tag => "h5"; protected override string Classe => "mat-h5"; }
public class MatH6 : MatElemento { protected override string Tag => "h6"; protected override string Classe => "mat-h6"; }
public class MatHeadline6 : MatElemento { protected override string Tag => "h6"; protected override string Classe => "mat-headline6"; }
public class MatSubtitle2 : MatElemento { protected override string Tag => "p"; protected override string Classe => "mat-subtitle2"; }
public class MatCard : MatElemento { protected override string Tag => "div"; protected override string Classe => "mdc-card"; }
public class MatCardContent : MatElemento { protected override string Tag => "div"; protected override string Classe => "mat-card-content"; }

public class MatPaper : MatElemento
{
    [Parameter] public int Elevation { get; set; }
    [Parameter] public bool Rounded { get; set; }
    protected override string Tag => "div";
    protected override string Classe => $"mat-paper mat-elevation-z{Elevation}" + (Rounded ? " mat-paper-rounded" : "");
}

public class MatCardMedia : MatElemento
{
    [Parameter] public bool Wide { get; set; }
    [Parameter] public string ImageUrl { get; set; }
    protected override string Tag => "div";
    protected override string Classe => "mdc-card__media" + (Wide ? " mdc-card__media--16-9" : "");
    protected override string Estilo => ImageUrl == null ? null : $"background-image: url(\"{ImageUrl}\");";
}
