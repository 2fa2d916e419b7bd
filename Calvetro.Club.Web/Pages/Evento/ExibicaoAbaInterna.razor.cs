/*
 * Routes /evento/exibicao/{id}, passing the integer id from the URL as Id.
 */
using Microsoft.AspNetCore.Components;

namespace Calvetro.Club.Web.Pages.Evento
{
    [Route("/evento/exibicao/{id:int}")]
    public partial class ExibicaoAbaInterna : ComponentBase
    {
        [Parameter]
        public int Id { get; set; }
    }
}
