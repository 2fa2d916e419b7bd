/*
 * A like button for one message, followed by its like count. OnInitializedAsync builds the service
 * from the stored token before any click is handled. A click flips liked at once and posts the new
 * state for the message. On success the count is adjusted; on failure the flip is undone. The
 * liked flag chooses which button markup is rendered, and the count is passed to
 * CalvetroLabelLikes.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Blazored.LocalStorage;
using Calvetro.Club.Web.Classes;
using Calvetro.Club.Web.Pages.Master;
using Calvetro.Club.Web.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Calvetro.Club.Web.Components
{
    public class CalvetroIconeLikeMensagem : CalvetroPage
    {
        /// <summary>
        /// liked and likes are also changed inside HandleClickIcon; a parent re-render that passes
        /// new values overwrites those local changes.
        /// </summary>
        [Parameter]
        public bool liked { get; set; }

        [Parameter]
        public int? mensagemId { get; set; }

        [Parameter]
        public int likes { get; set; }

        [Inject]
        private Microsoft.Extensions.Configuration.IConfiguration _configuration { get; set; }

        [Inject]
        private ILocalStorageService localStorage { get; set; }

        [Inject]
        HttpClient _httpClient { get; set; }

        /// <summary>
        /// While a post is in flight this flag ignores further clicks, so each request toggles the
        /// state exactly once.
        /// </summary>
        private bool buttonClicked;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The unliked state is a gray markup glyph and the liked state a MatIcon; both buttons
            // call the same handler.
            if (!liked)
            {
                builder.OpenElement(0, "button");
                builder.AddAttribute(1, "class", "icon-button");
                builder.AddAttribute(2, "style", "color: gray");
                builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleClickIcon));
                builder.AddMarkupContent(4, "<i class=\"material-symbols-rounded icon-mural\">thumb_up</i>");
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(5, "button");
                builder.AddAttribute(6, "class", "icon-button");
                builder.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleClickIcon));
                builder.OpenComponent<MatBlazor.MatIcon>(8);
                builder.AddAttribute(9, "Icon", "thumb_up");
                builder.AddAttribute(10, "class", "icon-mural");
                builder.CloseComponent();
                builder.CloseElement();
            }

            builder.OpenComponent<CalvetroLabelLikes>(11);
            builder.AddAttribute(12, "likes", likes);
            builder.CloseComponent();
            builder.AddMarkupContent(13, "\n\n\n");
            builder.AddMarkupContent(14, @"<style>
    .icon-mural {
        font-size: 14px;
        display: flex;
        align-items: center;
        justify-content: center;
    }

    .icon-button {
        background-color: transparent;
        border: none;
    }
</style>");
        }

        protected override async Task OnInitializedAsync()
        {
            Token = await localStorage.GetItemAsync<string>("tokenJWT");
            service = new CalvetroService(_httpClient, _configuration, Token);
        }

        private async Task HandleClickIcon()
        {
            if (buttonClicked)
                return;

            buttonClicked = true;

            // The icon flips before the server answers and flips back if the post fails; only the
            // count waits for success.
            liked = !liked;

            // mensagemId must be set, since .Value throws on null before anything is sent.
            var isSuccess = await this.Post<bool>("MensagemLike", "Salvar", liked, new ChaveValorDTO("MensagemId",
                mensagemId.Value));
            if (isSuccess)
            {
                // For example, liking moves 4 to 5, unliking moves 5 to 4, and unliking at 0 stays
                // at 0.
                likes = liked ? likes + 1 : likes != 0 ? likes - 1 : likes;
            }
            else
            {
                liked = !liked;
            }

            // The guard is cleared whether the post succeeded or not.
            buttonClicked = false;
        }
    }
}
