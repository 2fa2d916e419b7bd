/*
 * Renders a vote count as a gray caption, using the singular noun only for exactly one, so 1 gives
 * "1 voto" while 0 or 2 give "0 votos" or "2 votos".
 */
using MatBlazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Calvetro.Club.Web.Components
{
    public class CalvetroLabelLikes : ComponentBase
    {
        [Parameter]
        public int likes { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<MatCaption>(0);
            __builder.AddAttribute(1, "style", "color: gray");
            __builder.AddAttribute(2, "ChildContent", (RenderFragment)(__builder2 => {
                __builder2.AddContent(3, likes);
                __builder2.AddContent(4, " ");
                // Any value other than 1, negative ones included, takes the plural.
                __builder2.AddContent(5, likes == 1 ? "voto" : "votos");
            }
            ));
            __builder.CloseComponent();
            __builder.AddMarkupContent(6, "\n\n\n\n<style></style>");
        }
    }
}
