/*
 * Display card whose only input is one RecomendacaoDTO; it has no logic of its own.
 */
using Calvetro.Club.Domain.DTO;
using Microsoft.AspNetCore.Components;

namespace Calvetro.Club.Web.Components
{
    public partial class CalvetroCardRecomendacao: ComponentBase
    {
        [Parameter]
        public RecomendacaoDTO Recomendacao { get; set; }
    }
}
