/*
 * Logs Blazor lifecycle hooks by appending a numbered label to a list each time a hook runs and
 * printing every collected label under a heading, each followed by a rule. The list is never
 * cleared, so labels accumulate across renders. Labels added after a render, such as the
 * after-render ones, appear only when some later render happens.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Calvetro.Club.Web.Components
{
    public class Teste : ComponentBase
    {
        private List<string> EventType = new List<string>();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<h1>Life cycle Methods ..</h1>");
            // Every loop pass reuses sequence numbers 1 and 2, so the renderer sees repeated
            // frames rather than distinct positions.
            foreach (string evento in EventType)
            {
                builder.AddContent(1, evento);
                builder.AddMarkupContent(2, "<hr>");
            }
        }

        protected override void OnInitialized()
        {
            EventType.Add(" 1 OnInit");
        }

        protected override async Task OnInitializedAsync()
        {
            EventType.Add("2 OnInit Async");
            await Task.Delay(1000);
        }

        protected override void OnParametersSet()
        {
            EventType.Add("3 On Parameter set ");
        }

        protected override async Task OnParametersSetAsync()
        {
            EventType.Add(" 4 OnParametersSet Async Started");
            await Task.Delay(1000);
        }

        protected override bool ShouldRender()
        {
            // Added before the tree is built, so this label can appear in the render that it
            // allows.
            EventType.Add(" 5 Should render called");
            return true;
        }

        protected override void OnAfterRender(bool firstRender)
        {
            // Nothing here requests a re-render, so this label stays invisible until some other
            // render happens.
            EventType.Add(" 6 OnAfterRenderStarted");
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            EventType.Add(" 7 OnAfterRender Async Started");
            await Task.Delay(1000);
        }
    }
}
