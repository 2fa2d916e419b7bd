/*
 * Shows one Material Symbols icon for an attachment type. The attachment's eAnexoTipo picks the
 * icon name: video, archive, document, or an image icon as the fallback. A style block after the
 * icon sets size and spacing for the icon class.
 */
using Calvetro.Club.Domain.Enums;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Calvetro.Club.Web.Components
{
    public class CalvetroIconeAnexo : ComponentBase
    {
        [Parameter]
        public eAnexoTipo tipo { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Cases that share an icon fall through together; any value not listed, images
            // included, gets imagesmode.
            switch (tipo)
            {
                case eAnexoTipo.Video:
                    builder.AddMarkupContent(1, "<i class=\"material-symbols-outlined\">\n            play_circle\n        </i>");
                    break;
                case eAnexoTipo.Zip:
                case eAnexoTipo.Rar:
                    builder.AddMarkupContent(2, "<i class=\"material-symbols-outlined\">\n            folder_zip\n        </i>");
                    break;
                case eAnexoTipo.Pdf:
                case eAnexoTipo.Doc:
                case eAnexoTipo.Docx:
                case eAnexoTipo.Xls:
                case eAnexoTipo.Xlsx:
                case eAnexoTipo.Ppt:
                case eAnexoTipo.Pptx:
                case eAnexoTipo.Txt:
                    builder.AddMarkupContent(3, "<i class=\"material-symbols-outlined\">\n            description\n        </i>");
                    break;
                default:
                    builder.AddMarkupContent(0, "<i class=\"material-symbols-outlined\">\n            imagesmode\n        </i>");
                    break;
            }

            // This rule is not scoped to the component, so it sizes every
            // material-symbols-outlined element on the page.
            builder.AddMarkupContent(4, @"<style>
    .material-symbols-outlined {
        font-size: 32px;
        margin-right: 8px;
        font-variation-settings: 'FILL' 1, 'wght' 400, 'GRAD' 0, 'opsz' 24
    }
</style>");
        }
    }
}
