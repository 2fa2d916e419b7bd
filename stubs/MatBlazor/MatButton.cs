// Stand-in for MatBlazor's buttons, icons and chips (NuGet does not serve MatBlazor here).
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace MatBlazor;

/// <summary>
/// Only Unelevated, Raised, Disabled and OnClick are read here; MatBlazor's Label, Icon and
/// Outlined parameters would instead land in Attributes and be written out as plain HTML
/// attributes.
/// </summary>
public class MatButton : MatElemento
{
    [Parameter] public bool Unelevated { get; set; }
    [Parameter] public bool Raised { get; set; }
    [Parameter] public bool Disabled { get; set; }
    [Parameter] public EventCallback<MouseEventArgs> OnClick { get; set; }
    protected override string Tag => "button";
    protected override string Classe => "mdc-button" + (Unelevated ? " mdc-button--unelevated" : "") + (Raised ? " mdc-button--raised" : "");

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "button");
        builder.AddMultipleAttributes(1, Attributes);
        builder.AddAttribute(2, "class", Juntar(Classe, "class"));
        builder.AddAttribute(3, "disabled", Disabled);
        builder.AddAttribute(4, "onclick", OnClick);
        builder.AddContent(5, ChildContent);
        builder.CloseElement();
    }
}

public class MatIconButton : MatElemento
{
    [Parameter] public string Icon { get; set; }
    [Parameter] public EventCallback<MouseEventArgs> OnClick { get; set; }
    protected override string Tag => "button";
    protected override string Classe => "mdc-icon-button";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "button");
        builder.AddMultipleAttributes(1, Attributes);
        builder.AddAttribute(2, "class", Juntar(Classe, "class"));
        builder.AddAttribute(3, "onclick", OnClick);
        builder.OpenElement(4, "i");
        builder.AddAttribute(5, "class", "material-icons");
        builder.AddContent(6, Icon);
        builder.CloseElement();
        builder.CloseElement();
    }
}

public class MatIcon : MatElemento
{
    [Parameter] public string Icon { get; set; }
    protected override string Tag => "i";
    protected override string Classe => "material-icons mat-icon";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "i");
        builder.AddMultipleAttributes(1, Attributes);
        builder.AddAttribute(2, "class", Juntar(Classe, "class"));
        builder.AddContent(3, Icon);
        builder.CloseElement();
    }
}

public static class MatIconNames
{
    public const string Check = "check";
}

public class MatChip : MatElemento
{
    [Parameter] public string Label { get; set; }
    /// <summary>
    /// LeadingIcon is not a parameter here, unlike on MatBlazor's chip, so a caller's LeadingIcon
    /// would be passed through as an HTML attribute.
    /// </summary>
    [Parameter] public string TrailingIcon { get; set; }
    [Parameter] public EventCallback<MatChip> TrailingIconClick { get; set; }
    protected override string Tag => "div";
    protected override string Classe => "mdc-chip";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddMultipleAttributes(1, Attributes);
        builder.AddAttribute(2, "class", Juntar(Classe, "class"));
        builder.OpenElement(3, "span");
        builder.AddAttribute(4, "class", "mdc-chip__text");
        builder.AddContent(5, Label);
        builder.CloseElement();
        if (TrailingIcon != null)
        {
            builder.OpenElement(6, "i");
            builder.AddAttribute(7, "class", "material-icons mdc-chip__icon mdc-chip__icon--trailing");
            builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => TrailingIconClick.InvokeAsync(this)));
            builder.AddContent(9, TrailingIcon);
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}
