/*
 * Shows a list of Produto items in a MatTable with fixed Id, Produto, Quantidade and Valor columns
 * and no paging controls. The header fragment is written once. The MatTableRow template is called
 * for each item in produtos, with that item as context, and writes four cells in the same order as
 * the headers.
 */
using Calvetro.Club.Web.Classes;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Collections.Generic;

namespace Calvetro.Club.Web.Components;
public class CalvetroTable : ComponentBase
{
    [Parameter]
    public List<Produto> produtos { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "mat-layout-grid-cell mat-layout-grid-cell-span-6");
        // MatTable's item type is Produto, the type of produtos; paging is turned off.
        __builder.OpenComponent<MatBlazor.MatTable<Produto>>(2);
        __builder.AddAttribute(3, "Items", produtos);
        __builder.AddAttribute(4, "class", "mat-elevation-z5");
        __builder.AddAttribute(5, "ShowPaging", false);
        __builder.AddAttribute(6, "MatTableHeader", new RenderFragment(__builder2 => {
            __builder2.AddMarkupContent(7, "<th>Id</th>\n            ");
            __builder2.AddMarkupContent(8, "<th>Produto</th>\n            ");
            __builder2.AddMarkupContent(9, "<th>Quantidade</th>\n            ");
            __builder2.AddMarkupContent(10, "<th>Valor</th>");
        }
        ));
        // The cell order must match the four header cells above, because each td lands under the
        // header in the same position.
        __builder.AddAttribute(11, "MatTableRow", new RenderFragment<Produto>(context => __builder2 => {
            __builder2.OpenElement(12, "td");
            __builder2.AddContent(13, context.ProdutoId);
            __builder2.CloseElement();
            __builder2.AddMarkupContent(14, "\n            ");
            __builder2.OpenElement(15, "td");
            __builder2.AddContent(16, context.Nome);
            __builder2.CloseElement();
            __builder2.AddMarkupContent(17, "\n            ");
            __builder2.OpenElement(18, "td");
            __builder2.AddContent(19, context.Qtde);
            __builder2.CloseElement();
            __builder2.AddMarkupContent(20, "\n            ");
            __builder2.OpenElement(21, "td");
            // Formats with two decimals in the current culture, so Valor 12.5 prints R$12.50 under
            // an invariant-style culture and R$12,50 under pt-BR; the R$ prefix is literal text.
            __builder2.AddContent(22, string.Format("R${0:f2}", context.Valor));
            __builder2.CloseElement();
        }
        ));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(23, "\n\n\n");
        __builder.AddMarkupContent(24, @"<style>
    .custom-table {
        max-width: 500px;
        height: 300px;
    }
</style>");
    }
}
