// Stand-in for MatBlazor's dialog and snackbar (NuGet does not serve MatBlazor here): closed, they
// render nothing.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace MatBlazor;

public class MatDialog : MatElemento
{
    [Parameter] public bool IsOpen { get; set; }
    [Parameter] public EventCallback<bool> IsOpenChanged { get; set; }
    protected override string Tag => "div";
    protected override string Classe => "mdc-dialog mdc-dialog--open";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (!IsOpen)
            return;
        builder.OpenElement(0, "div");
        builder.AddMultipleAttributes(1, Attributes);
        builder.AddAttribute(2, "class", Juntar(Classe, "class"));
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "mdc-dialog__surface");
        builder.AddContent(5, ChildContent);
        builder.CloseElement();
        builder.CloseElement();
    }
}

public class MatDialogTitle : MatElemento { protected override string Tag => "h2"; protected override string Classe => "mdc-dialog__title"; }
public class MatDialogContent : MatElemento { protected override string Tag => "div"; protected override string Classe => "mdc-dialog__content"; }
public class MatDialogActions : MatElemento { protected override string Tag => "div"; protected override string Classe => "mdc-dialog__actions"; }

/// <summary>
/// Shows its content while open and closes itself after a few seconds, telling IsOpenChanged.
/// </summary>
public class MatSnackbar : MatElemento
{
    [Parameter] public bool IsOpen { get; set; }
    [Parameter] public EventCallback<bool> IsOpenChanged { get; set; }
    [Parameter] public bool Leading { get; set; }
    protected override string Tag => "div";
    protected override string Classe => "mdc-snackbar mdc-snackbar--open" + (Leading ? " mdc-snackbar--leading" : "");

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (IsOpen)
            base.BuildRenderTree(builder);
    }

    protected override async Task OnParametersSetAsync()
    {
        if (!IsOpen)
            return;
        await Task.Delay(4000);
        IsOpen = false;
        await IsOpenChanged.InvokeAsync(false);
    }
}

public class MatSnackbarContent : MatElemento { protected override string Tag => "div"; protected override string Classe => "mdc-snackbar__label"; }
