/*
 * Renders a page header. The title appears once as a large MatH4 heading, and the same value
 * appears again as the last breadcrumb item, after a fixed root item and an arrow icon. Every
 * instance also emits its own style block with the layout rules for these classes.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Calvetro.Club.Web.Components
{
    /// <summary>
    /// Page header: the title in large type, then a breadcrumb reading "Calvetro Club" &gt; title.
    /// </summary>
    public class CalvetroHeader : ComponentBase
    {
        /// <summary>
        /// Used in both places, so changing it updates the heading and the breadcrumb together.
        /// </summary>
        [Parameter]
        public string titulo { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The outer div holds the heading and the breadcrumb row; the two CloseElement calls
            // at the end close the breadcrumb div first, then this one.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "div-titulo-pagina");

            builder.OpenComponent<MatBlazor.MatH4>(2);
            builder.AddAttribute(3, "class", "titulo-pagina");
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(childBuilder =>
            {
                childBuilder.AddContent(5, titulo);
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(6, "\n    ");

            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "div-breadcrumb");

            builder.OpenComponent<MatBlazor.MatH6>(9);
            builder.AddAttribute(10, "class", "titulo-breadcrumb");
            // The root item is drawn at 0.6 opacity and the current page item at 0.87, so the
            // current item stands out.
            builder.AddAttribute(11, "style", "color: rgba(0, 0, 0, 0.6);");
            builder.AddAttribute(12, "ChildContent", (RenderFragment)(childBuilder =>
            {
                childBuilder.AddContent(13, "Calvetro Club");
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(14, "\n        ");
            // The text keyboard_arrow_right becomes an arrow only through the Material Symbols
            // font selected by the material-symbols-outlined class.
            builder.AddMarkupContent(15, "<span id=\"icon-header\" class=\"material-symbols-outlined\">\n            keyboard_arrow_right\n        </span>\n        ");

            builder.OpenComponent<MatBlazor.MatH6>(16);
            builder.AddAttribute(17, "class", "titulo-breadcrumb");
            builder.AddAttribute(18, "style", "color: rgba(0, 0, 0, 0.87);");
            builder.AddAttribute(19, "ChildContent", (RenderFragment)(childBuilder =>
            {
                childBuilder.AddContent(20, titulo);
            }));
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(21, "\n\n\n");
            // The id selector with !important keeps the arrow at 30px with no right margin, even
            // where another .material-symbols-outlined rule sets a different size, such as the
            // attachment icon's 32px and 8px.
            builder.AddMarkupContent(22, @"<style>
    .div-titulo-pagina {
        margin: 25px 0 36px 43px;
    }

    .titulo-pagina {
        font-weight: 300;
    }

    .div-breadcrumb {
        display: flex;
        align-items: center;
    }

    .titulo-breadcrumb {
        font-weight: 400;
        font-size: 18px;
        margin-bottom: 0 !important;
    }

    #icon-header.material-symbols-outlined {
        font-size: 30px !important;
        margin-right: 0 !important;
    }
</style>");
        }
    }
}
