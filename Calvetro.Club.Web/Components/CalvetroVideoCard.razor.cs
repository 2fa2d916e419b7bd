/*
 * Renders one media item as a clickable card: a video iframe beside its title, subtitle and HTML
 * description. On initialization it reads the JWT from local storage, builds a CalvetroService
 * with it and, if no usable playlist or course id was passed in, takes both from the media item.
 * Clicking anywhere on the card navigates to the detail route built from the media id and those
 * two ids. The midia parameter must be set before the first render, because both initialization
 * and rendering dereference it.
 */
using Calvetro.Club.Domain.DTO;
using Calvetro.Club.Domain.Enum;
using Calvetro.Club.Web.Pages.Master;
using Calvetro.Club.Web.Services;
using MatBlazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Configuration;
using System.Net.Http;

namespace Calvetro.Club.Web.Components
{
    public class CalvetroVideoCard : CalvetroPage
    {
        [Parameter]
        public MidiaDTO midia { get; set; }

        /// <summary>
        /// Nullable so that "not supplied" can be told apart from an explicit value;
        /// OnInitializedAsync fills it from midia when it is null.
        /// </summary>
        [Parameter]
        public int? playlistId { get; set; }

        [Parameter]
        public int cursoId { get; set; }

        [Inject]
        private Blazored.LocalStorage.ILocalStorageService localStorage { get; set; }

        [Inject]
        private NavigationManager NavigationManager { get; set; }

        [Inject]
        private IConfiguration _configuration { get; set; }

        [Inject]
        private HttpClient _httpClient { get; set; }

        /// <summary>
        /// The numeric arguments are fixed sequence numbers that the renderer uses to diff frames,
        /// so they must stay constant and unique within each builder.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MatCard>(0);
            builder.AddAttribute(1, "class", "div-card");
            // GetValueOrDefault turns a missing Id into 0, so such a card still navigates, to a
            // route with 0 as its id.
            builder.AddAttribute(2, "onclick", new Func<Task>(() => HandleCardClick(midia.Id.GetValueOrDefault())));
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(cardBuilder =>
            {
                cardBuilder.OpenComponent<MatCardContent>(4);
                cardBuilder.AddAttribute(5, "class", "mat-layout-grid-inner div-card-content container-card-height");
                cardBuilder.AddAttribute(6, "ChildContent", (RenderFragment)(contentBuilder =>
                {
                    contentBuilder.OpenComponent<MatCardMedia>(7);
                    contentBuilder.AddAttribute(8, "class", "mat-layout-grid-cell-span-3");
                    contentBuilder.AddAttribute(9, "Wide", true);
                    contentBuilder.AddAttribute(10, "ChildContent", (RenderFragment)(mediaBuilder =>
                    {
                        mediaBuilder.OpenElement(11, "iframe");
                        mediaBuilder.AddAttribute(12, "width", "100%");
                        mediaBuilder.AddAttribute(13, "height", "100%");
                        // EmbedUrl yields null for anything that is not an absolute http or https
                        // URL, which leaves the iframe without a usable source.
                        mediaBuilder.AddAttribute(14, "src", EmbedUrl(midia.URL));
                        mediaBuilder.AddAttribute(15, "title", "YouTube video player");
                        mediaBuilder.AddAttribute(16, "frameborder", "0");
                        mediaBuilder.AddAttribute(17, "allow", "accelerometer; autoplay; clipboard-write; encrypted-media; gyroscope; picture-in-picture; web-share");
                        mediaBuilder.AddAttribute(18, "class", "rounded-iframe");
                        // The name-only overload adds the attribute with no value, which is how
                        // the allowfullscreen flag is written.
                        mediaBuilder.AddAttribute(19, "allowfullscreen");
                        mediaBuilder.CloseElement();
                    }));
                    contentBuilder.CloseComponent();
                    contentBuilder.AddMarkupContent(20, "\n        ");
                    contentBuilder.OpenElement(21, "div");
                    contentBuilder.AddAttribute(22, "class", "demo-mat-card-content mat-layout-grid-cell-span-9");
                    contentBuilder.OpenComponent<MatH6>(23);
                    contentBuilder.AddAttribute(24, "ChildContent", (RenderFragment)(titleBuilder =>
                    {
                        titleBuilder.AddContent(25, midia.Nome);
                    }));
                    contentBuilder.CloseComponent();
                    contentBuilder.AddMarkupContent(26, "\n            ");
                    contentBuilder.OpenComponent<MatSubtitle2>(27);
                    contentBuilder.AddAttribute(28, "ChildContent", (RenderFragment)(subtitleBuilder =>
                    {
                        subtitleBuilder.AddContent(29, midia.SubTitulo);
                    }));
                    contentBuilder.CloseComponent();
                    contentBuilder.AddMarkupContent(30, "\n\n            ");
                    contentBuilder.OpenComponent<MatBody2>(31);
                    contentBuilder.AddAttribute(32, "class", "div-card-height");
                    contentBuilder.AddAttribute(33, "ChildContent", (RenderFragment)(bodyBuilder =>
                    {
                        // The cast inserts Descricao as HTML rather than escaped text, so tags
                        // inside it are rendered as markup.
                        bodyBuilder.AddContent(34, (MarkupString)midia.Descricao);
                    }));
                    contentBuilder.CloseComponent();
                    contentBuilder.CloseElement();
                }));
                cardBuilder.CloseComponent();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(35, "\n\n\n");
            // This style block sets the padding and rounded iframe corners for the classes used in
            // the card above.
            builder.AddMarkupContent(36, "<style>\n    .div-card-content {\n        padding: 20px 0 20px 20px;\n    }\n\n    .rounded-iframe {\n        border-radius: 10px;\n        overflow: hidden;\n        display: block;\n    }\n</style>");
        }

        protected override async Task OnInitializedAsync()
        {
            // Token and service are inherited members; they are set here before any other code in
            // the component can use them.
            Token = await localStorage.GetItemAsync<string>("tokenJWT");
            service = new CalvetroService(_httpClient, _configuration, Token);

            // Falls back to midia's ids when playlistId is null, or when both ids are zero or
            // negative; for example playlistId 0 with cursoId 5 keeps both, while playlistId null
            // with cursoId 5 overwrites both. This branch requires midia.CursoId to have a value.
            if (playlistId == null || (playlistId <= 0 && cursoId <= 0))
            {
                playlistId = midia.PlaylistId;
                cursoId = midia.CursoId.Value;
            }
        }

        /// <summary>
        /// Returns the URL unchanged only when it parses as an absolute URI with an http or https
        /// scheme; a relative path such as "/video/1" or an ftp URL gives null.
        /// </summary>
        private static string EmbedUrl(string url)
        {
            return Uri.TryCreate(url, UriKind.Absolute, out var uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                ? url
                : null;
        }

        private async Task HandleCardClick(int id)
        {
            // A null playlistId interpolates as empty text, so Id 12, no playlist and course 3
            // produce "/midia/detalhe/12//3".
            NavigationManager.NavigateTo($"/midia/detalhe/{id}/{playlistId}/{cursoId}");
        }
    }
}
