// Stand-in for MatBlazor's dialog and snackbar (NuGet does not serve MatBlazor here): closed, they
// render nothing.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace MatBlazor;

public class MatDialog : MatElemento
{
    [Parameter] public bool IsOpen { get; set; }
    /// <summary>
    /// IsOpenChanged is never raised here, so clicking the backdrop or pressing Escape leaves the
    /// dialog open; MatBlazor's dialog closes then and reports false.
    /// </summary>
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
        builder.AddAttribute(3, "style", "position: fixed; inset: 0; z-index: 10; display: flex; align-items: center; justify-content: center; background: rgba(0, 0, 0, 0.32);");
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "mdc-dialog__surface");
        builder.AddAttribute(6, "style", "position: relative; padding: 24px; background: #fff; border-radius: 4px;");
        builder.AddContent(7, ChildContent);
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
    protected override string Estilo => "position: fixed; bottom: 16px; left: 16px; padding: 14px 16px; color: #fff; background: #333; border-radius: 4px;";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (IsOpen)
            base.BuildRenderTree(builder);
    }

    protected override async Task OnParametersSetAsync()
    {
        if (!IsOpen)
            return;
        // The delay is fixed at four seconds here, while MatBlazor's snackbar takes a Timeout
        // parameter.
        await Task.Delay(4000);
        IsOpen = false;
        await IsOpenChanged.InvokeAsync(false);
    }
}

public class MatSnackbarContent : MatElemento { protected override string Tag => "div"; protected override string Classe => "mdc-snackbar__label"; }
