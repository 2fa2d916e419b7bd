// Stand-in for MatBlazor's table, progress bar and theme (NuGet does not serve MatBlazor here).
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace MatBlazor;

/// <summary>
/// A header row, then one row per item. Paging is not drawn; its only caller turns it off.
/// </summary>
public class MatTable<TableItem> : MatElemento
{
    [Parameter] public IEnumerable<TableItem> Items { get; set; }
    [Parameter] public bool ShowPaging { get; set; }
    [Parameter] public RenderFragment MatTableHeader { get; set; }
    [Parameter] public RenderFragment<TableItem> MatTableRow { get; set; }
    protected override string Tag => "table";
    protected override string Classe => "mat-table";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "table");
        builder.AddMultipleAttributes(1, Attributes);
        builder.AddAttribute(2, "class", Juntar(Classe, "class"));
        builder.OpenElement(3, "thead");
        builder.OpenElement(4, "tr");
        builder.AddContent(5, MatTableHeader);
        builder.CloseElement();
        builder.CloseElement();
        builder.OpenElement(6, "tbody");
        foreach (var item in Items ?? Enumerable.Empty<TableItem>())
        {
            builder.OpenElement(7, "tr");
            builder.AddContent(8, MatTableRow, item);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
    }
}

public class MatProgressBar : MatElemento
{
    /// <summary>
    /// There is no Indeterminate parameter as in MatBlazor, so the bar always shows Progress as a
    /// fraction, 0.5 giving 50%.
    /// </summary>
    [Parameter] public double Progress { get; set; }
    protected override string Tag => "div";
    protected override string Classe => "mat-progress-bar";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddMultipleAttributes(1, Attributes);
        builder.AddAttribute(2, "class", Juntar(Classe, "class"));
        builder.AddAttribute(3, "role", "progressbar");
        builder.AddAttribute(4, "aria-valuenow", Progress);
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "mat-progress-bar-fill");
        builder.AddAttribute(7, "style", $"width: {Progress * 100:0.##}%;");
        builder.CloseElement();
        builder.CloseElement();
    }
}

/// <summary>
/// MatTheme here carries no colours, unlike MatBlazor's, whose Primary and Secondary set the theme.
/// </summary>
public class MatTheme
{
}
