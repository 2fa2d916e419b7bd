/*
 * Renders its child content unchanged and connects it to a JavaScript observer. After the first
 * render it passes a .NET reference to itself and the target element id to Observer.Initialize.
 * The script then calls OnIntersection, which raises ObservableTargetReached with true so the
 * parent can load more items. Dispose releases the reference that the script holds.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace Calvetro.Club.Web.Components
{
    public class InfiniteScroll : ComponentBase, IDisposable
    {
        [Parameter]
        public RenderFragment ChildContent { get; set; }

        [Parameter]
        public string ObserverTargetId { get; set; }

        [Parameter]
        public EventCallback<bool> ObservableTargetReached { get; set; }

        [Inject]
        private IJSRuntime JSRuntime { get; set; }

        private DotNetObjectReference<InfiniteScroll> objectRef { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddContent(0, ChildContent);
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // The reference is created once, on the first render only, so the script is
                // initialized a single time per component instance.
                objectRef = DotNetObjectReference.Create(this);
                await JSRuntime.InvokeAsync<object>("Observer.Initialize", objectRef, ObserverTargetId);
            }
        }

        public void Dispose()
        {
            // The null-conditional covers disposal before any render, when no reference was ever
            // created.
            objectRef?.Dispose();
        }

        /// <summary>
        /// The script calls this method by name, so renaming it breaks the callback.
        /// </summary>
        [JSInvokable]
        public async Task OnIntersection()
        {
            await ObservableTargetReached.InvokeAsync(true);
        }
    }
}
